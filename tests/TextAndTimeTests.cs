/*
 * Reads the HUD clock, help panel, chat lines, toasts and alerts as drawn text, and sets the
 * static TimerManager fields to test the day, month and year rolling over. clock() depends on draw
 * order: starting two entries after the timer box background, the six texts are the day, year,
 * month, weekday, hour and the sun or moon texture.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TextAndTimeTests : SceneTest
{
    [Fact]
    public void hudShowsMoneyAndClockMovingWithTime()
    {
        start();
        // The money label's style goes from "3" to "7" once money falls to 0.
        Assert.Equal("3", drawn("$10000").style);
        Assert.Equal("01 2026 MARCH Mon 08h timerBoxSunTexture", clock());
        MainGame.globalMoney = 0;
        // At one second per hour, 10.5 seconds take the clock from 08h to 18h. 19h switches to the
        // moon texture, which lasts through 05h on Tuesday, and 06h brings the sun back.
        scene.GetComponent<TimerManager>().secondsPerHour = 1f;
        Host.wait(10.5f);
        Assert.Equal("7", drawn("$0").style);
        Assert.Equal("01 2026 MARCH Mon 18h timerBoxSunTexture", clock());
        Host.wait(1);
        Assert.Equal("01 2026 MARCH Mon 19h timerBuxMoonTexture", clock());
        Host.wait(10);
        Assert.Equal("02 2026 MARCH Tue 05h timerBuxMoonTexture", clock());
        Host.wait(1);
        Assert.Equal("02 2026 MARCH Tue 06h timerBoxSunTexture", clock());
    }

    [Fact]
    public void helpShowsChosenTopicAndCloses()
    {
        start();
        LocaleTutorial[] topics = MainGame.locale.gameplay.general.tutoriais;
        click("Settings");
        click("Help");
        // Every topic has a button and the first topic is open at the start. A chosen topic shows
        // its title in style "2" and replaces the content.
        Assert.All(topics, t => Assert.True(shows(t.button)));
        Assert.True(shows(topics[0].content));
        click(topics[2].button);
        Assert.Contains(EngineLoop.screen, d => d.text == topics[2].title && d.style == "2");
        Assert.True(shows(topics[2].content) && !shows(topics[0].content));
        Rect box = drawn("tutorialBackground").rect;
        // A click near the bottom edge of the box opens no URL and keeps the topic. missionsClose
        // closes help, reopening starts again at the first topic, and opening Build also closes
        // it.
        Host.click(box.x + 100, box.y + box.height - 2);
        Assert.True(shows(topics[2].content) && Application.openedURLs.Count == 0);
        click("missionsClose");
        Assert.False(shows("tutorialBackground"));
        click("Help");
        Assert.True(shows(topics[0].content));
        click("Build");
        Assert.False(shows("tutorialBackground"));
    }

    [Fact]
    public void chatKeepsTheLastThreeWarnings()
    {
        start();
        // Only the last three warnings stay: the fourth pushes out "first", and the others are
        // drawn top to bottom in the order they were added, whatever the second argument is.
        ui.addChatWarning("first", 0);
        ui.addChatWarning("second", 4);
        ui.addChatWarning("third", 0);
        Host.frame();
        Assert.True(shows("first") && shows("second") && shows("third"));
        ui.addChatWarning("fourth", 0);
        Host.frame();
        Assert.False(shows("first"));
        Assert.True(drawn("second").rect.y < drawn("third").rect.y && drawn("third").rect.y < drawn("fourth").rect.y);
    }

    [Fact]
    public void toastsShowOneAtATimeForEightSecondsEach()
    {
        start();
        // Toasts queue up: "first" shows alone for eight seconds, then "second". Each toast shown
        // plays warning2 once, counted through AudioSource.played. Once the queue is empty, a new
        // toast shows on the next frame.
        ui.addMinilogMessage("first", 0);
        ui.addMinilogMessage("second", 1);
        Host.wait(7.5f);
        Assert.True(shows("first") && !shows("second"));
        Assert.Equal(1, warnings());
        Host.wait(1);
        Assert.True(shows("second") && !shows("first"));
        Assert.Equal(2, warnings());
        Host.wait(8);
        Assert.False(shows("second"));
        ui.addMinilogMessage("third", 0);
        Host.frame();
        Assert.True(shows("third"));
        Assert.Equal(3, warnings());
    }

    [Fact]
    public void alertsShowOneAtATimeAndConfirmRunsOnYesOnly()
    {
        start();
        // Alerts queue and show one at a time, with a background chosen by type: plain, 0 and 1
        // use the default, 2 sustainability, 3 holiday and 4 enemy. While an alert is up, clicking
        // Build doesn't open the build menu.
        ui.addAlert("plain");
        ui.addAlert(asking("refused", 1));
        ui.addAlert(new UserInterface.Alert("green", 2));
        ui.addAlert(new UserInterface.Alert("party", 3));
        ui.addAlert(asking("enemy", 4));
        ui.addAlert(asking("accepted", 1));
        Host.frame();
        click("Build");
        Assert.False(shows("Bakery"));
        answer("plain", "alertBackgroundTexture", "alertOkTexture");
        answer("refused", "alertBackgroundTexture", "No");
        answer("green", "alertBackgroundSustentabilidade", "alertOkTexture");
        answer("party", "alertBackgroundHoliday", "alertOkTexture");
        answer("enemy", "alertBackgroundEnemy", "No");
        // confirmed goes up only when Yes answers an alert built by asking; the No answers leave
        // it at 0.
        Assert.Equal(0, confirmed);
        answer("accepted", "alertBackgroundTexture", "Yes");
        Assert.Equal(1, confirmed);
        Assert.False(shows("alertBackgroundGeral"));
    }

    [Fact]
    public void clockRollsDayMonthAndYear()
    {
        start();
        scene.GetComponent<TimerManager>().secondsPerHour = 0.1f;
        // Each call sets 23h and reads the next hour. June 14 becomes 15, February 28 becomes
        // March 1 in 2026 but February 29 in 2028, and December 31, 2026 becomes January 1, 2027.
        // The weekday moves on one each time, with 7 wrapping to Mon.
        Assert.Equal("15 2026 JUNE Mon 00h timerBuxMoonTexture", nextHour(23, 14, 7, 6, 2026));
        Assert.Equal("01 2026 MARCH Thu 00h timerBuxMoonTexture", nextHour(23, 28, 3, 2, 2026));
        Assert.Equal("29 2028 FEBRUARY Thu 00h timerBuxMoonTexture", nextHour(23, 28, 3, 2, 2028));
        Assert.Equal("01 2027 JANUARY Fri 00h timerBuxMoonTexture", nextHour(23, 31, 4, 12, 2026));
    }

    private static string clock()
    {
        int i = EngineLoop.screen.FindIndex(d => d.text == "timerBoxBackgroundTexture");
        return string.Join(" ", EngineLoop.screen.Skip(i + 2).Take(6).Select(d => d.text));
    }

    private int confirmed;

    private UserInterface.Alert asking(string message, int type)
    {
        UserInterface.Alert alert = new UserInterface.Alert(message, type);
        // Counts each confirmed answer to this alert into confirmed.
        alert.clickedConfirm += () => confirmed++;
        return alert;
    }

    private static int warnings() => AudioSource.played.Count(c => c == "warning2");

    private static void answer(string message, string background, string button)
    {
        Assert.True(shows(message) && shows(background));
        // A single ALERT title on screen shows that only one alert is drawn at a time.
        Assert.Single(EngineLoop.screen, d => d.text == "ALERT");
        click(button);
        Assert.False(shows(message));
    }

    private static string nextHour(int hour, int day, int weekday, int month, int year)
    {
        TimerManager.hour = hour;
        TimerManager.day = day;
        TimerManager.weekday = weekday;
        TimerManager.month = month;
        TimerManager.year = year;
        // The loop stops once the hour differs from the one set, so the clock it reads is the next
        // hour, and it runs at most ten frames.
        for (int i = 0; i < 10 && TimerManager.hour == hour; i++)
            Host.frame();
        return clock();
    }
}
