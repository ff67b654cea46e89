/*
 * Drives the building UI end to end. Each test calls start(), presses drawn elements or screen
 * points, runs frames or waits, then checks the labels and textures recorded in EngineLoop.screen
 * together with Build fields, money and buildManager. Expected money follows from a 10000 start,
 * so a placed Bakery leaves 8500 and a placed Oak Tree leaves 9700 before any action. The private
 * helpers at the end find slots, right edges and balloons by geometry in the recorded screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BuildingTests : SceneTest
{
    [Fact]
    public void catalogueTabsShowSlotsWithNameCostAndIcons()
    {
        start();
        click("Build");
        // slot returns textures in draw order, so this also pins the layering from background to
        // front frame.
        Assert.Equal(new[] { "menuBuildModeBackBuild", "Bakery", "icoMenuBMSun", "icoMenuBMFood", "menuBuildModeFrontBuild" }, slot("Bakery"));
        Assert.True(shows("Cost: $1500"));
        Assert.Contains("icoMenuBMMoon", slot("Pub"));
        Assert.Contains("icomenuBMDrink", slot("Pub"));
        // Each tab replaces the whole row, so an item from the previous tab must disappear.
        click("Environment");
        Assert.True(shows("Oak Tree") && shows("Cost: $300") && !shows("Bakery"));
        click("Services");
        Assert.True(shows("Karaoke") && !shows("Oak Tree"));
        Assert.Contains("icoMenuBMEntertainment", slot("Karaoke"));
        click("Stores");
        Assert.True(shows("Bakery") && !shows("Karaoke"));
    }

    [Fact]
    public void unaffordableSlotIsRedAndCannotBeBought()
    {
        start();
        click("Build");
        // At 10000, Cinema's slot gets the red background and cannot be bought. At 12000 it is
        // normal after one frame.
        Assert.Contains("menuBuildModeBackBuildRed", slot("Cinema"));
        Assert.DoesNotContain("menuBuildModeBackBuildRed", slot("Arcade"));
        click("Cinema");
        Assert.False(shows("buildButtonTouch"));
        MainGame.globalMoney = 12000;
        // A frame is needed so the catalogue is redrawn with the new money.
        Host.frame();
        Assert.DoesNotContain("menuBuildModeBackBuildRed", slot("Cinema"));
        click("Cinema");
        Assert.True(shows("buildButtonTouch"));
    }

    [Fact]
    public void arrowsStepTheRowAndItEasesBackPastTheEnd()
    {
        start();
        click("Build");
        float first = drawn("Bakery").rect.x;
        // step is the spacing between neighbouring slots, which later checks use to confirm the
        // row's layout is restored.
        float step = drawn("Diner").rect.x - first;
        float end = drawn("menuBuildModeRightTexture").rect.x;
        Assert.False(shows("Perfumery"));
        click("menuBuildModeRightTexture");
        // One press shifts the row by exactly one slot, so Diner takes Bakery's old x.
        Assert.Equal(first, drawn("Diner").rect.x, 1);
        Assert.True(shows("Perfumery"));
        click("menuBuildModeRightTexture");
        // A second press overshoots, leaving Perfumery's right edge more than 2 pixels short of
        // the arrow. A second of waiting eases it back to 1 pixel left of the arrow.
        Assert.True(right("Perfumery") < end - 2);
        Host.wait(1);
        Assert.Equal(end - 1, right("Perfumery"), 0);
        click("menuBuildModeLeftTexture");
        click("menuBuildModeLeftTexture");
        Host.wait(1);
        // Two left presses overshoot the start, and the row eases back to its first layout with
        // slots a step apart again.
        Assert.Equal(first, drawn("Bakery").rect.x, 1);
        Assert.Equal(first + step, drawn("Diner").rect.x, 1);
    }

    [Fact]
    public void touchDragScrollsTheRowAndItEasesBackPastEitherEnd()
    {
        start();
        click("Build");
        float first = drawn("Bakery").rect.x;
        float end = drawn("menuBuildModeRightTexture").rect.x;
        // A leftward drag of 300 scrolls past the end without choosing a slot, since buildData
        // stays null.
        Host.drag(700, 700, -300);
        Assert.Null(scene.GetComponent<ConstructManager>().buildData);
        Assert.False(shows("Bakery"));
        Assert.True(right("Perfumery") < end - 2);
        Host.wait(1);
        Assert.Equal(end - 1, right("Perfumery"), 0);
        Host.drag(700, 700, 400);
        // Dragging 400 back puts Bakery more than 2 pixels right of its first x. Waiting eases it
        // back.
        Assert.True(drawn("Bakery").rect.x > first + 2);
        Host.wait(1);
        Assert.Equal(first, drawn("Bakery").rect.x, 1);
        Assert.Null(scene.GetComponent<ConstructManager>().buildData);
    }

    [Fact]
    public void previewMovesWithWorldClickAndConfirmPlacesAndCharges()
    {
        start();
        click("Build");
        click("Bakery");
        Assert.True(shows("Cost: $1500\nType: Store\nSize: 2x2") && shows("buildButtonCancel"));
        // Host.click takes top-left coordinates, as clickBalloon's use of GUI rects shows. With
        // the stub camera leaving points unchanged, screen y 300 lands at world y 800 − 300 = 500.
        Host.click(400, 300);
        // The world click only moves the preview. Nothing is built until buildButtonTouch is
        // pressed.
        Assert.Empty(buildManager.builds);
        click("buildButtonTouch");
        Build b = Assert.Single(buildManager.builds);
        Assert.Equal(400, b.transform.position.x);
        Assert.Equal(500, b.transform.position.y);
        // 10000 − 1500 = 8500, and the new building becomes the selection.
        Assert.Equal(8500, MainGame.globalMoney);
        Assert.True(shows("$8500") && !shows("buildButtonTouch"));
        Assert.Same(b, buildManager.buildSelected);
    }

    [Fact]
    public void cancelGoesBackToTheCatalogue()
    {
        start();
        click("Build");
        click("Juice Bar");
        click("buildButtonCancel");
        Assert.True(shows("Cost: $1200") && !shows("buildButtonTouch"));
        Assert.Null(scene.GetComponent<ConstructManager>().buildData);
        Assert.Empty(buildManager.builds);
        // Cancel charges nothing, so money stays at the 10000 start.
        Assert.Equal(10000, MainGame.globalMoney);
    }

    [Fact]
    public void constructionShowsBalloonAndPercentUntilReady()
    {
        start();
        Build b = place("Bakery", 400, 300);
        Assert.Equal("ballonIconBuilding", balloonOver(b).text);
        Assert.True(shows("status: Preparing") && shows("0%"));
        // Half of timeToPrepare shows 50%. The extra 0.1 s on the second half ensures the timer
        // passes the end.
        Host.wait(b.properties.timeToPrepare / 2);
        Assert.True(shows("50%"));
        Host.wait(b.properties.timeToPrepare / 2 + 0.1f);
        Assert.Equal(Build.BuildStatusType.ready, b.buildStatus);
        Assert.True(shows("status: Closed"));
        // Once ready with no employees the building reads Closed. The ?. allows for no balloon
        // being drawn at all.
        Assert.NotEqual("ballonIconBuilding", balloonOver(b)?.text);
    }

    [Fact]
    public void panelShowsStatusStatsSalesAndTrouble()
    {
        start();
        Build b = ready("Bakery", 400, 300);
        b.employeesHided = 1;
        b.stock = 20;
        b.conservation = 45;
        b.vault = 90;
        // The panel reflects the changed fields only after a frame is drawn. Stock 20 of 50 prints
        // as 40%.
        Host.frame();
        Assert.True(shows("status: Open"));
        Assert.True(shows("Employees: 1/2\nCustomers inside: 0\nStock: 40% (20/50)\nConservation: 45% \n"));
        Assert.True(shows("$90"));
        Assert.False(shows("Out of stock: restock it."));
        b.stock = 0;
        Host.frame();
        Assert.True(shows("Out of stock: restock it."));
        b.employeesHided = 0;
        Host.frame();
        // Losing the last employee closes the store, and that message replaces the stock one.
        Assert.True(shows("status: Closed") && shows("No employees: hire one."));
    }

    [Fact]
    public void hireConfirmedAddsAnEmployeeUpToFullyStaffed()
    {
        start();
        Build b = openStore("Bakery", 400, 300);
        int money = MainGame.globalMoney;
        click("Hire");
        // openStore leaves one of two employees, so a single $100 hire fills the store after
        // actionTime and swaps Hire for Fully staffed.
        Assert.True(shows("Hire an employee for $100?"));
        click("Yes");
        Assert.Equal(money - 100, MainGame.globalMoney);
        Assert.True(shows("Hiring..."));
        Host.wait(b.actionTime + 0.1f);
        Assert.Equal(2, b.employeesHided);
        Assert.True(showsPart("Employees: 2/2"));
        Assert.True(shows("Fully staffed") && !shows("Hire"));
    }

    [Fact]
    public void restockPaysForMissingUnitsAndFillsStock()
    {
        start();
        Build b = ready("Bakery", 400, 300);
        Assert.False(shows("Restock"));
        b.stock = 20;
        Host.frame();
        // Restocking the 30 missing units (50 − 20) costs $120, or $4 a unit, and 8500 − 120 =
        // 8380.
        Assert.True(shows("Cost: $120"));
        click("Restock");
        Assert.Equal(8380, MainGame.globalMoney);
        Assert.True(shows("Restocking..."));
        Host.wait(b.actionTime + 0.1f);
        Assert.Equal(50, b.stock);
        Assert.False(shows("Restock"));
    }

    [Fact]
    public void collectMovesTheVaultIntoMoney()
    {
        start();
        Build b = ready("Bakery", 400, 300);
        Assert.False(shows("Collect"));
        b.vault = 250;
        Host.frame();
        click("Collect");
        // 8500 + 250 = 8750. The vault empties at once, so Collect stays hidden during and after
        // the action.
        Assert.Equal(8750, MainGame.globalMoney);
        Assert.Equal(0, b.vault);
        Assert.True(shows("Collecting...") && shows("$0"));
        Host.wait(b.actionTime + 0.1f);
        Assert.False(shows("Collecting...") || shows("Collect"));
    }

    [Fact]
    public void reformBelowTwentyAsksThenRestoresConservation()
    {
        start();
        Build b = ready("Bakery", 400, 300);
        b.conservation = 20;
        Host.frame();
        // Reform appears only below 20: at 20 it is hidden, at 19 it shows, costing $750, half of
        // the Bakery's 1500.
        Assert.False(shows("Reform"));
        b.conservation = 19;
        Host.frame();
        Assert.True(shows("Reform") && shows("Cost: $750"));
        click("Reform");
        Assert.True(shows("Reform this building? It closes until the work is done."));
        click("Yes");
        // 8500 − 750 = 7750. The work lasts twice timeToPrepare and restores conservation to 100.
        Assert.Equal(7750, MainGame.globalMoney);
        Assert.True(shows("status: Reforming") && shows("ballonIconBuilding"));
        Host.wait(b.properties.timeToPrepare * 2 + 0.1f);
        Assert.Equal(100, b.conservation);
        Assert.True(showsPart("Conservation: 100%"));
    }

    [Fact]
    public void reformWithoutMoneyWarnsInChat()
    {
        start();
        Build b = ready("Bakery", 400, 300);
        b.conservation = 10;
        MainGame.globalMoney = 749;
        Host.frame();
        click("Reform");
        // 749 is one short of $750, so a warning replaces the Yes/No confirm and neither money nor
        // status changes.
        Assert.True(shows("Not enough money to reform."));
        Assert.False(shows("Yes"));
        Assert.Equal(749, MainGame.globalMoney);
        Assert.Equal(Build.BuildStatusType.ready, b.buildStatus);
    }

    [Fact]
    public void detailsShowPeriodWagesPriceSecurityAndSales()
    {
        start();
        Build b = ready("Bakery", 400, 300);
        b.employeesHided = 2;
        b.localSecurity = 1;
        b.SalesMonth = 36;
        b.TotalSales = 120;
        click("Details");
        // Employees cost is wage times count, 40 × 2 = 80.
        Assert.True(shows("Hours: 6h - 18h\nEmployees cost: $80 <i>($40 x2)</i>\nPrice: $12\nSecurity: 1\n\n<b>SALES</b>\nThis month: $36\nTotal: $120\n"));
    }

    [Fact]
    public void fireFromDetailsPaysHalfAWageAndRemovesAnEmployee()
    {
        start();
        Build b = ready("Bakery", 400, 300);
        b.employeesHided = 2;
        click("Details");
        // Firing costs half of a 40 wage, 8500 − 20 = 8480. The dialog closes at once and the
        // employee leaves after actionTime.
        click("Fire employee\nCost: $20");
        Assert.Equal(8480, MainGame.globalMoney);
        Assert.False(shows("DETAILS"));
        Host.wait(b.actionTime + 0.1f);
        Assert.Equal(1, b.employeesHided);
    }

    [Fact]
    public void closeFromDetailsAsksThenDestroysAndPaysBackHalf()
    {
        start();
        Build b = ready("Bakery", 400, 300);
        click("Details");
        click("Close\n$750");
        Assert.True(shows("Close this building? You get back half of its cost."));
        Assert.Contains(b, buildManager.builds);
        click("Yes");
        Host.frame();
        // Closing pays back half of 1500, 8500 + 750 = 9250. The building leaves the list, the
        // selection and the scene.
        Assert.Equal(9250, MainGame.globalMoney);
        Assert.Empty(buildManager.builds);
        Assert.Null(buildManager.buildSelected);
        Assert.Empty(Object.FindObjectsOfType<Build>());
        Assert.True(shows(MainGame.locale.gameplay.menus.boxes.empty));
    }

    [Fact]
    public void oakTreeIsRemovedAfterConfirm()
    {
        start();
        Build tree = ready("Oak Tree", 700, 300);
        click("Close\n$150");
        Assert.True(shows("Remove this item? You get back half of its cost."));
        click("No");
        Assert.Contains(tree, buildManager.builds);
        click("Close\n$150");
        click("Yes");
        // The tree cost 300, so 10000 − 300 + 150 = 9850. Answering No earlier left it in place.
        Assert.Equal(9850, MainGame.globalMoney);
        Assert.Empty(buildManager.builds);
    }

    [Fact]
    public void balloonsAndWorldClicksSelectTheirBuilding()
    {
        start();
        Build store = place("Bakery", 400, 300);
        Build tree = place("Oak Tree", 800, 300);
        Assert.Equal("ballonIconBuilding", clickBalloon(store));
        Assert.Same(store, buildManager.buildSelected);
        Host.wait(store.properties.timeToPrepare);
        // States apply cumulatively. With no employees the hire balloon shows. One employee and
        // conservation 10 bring the reform balloon. Restored conservation with stock 0 gives the
        // plain trouble balloon. Full stock and vault 30 give the money balloon.
        string[] balloons = { "ballonIconTroubleHire", "ballonIconTroubleReform", "ballonIconTrouble", "ballonIconMoney" };
        System.Action[] states =
        {
            () => { },
            () => { store.employeesHided = 1; store.conservation = 10; },
            () => { store.conservation = 100; store.stock = 0; },
            () => { store.stock = 50; store.vault = 30; }
        };
        for (int i = 0; i < balloons.Length; i++)
        {
            states[i]();
            // Clicking the tree first moves the selection away, so each balloon click is seen to
            // select the store again.
            Host.click(800, 300);
            Assert.Same(tree, buildManager.buildSelected);
            Assert.Equal(balloons[i], clickBalloon(store));
            Assert.Same(store, buildManager.buildSelected);
        }
    }

    [Fact]
    public void overviewCountsReadyStoresTreesWagesAndWeeklyTax()
    {
        start();
        Build bakery = ready("Bakery", 400, 300);
        bakery.employeesHided = 2;
        place("Juice Bar", 900, 300);
        place("Oak Tree", 700, 300);
        buildManager.weekJuros = 55;
        click("Info");
        click("Details");
        // Only the ready Bakery counts as a store, since the Juice Bar is still preparing. The
        // placed tree counts. Wages are 2 × 40 = 80, and weekJuros is the weekly interest.
        Assert.True(shows("Stores: 1\nTrees: 1\n\nTotal wages: 80\nWeekly interest: 55\n"));
    }

    [Fact]
    public void troubleIsNoEmployeeThenConservationThenStock()
    {
        start();
        Build b = place("Bakery", 400, 300);
        b.conservation = 19;
        b.stock = 0;
        // haveTrouble ranks problems: 3 for no employee, 2 for conservation below 20, 1 for empty
        // stock, 0 for none. Fixing each in turn steps down by one.
        Assert.Equal(3, b.haveTrouble);
        b.employeesHided = 1;
        Assert.Equal(2, b.haveTrouble);
        b.conservation = 20;
        Assert.Equal(1, b.haveTrouble);
        b.stock = 1;
        Assert.Equal(0, b.haveTrouble);
        Build karaoke = place("Karaoke", 700, 300);
        karaoke.employeesHided = 1;
        Assert.Equal(0, karaoke.haveTrouble);
        Assert.Equal(0, place("Oak Tree", 900, 300).haveTrouble);
    }

    [Fact]
    public void dayStoresOpenFromMorningToSunsetAndNightStoresOtherwise()
    {
        start();
        Build day = place("Bakery", 400, 300);
        Build night = place("Diner", 700, 300);
        Assert.False(day.isOpen || night.isOpen);
        // Hours on either side of both limits: Bakery is open for morningHour ≤ hour <
        // sunshineHour, and Diner in exactly the other hours.
        int[] hours = { MainGame.morningHour - 1, MainGame.morningHour, MainGame.sunshineHour - 1, MainGame.sunshineHour };
        bool[] dayOpen = { false, true, true, false };
        foreach (Build b in new[] { day, night })
        {
            b.buildStatus = Build.BuildStatusType.ready;
            b.employeesHided = 1;
        }
        for (int i = 0; i < hours.Length; i++)
        {
            TimerManager.hour = hours[i];
            Assert.Equal(dayOpen[i], day.isOpen);
            Assert.Equal(!dayOpen[i], night.isOpen);
        }
        // The last hour set is one where Diner is open, so this shows an employee is also
        // required.
        night.employeesHided = 0;
        Assert.False(night.isOpen);
    }

    private static string[] slot(string name)
    {
        Rect r = drawn(name).rect;
        // Lists, in draw order, the names of textures drawn wholly inside the rect that
        // drawn(name) gives.
        return EngineLoop.screen.Where(d => d.kind == "texture" && d.rect.x >= r.x && d.rect.y >= r.y && d.rect.x + d.rect.width <= r.x + r.width && d.rect.y + d.rect.height <= r.y + r.height).Select(d => d.text).ToArray();
    }

    /// <summary>
    /// Right edge of the named element, used to compare against the right arrow's x.
    /// </summary>
    private static float right(string name) => drawn(name).rect.x + drawn(name).rect.width;

    private static Drawn balloonOver(Build b)
    {
        Vector3 top = b.properties.topIconPosition.position;
        // Turns the world anchor into GUI coordinates by flipping y. The −1 keeps a balloon whose
        // bottom edge sits on the anchor, because Rect.Contains excludes that edge.
        return EngineLoop.screen.FirstOrDefault(d => d.kind == "texture" && d.text.StartsWith("ballonIcon") && d.rect.Contains(new Vector2(top.x, Screen.height - top.y - 1)));
    }

    private static string clickBalloon(Build b)
    {
        // A balloon must be found, or reading its rect throws. Clicking its centre selects the
        // building, and the texture name is returned.
        Drawn balloon = balloonOver(b);
        Host.click(balloon.rect.x + balloon.rect.width / 2, balloon.rect.y + balloon.rect.height / 2);
        return balloon.text;
    }
}
