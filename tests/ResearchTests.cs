/*
 * Drives the Info menu's Missions, Research and Loans panels through SceneTest clicks and checks
 * the money, text and building stats they produce. Most tests start the full build, because the
 * demo build shows the demo-version text in these panels (see the last test). The timings expect
 * the Stock research to take 20 seconds of waiting, and the loan test treats each 10-second wait
 * as one clock hour.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResearchTests : SceneTest
{
    private static string demoText => MainGame.locale.gameplay.menus.boxes.demo_version;

    /// <summary>
    /// A row draws its label and its button at the same height, so this takes the first button
    /// whose top edge equals the label's top edge and clicks its centre. If no button has exactly
    /// that y, First throws and the test fails.
    /// </summary>
    private static void clickButtonBeside(string label)
    {
        Drawn row = drawn(label);
        Drawn button = EngineLoop.screen.First(d => d.kind == "button" && d.rect.y == row.rect.y);
        Host.click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
    }

    [Fact]
    public void missionsShowTextWithValuesAndPageWithArrows()
    {
        start(full: true);
        click("Info");
        click("Missions");
        Assert.True(shows("Reach $20000 in cash. Reward: $1000") && shows("1 / 3"));
        // Paging right shows the second mission with the counter at 2 / 3, and paging left goes
        // back to the first.
        click("missionsRight");
        Assert.True(shows("Build a Bakery. Reward: $500") && shows("2 / 3"));
        click("missionsLeft");
        Assert.True(shows("Reach $20000 in cash. Reward: $1000") && shows("1 / 3"));
    }

    [Fact]
    public void metMissionPaysRewardAndLeavesUntilNoneLeft()
    {
        start(full: true);
        Build bakery = ready("Bakery", 640, 300);
        // The starting $10000, less 1500 for the Bakery, plus the $500 reward of the Bakery
        // mission, which is paid once the building is ready. That leaves two missions, so the
        // counter reads 1 / 2.
        Assert.Equal(10000 - 1500 + 500, MainGame.globalMoney);
        click("Info");
        click("Missions");
        Assert.True(shows("Reach $20000 in cash. Reward: $1000") && shows("1 / 2"));
        // Cash above $20000 meets the cash mission. After two frames the balance holds both
        // remaining rewards, 1000 plus 5000, and the panel shows the no-missions text.
        MainGame.globalMoney = 50000;
        Host.frame();
        Host.frame();
        Assert.Equal(50000 + 1000 + 5000, MainGame.globalMoney);
        Assert.True(shows(MainGame.locale.gameplay.menus.boxes.nomissions));
    }

    [Fact]
    public void researchStartsChargedRunsAndLeavesTheListWhenDone()
    {
        start(full: true);
        click("Info");
        click("Research");
        Assert.True(shows("Stock") && shows("Cost: $1500"));
        // Starting research takes its $1500 cost at once, 10000 to 8500. After 10 seconds it shows
        // 50%, so the whole run is 20 seconds, and 10.1 more seconds take Stock off the list and
        // bring in Security.
        click("Stock");
        Assert.Equal(8500, MainGame.globalMoney);
        Host.wait(10);
        Assert.True(shows("Stock\nResearching: 50%"));
        Host.wait(10.1f);
        Assert.False(shows("Stock") || showsPart("Researching"));
        Assert.True(shows("Security"));
        // With $100 against the $2000 Security cost the click is refused, money stays at 100 and
        // the entry stays listed.
        MainGame.globalMoney = 100;
        click("Security");
        Assert.True(shows("Not enough money to research."));
        Assert.Equal(100, MainGame.globalMoney);
        Assert.True(shows("Cost: $2000"));
    }

    [Fact]
    public void researchNeedingBuildingsShowsOnlyPastBuildQtd()
    {
        start(full: true);
        // With one building placed Employees stays hidden; once a second building is placed it
        // appears at $3000.
        place("Bakery", 400, 300);
        click("Info");
        click("Research");
        Assert.False(shows("Employees"));
        place("Juice Bar", 800, 300);
        click("Info");
        click("Research");
        Assert.True(shows("Employees") && shows("Cost: $3000"));
    }

    [Fact]
    public void upgradeRowsFollowFinishedResearchAndChargeByLevel()
    {
        start(full: true);
        click("Info");
        click("Research");
        // Both Stock and Security are started, but by the time the Bakery is ready only Stock has
        // finished. So only its upgrade row shows, as the current value plus the next step's gain
        // (50+30).
        click("Stock");
        click("Security");
        Build bakery = ready("Bakery", 640, 300);
        click("Upgrade");
        Assert.True(shows("Stock\n50+30"));
        Assert.False(shows("Security"));
        int money = MainGame.globalMoney;
        // Level one costs 1000 and level two 2000, 3000 in all. Each upgrade ends after the
        // building's actionTime, taking stock from 50 to 80 and then to 120, where the row shows
        // the max-upgrade text.
        clickButtonBeside("Stock");
        Assert.Equal(money - 1000, MainGame.globalMoney);
        Assert.True(shows(MainGame.locale.gameplay.menus.build_mode.upgrading));
        Host.wait(bakery.actionTime + 0.1f);
        Assert.True(shows("Stock\n80+40"));
        clickButtonBeside("Stock");
        Assert.Equal(money - 3000, MainGame.globalMoney);
        Host.wait(bakery.actionTime + 0.1f);
        Assert.True(shows("Stock\n" + MainGame.locale.gameplay.menus.boxes.max_upgrade));
        Assert.Equal(120, bakery.maxStock);
        // Ten more seconds finish Security, whose row starts at 0+1. $500 is refused, $1000 pays
        // for the upgrade, and the upgrade sets localSecurity to 1.
        Host.wait(10);
        Assert.True(shows("Security\n0+1"));
        MainGame.globalMoney = 500;
        clickButtonBeside("Security");
        Assert.True(shows("Not enough money to upgrade."));
        Assert.Equal(500, MainGame.globalMoney);
        MainGame.globalMoney = 1000;
        clickButtonBeside("Security");
        Host.wait(bakery.actionTime + 0.1f);
        Assert.True(shows("Security\n1+1"));
        Assert.Equal(1, bakery.localSecurity);
    }

    [Fact]
    public void bankLoanWithinCreditPaysInChargesWeeklyAndIsRepaidOnItsDate()
    {
        start(full: true);
        // A bank credit of 10000 makes the panel offer $5000 and $10000 but not $25000. Taking
        // 5000 raises money from 2000 to 7000.
        MainGame.globalMoney = 2000;
        buildManager.creditsBank = 10000;
        click("Info");
        click("Loans");
        Assert.True(shows("$5000") && shows("$10000"));
        Assert.False(shows("$25000"));
        click("$5000");
        Assert.True(shows("Borrow $5000? You pay it back on 4/1/2026, with weekly interest."));
        click("Yes");
        Assert.Equal(7000, MainGame.globalMoney);
        click("Loans");
        Assert.True(shows("Loan of $5000.\nDue on 4/1/2026."));
        click("Details");
        // Weekly interest on $5000 is 100. Weekday 7 at 23h makes the next hour a new week, which
        // charges it once, 7000 to 6900.
        Assert.True(showsPart("Weekly interest: 100"));
        TimerManager.weekday = 7;
        TimerManager.hour = 23;
        Host.wait(10);
        Assert.Equal(6900, MainGame.globalMoney);
        // On March 31, 23 hours pass with no change. The 24th reaches the 4/1 due date and repays
        // the 5000, 6900 to 1900, which clears the interest and brings back the $10000 offer.
        TimerManager.day = 31;
        Host.wait(10 * 23);
        Assert.Equal(6900, MainGame.globalMoney);
        Host.wait(10);
        Assert.Equal(1900, MainGame.globalMoney);
        Assert.True(showsPart("Weekly interest: 0"));
        click("Loans");
        Assert.True(shows("$10000"));
    }

    [Fact]
    public void loanContractedInDecemberIsDueNextYear()
    {
        start(full: true);
        // From December 31 the due month wraps to January of the next year and the day is kept:
        // 1/31/2027.
        TimerManager.month = 12;
        TimerManager.day = 31;
        click("Info");
        click("Loans");
        click("$5000");
        Assert.True(shows("Borrow $5000? You pay it back on 1/31/2027, with weekly interest."));
        click("Yes");
        click("Loans");
        Assert.True(shows("Loan of $5000.\nDue on 1/31/2027."));
    }

    [Fact]
    public void findResearchAnswersAvailableRunningDone()
    {
        start(full: true);
        // For the entry that Stock starts, findResearch(2) gives 0 before the click, 2 while it
        // runs and 1 once its 20 seconds are over.
        Assert.Equal(0, research.findResearch(2));
        click("Info");
        click("Research");
        click("Stock");
        Assert.Equal(2, research.findResearch(2));
        Host.wait(20.1f);
        Assert.Equal(1, research.findResearch(2));
    }

    [Fact]
    public void demoShowsDemoVersionInMissionsResearchAndBank()
    {
        // Without full the build is the demo. Each panel shows its title and the demo-version
        // text, and Research and Loans are clicked straight from the open panel.
        start();
        click("Info");
        click("Missions");
        Assert.True(shows("MISSIONS") && shows(demoText));
        click("Research");
        Assert.True(shows("RESEARCH") && shows(demoText));
        click("Loans");
        Assert.True(shows("BANK") && shows(demoText));
    }
}
