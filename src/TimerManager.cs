/*
 * Runs an in-game calendar in static fields shared by all code. Each whole secondsPerHour of frame
 * time advances hour, and the change carries into weekday, day, month and year.
 */
using UnityEngine;
using System;

public class TimerManager : MonoBehaviour
{
    public static int hour;
    public static int day;
    public static int weekday;
    public static int month;
    public static int year;

    public float secondsPerHour = 10f;
    private float elapsed;

    private void Update()
    {
        elapsed += Time.deltaTime;
        // A long frame can pass several hours at once: with 10 s per hour and 25 s elapsed, two
        // hours pass and 5 s carry over.
        while (elapsed >= secondsPerHour)
        {
            elapsed -= secondsPerHour;
            nextHour();
        }
    }

    private void nextHour()
    {
        hour++;
        if (hour < 24)
            return;
        hour = 0;
        // weekday cycles from 1 to 7 (7 % 7 + 1 = 1), and a starting 0 becomes 1.
        weekday = weekday % 7 + 1;
        day++;
        // month must be 1–12 and year 1–9999 by the time a day first rolls over, or DaysInMonth
        // throws.
        if (day <= DateTime.DaysInMonth(year, month))
            return;
        day = 1;
        month++;
        if (month <= 12)
            return;
        month = 1;
        year++;
    }
}
