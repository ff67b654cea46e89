/*
 * In the full edition, Start loads the research list, missions and loan options from XML; the demo
 * keeps them empty. Each Update completes research after timeToComplete seconds and pays each
 * mission's reward once when met. It charges weekly interest when the weekday turns to 1 during a
 * loan and repays the loan on its due day and month. simulateLending must precede contractLending,
 * because it chooses the amount and the due date.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class Research
{
    public int id;
    [XmlIgnore]
    public Texture icon;
    public int cost;
    public bool needBuilds;
    public int buildQtd;
    public int timeToComplete;
    public float timeStarted;
}

public class ResearchManager : MonoBehaviour
{
    public class Missions
    {
        public enum MissionType { money, build }
        public MissionType type;
        public int need;
        public int reward;
    }

    [XmlRoot("research")]
    public class ResearchData
    {
        public List<Research> researches;
        public List<Missions> missions;
        public int[] lendingOptions;
    }

    /// <summary>
    /// precreated is the catalogue; progress holds the running copies, and completed holds the ids
    /// of finished research.
    /// </summary>
    public List<Research> precreated = new List<Research>();
    public List<Research> progress = new List<Research>();
    public List<int> completed = new List<int>();
    public List<Missions> listOfMissions = new List<Missions>();
    /// <summary>
    /// Holds indexes into listOfMissions of the missions not yet met.
    /// </summary>
    public List<int> listShowMissons = new List<int>();

    public int[] lendingOptions = new int[0];
    public int lendingValue;
    public int lendingDayPay;
    public int lendingMonthPay;
    public bool lendingCollected;

    private BuildManager _buildManager;
    private int lendingChoice;
    private int lastDay;
    private int lastWeekday;

    private void Awake()
    {
        _buildManager = GetComponent<BuildManager>();
    }

    private void Start()
    {
        // The day and weekday are recorded even in the demo, so Update reacts only to changes
        // after start.
        lastDay = TimerManager.day;
        lastWeekday = TimerManager.weekday;
        // The demo ships without research, missions and loans.
        if (GetComponent<GameManager>().buildType == GameManager.BuildStyleType.demo)
            return;

        XmlSerializer serializer = new XmlSerializer(typeof(ResearchData));
        ResearchData data = (ResearchData)serializer.Deserialize(new StringReader(Resources.Load<TextAsset>("research").text));
        precreated = data.researches;
        foreach (Research r in precreated)
        {
            r.icon = new Texture2D(64, 64) { name = "research" + r.id };
        }
        listOfMissions = data.missions;
        for (int i = 0; i < listOfMissions.Count; i++)
        {
            listShowMissons.Add(i);
        }
        lendingOptions = data.lendingOptions;
    }

    private void Update()
    {
        // Walking backwards lets RemoveAt work without skipping the next element.
        for (int i = progress.Count - 1; i >= 0; i--)
        {
            if (Time.time - progress[i].timeStarted >= progress[i].timeToComplete)
            {
                completed.Add(progress[i].id);
                progress.RemoveAt(i);
            }
        }

        for (int i = listShowMissons.Count - 1; i >= 0; i--)
        {
            Missions m = listOfMissions[listShowMissons[i]];
            // A money mission is met when money reaches need, and nothing is deducted. A build
            // mission treats need as a build id and is met by any ready build with that id.
            bool met = m.type == Missions.MissionType.money
                ? MainGame.globalMoney >= m.need
                : _buildManager.builds.Exists(b => b.properties.id == m.need && b.buildStatus == Build.BuildStatusType.ready);
            if (met)
            {
                MainGame.globalMoney += m.reward;
                listShowMissons.RemoveAt(i);
            }
        }

        if (TimerManager.weekday != lastWeekday)
        {
            lastWeekday = TimerManager.weekday;
            // Interest is charged once per week, when the weekday changes to 1.
            if (lastWeekday == 1 && lendingCollected)
                MainGame.globalMoney -= _buildManager.weekJuros;
        }

        if (TimerManager.day != lastDay)
        {
            lastDay = TimerManager.day;
            if (lendingCollected && lastDay == lendingDayPay && TimerManager.month == lendingMonthPay)
                payLending();
        }
    }

    /// <summary>
    /// Returns 1 for completed, 2 for in progress and 0 for neither; completed is checked first.
    /// </summary>
    public int findResearch(int id)
    {
        if (completed.Contains(id))
            return 1;
        if (progress.Exists(r => r.id == id))
            return 2;
        return 0;
    }

    public void startResearch(Research r)
    {
        MainGame.globalMoney -= r.cost;
        // A copy with its own start time leaves the catalogue entry unchanged.
        progress.Add(new Research { id = r.id, icon = r.icon, cost = r.cost, timeToComplete = r.timeToComplete, timeStarted = Time.time });
    }

    public void simulateLending(int i)
    {
        lendingChoice = lendingOptions[i];
        // The due date is one month ahead: month 12 wraps to 1 of the next year. The day is
        // clamped to that month's length, so day 31 of month 3 becomes 30 April.
        lendingMonthPay = TimerManager.month % 12 + 1;
        int year = lendingMonthPay == 1 ? TimerManager.year + 1 : TimerManager.year;
        lendingDayPay = Mathf.Min(TimerManager.day, DateTime.DaysInMonth(year, lendingMonthPay));
    }

    public void contractLending()
    {
        MainGame.globalMoney += lendingChoice;
        lendingValue = lendingChoice;
        lendingCollected = true;
        _buildManager.creditsBank -= lendingValue;
        // Weekly interest is 2% in integer arithmetic: 5000 gives 100, and amounts below 50 give
        // 0.
        _buildManager.weekJuros = lendingValue * 2 / 100;
    }

    /// <summary>
    /// Repaying takes the amount from money, returns it to the bank's credit and ends the interest.
    /// </summary>
    private void payLending()
    {
        MainGame.globalMoney -= lendingValue;
        _buildManager.creditsBank += lendingValue;
        _buildManager.weekJuros = 0;
        lendingCollected = false;
    }
}
