/*
 * Opens stores through SceneTest and follows the shoppers the running scene spawns, checking
 * sales, closing time, the selected shopper's interest icon and wear from sales. waitUntil steps
 * up to 900 frames until its condition holds and then asserts it, so a condition that never comes
 * true fails the test rather than hanging it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopperTests : SceneTest
{
    [Fact]
    public void openStoreSellsToTheShoppersInside()
    {
        start();
        Build b = openStore("Bakery", 400, 300);
        waitUntil(() => b.clients_inside.Count > 0);
        People first = b.clients_inside[0];
        Assert.True(first.entering);
        Assert.True(showsPart("Customers inside: " + b.clients_inside.Count));
        // One sale puts exactly one productPrice in the vault and takes one unit off full stock.
        // The extra frame lets the served shopper leave clients_inside.
        waitUntil(() => b.vault > 0);
        Host.frame();
        Assert.Equal(b.productPrice, b.vault);
        Assert.Equal(b.maxStock - 1, b.stock);
        Assert.DoesNotContain(first, b.clients_inside);
        Assert.True(shows("$" + b.productPrice));
        Assert.True(shows("ballonIconMoney"));
    }

    [Fact]
    public void closedStoreSellsNothing()
    {
        start();
        Build b = openStore("Bakery", 400, 300);
        waitUntil(() => b.clients_inside.Count > 0);
        // Moving the clock to sunshineHour closes the store. Fifteen seconds later nothing has
        // been sold, stock is still full and no shopper is left.
        TimerManager.hour = MainGame.sunshineHour;
        Host.wait(15);
        Assert.True(shows("status: Closed"));
        Assert.Equal(0, b.vault);
        Assert.Equal(b.maxStock, b.stock);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<People>());
    }

    [Fact]
    public void pickedShopperShowsWhatItWantsUntilItEnters()
    {
        start();
        Build b = openStore("Gadget Shop", 400, 300);
        People shopper = null;
        waitUntil(() => (shopper = walkerInView(b)) != null);
        Vector3 at = shopper.thisTransform.position;
        // Shopper positions count y upward while clicks count from the top, so y is flipped with
        // Screen.height.
        Host.click(at.x, Screen.height - at.y);
        Assert.Same(shopper, buildManager.peopleSelected);
        Assert.True(shows("icoInterestEle"));
        waitUntil(() => shopper.entering);
        Assert.False(shows("icoInterestEle"));
    }

    [Fact]
    public void salesWearConservationDownToTheReformTrouble()
    {
        start();
        Build b = openStore("Bakery", 400, 300);
        // Starting just above 20 lets sales bring conservation below 20, where the run-down text
        // and its reform balloon appear.
        b.conservation = 21;
        Host.frame();
        Assert.False(shows("ballonIconTroubleReform"));
        waitUntil(() => b.conservation < 20);
        Host.frame();
        Assert.True(shows("Run down: reform it."));
        Assert.True(shows("ballonIconTroubleReform"));
    }

    private static void waitUntil(Func<bool> done)
    {
        for (int i = 0; i < 900 && !done(); i++)
            Host.frame();
        Assert.True(done());
    }

    private static People walkerInView(Build b)
    {
        // Picks a shopper that is still walking, more than 80 units from the store and with y
        // between 240 and 560, so it can be clicked apart from the store.
        return UnityEngine.Object.FindObjectsOfType<People>().FirstOrDefault(p => !p.entering
            && Vector3.Distance(p.thisTransform.position, b.transform.position) > 80
            && p.thisTransform.position.y > 240 && p.thisTransform.position.y < 560);
    }
}
