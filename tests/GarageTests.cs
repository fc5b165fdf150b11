/*
 * Drives the store, bike selection, mode selection and theme selection scenes through Game.Open
 * and typed commands, then checks player prefs, statics, GUI state and the current scene name.
 * Every test begins with Game.Open, which clears prefs and resets the shared statics, so no test
 * depends on another's leftovers. Test parallelization is turned off because the tests share that
 * state. A purchase only grants something when GoogleIAB.recordPaidForTest has marked the product
 * first; otherwise the tap prints "not paid" and changes nothing.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
    [Fact]
    public void PaidProductsAreConsumedAndCredited()
    {
        Game.Open("Store");
        Game.Do("wait 1");
        // Coins expected from the products at productIds indices 2 to 6, which btn2 to btn6 buy.
        // Money is reset to 0 after each purchase, so every amount is checked alone rather than as
        // a running total.
        int[] credits = { 50000, 100000, 150000, 200000, 300000 };
        for (int i = 0; i < credits.Length; i++)
        {
            // The product index and the button number line up as i + 2. For example, i = 0 records
            // productIds[2], taps btn2 and expects 50000.
            GoogleIAB.recordPaidForTest(Scenes.productIds[i + 2]);
            Game.Do("tap btn" + (i + 2));
            Assert.Equal(credits[i], PlayerPrefs.GetInt("money"));
            PlayerPrefs.SetInt("money", 0);
        }
        // btn1 is the no-ads product. Once it is paid, the NoAds pref holds the string "true".
        GoogleIAB.recordPaidForTest("noads");
        Game.Do("tap btn1");
        Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
        // The coin product bought in the loop has been consumed, so tapping btn2 again grants
        // nothing and money stays 0.
        Game.Do("tap btn2");
        Assert.Equal(0, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void BikeSelectionBuysABikeWithCoinsAndContinues()
    {
        Game.Open("carSelection");
        // 30000 coins cover the first bike's 25000 price from the table below, which leaves the
        // 5000 checked after buying.
        PlayerPrefs.SetInt("money", 30000);
        Game.Do("wait 1", "tap nextBtn");
        // On a locked bike the continue button is dimmed to alpha 0.15, and tapping it keeps the
        // scene on carSelection.
        Assert.Equal(0.15f, Game.Get<GUITexture>("ContinueBtn").color.a);
        Game.Do("tap ContinueBtn", "wait 1.5");
        Assert.Equal("carSelection", Game.Scene);
        Game.Do("tap buyBtn");
        Assert.Equal(5000, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("car2"));
        // Buying also selects the bike: currentCar becomes 2, the same number used in the car2
        // pref, and the coin label shows the new balance.
        Assert.Equal(2, CarSelection.currentCar);
        Assert.Equal("5000", Game.Text("moneyGui"));
        Game.Do("tap ContinueBtn", "wait 1.5");
        Assert.Equal("ModeSlection", Game.Scene);
    }

    [Fact]
    public void EachBikeHasItsPriceAndTooFewCoinsOpenTheStore()
    {
        // Prices for bikes 1 to 9. Bike n is reached by n taps of nextBtn and unlocks the pref
        // "car" + (n + 1); bike 1 costs 25000 and sets car2.
        int[] prices = { 25000, 50000, 100000, 150000, 200000, 250000, 300000, 350000, 400000 };
        for (int bike = 1; bike <= prices.Length; bike++)
        {
            // Each bike is tried one coin short and then at exactly its price. Short money opens
            // the Store and leaves the bike locked; exact money stays on carSelection and unlocks
            // it.
            foreach (int money in new[] { prices[bike - 1] - 1, prices[bike - 1] })
            {
                Game.Open("carSelection");
                PlayerPrefs.SetInt("money", money);
                Game.Do("wait 0.1");
                for (int i = 0; i < bike; i++) Game.Do("tap nextBtn");
                Game.Do("tap buyBtn");
                Assert.Equal(money == prices[bike - 1] ? "carSelection" : "Store", Game.Scene);
                Assert.Equal(money == prices[bike - 1] ? 1 : 0, PlayerPrefs.GetInt("car" + (bike + 1)));
            }
            // The last try for each bike runs with exact money, so buying at exactly the price
            // leaves a balance of 0.
            Assert.Equal(0, PlayerPrefs.GetInt("money"));
        }
    }

    [Fact]
    public void BikeSelectionUnlockAllAndBack()
    {
        Game.Open("carSelection");
        Assert.Contains("not paid: unlockallbikes", Game.Do("wait 1", "tap unlkAllBikesBtn"));
        Assert.Equal(0, PlayerPrefs.GetInt("car10"));
        GoogleIAB.recordPaidForTest("unlockallbikes");
        // With the unlock paid, prevBtn from the first bike wraps round to bike 10, and the
        // continue button shows alpha 0.5 instead of the locked 0.15.
        Game.Do("tap unlkAllBikesBtn", "tap prevBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("car10"));
        Assert.Equal(0.5f, Game.Get<GUITexture>("ContinueBtn").color.a);
        Assert.Equal(10, CarSelection.currentCar);
        Game.Do("tap backBtn", "wait 1.5");
        Assert.Equal("Menu", Game.Scene);
    }

    [Fact]
    public void EveryThirdVisitWithALockedBikeOffersUnlockAll()
    {
        Game.Open("carSelection");
        // One visit goes from carSelection to mode selection and back again. Do returns all output
        // of the visit as one string, so it can be searched for the dialog line.
        string visit = "wait 1|tap ContinueBtn|wait 1.5|tap backBtn|wait 1.5";
        Assert.DoesNotContain("[dialog]", Game.Do(visit.Split('|')));
        // The load by Game.Open counts as the first entry, which puts the third entry at the end
        // of the second visit, and that is when the unlock-all dialog appears. Answering yes runs
        // the unpaid purchase.
        Assert.Contains("[dialog] Unlock All Bikes", Game.Do(visit.Split('|')));
        Assert.Contains("not paid: unlockallbikes", Game.Do("answer yes"));
        // With all ten bikes unlocked, three more visits pass another third entry and none of them
        // brings up the dialog.
        for (int car = 1; car <= 10; car++) PlayerPrefs.SetInt("car" + car, 1);
        Assert.DoesNotContain("[dialog]", Game.Do(visit.Split('|')) + Game.Do(visit.Split('|')) + Game.Do(visit.Split('|')));
    }

    /// <summary>
    /// Each mode button stores its mode name in ModeSelection.gameMode and passes through Loading;
    /// after 7 more seconds the race scene is open.
    /// </summary>
    [Theory]
    [InlineData("endlessOwBtn", "endlessOneWay")]
    [InlineData("endlessTwBtn", "endlessTwoWay")]
    [InlineData("onOnOneBtn", "onOnOne")]
    public void EachModeStartsTheRace(string button, string mode)
    {
        Game.Open("ModeSlection");
        Game.Do("wait 1", "tap " + button, "wait 1.5");
        Assert.Equal(mode, ModeSelection.gameMode);
        Assert.Equal("Loading", Game.Scene);
        Game.Do("wait 7");
        Assert.Equal("Ingame", Game.Scene);
    }

    [Fact]
    public void ModeSelectionGoesBackByButtonOrBackKey()
    {
        Game.Open("ModeSlection");
        Game.Do("wait 1", "tap backBtn", "wait 1.5");
        Assert.Equal("carSelection", Game.Scene);
        Game.Open("ModeSlection");
        // The Escape key returns to carSelection just as backBtn does.
        Game.Do("wait 1", "key Escape", "wait 1.5");
        Assert.Equal("carSelection", Game.Scene);
    }

    [Theory]
    [InlineData("desertTheme", "desert")]
    [InlineData("snowTheme", "snow")]
    [InlineData("cityTheme", "city")]
    [InlineData("forestTheme", "forest")]
    public void EachThemeStartsTheRace(string button, string theme)
    {
        // A theme button writes ThemeSelction.mee.currentTheme and sets Loading.levelName to
        // Ingame, so the Loading scene knows which scene comes next.
        Game.Open("ThemeSelection");
        Game.Do("wait 0.5", "tap " + button, "wait 1");
        Assert.Equal(theme, ThemeSelction.mee.currentTheme);
        Assert.Equal("Loading", Game.Scene);
        Assert.Equal("Ingame", Loading.levelName);
    }

    [Fact]
    public void ThemeSelectionGoesBack()
    {
        Game.Open("ThemeSelection");
        Game.Do("wait 0.5", "tap backBtn", "wait 1");
        Assert.Equal("ModeSlection", Game.Scene);
    }
}
