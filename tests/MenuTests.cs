/*
 * Covers start-up and the menu pages: the loading bar into the intro, the intro's first-run prefs,
 * the menu buttons, mute, settings, the store and the decor that moves. Calls to services show up
 * as tagged lines, such as "[ads]" or "[open]", in the text that Game.Do returns. Tests therefore
 * assert on that text rather than on outside effects. Purchases follow the same rule as in the
 * garage tests: nothing is granted unless GoogleIAB.recordPaidForTest marked the product paid.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LoadingBarFillsThenOpensTheIntroAtFirstStart()
    {
        // At first start the load lasts longer than 3 seconds and ends before 8 seconds in total,
        // when the intro opens.
        Game.Open("Loading");
        Game.Do("wait 3");
        Assert.Equal("Loading", Game.Scene);
        Game.Do("wait 5");
        Assert.Equal("menuIntro", Game.Scene);
    }

    [Fact]
    public void IntroSetsFirstRunDefaultsAndTapOpensTheMenu()
    {
        Game.Open("menuIntro");
        // With no saved prefs, the intro writes the defaults: tilt control and TutorialMode set to
        // 0.
        Game.Do("wait 2");
        Assert.Equal("tilt", PlayerPrefs.GetString("controllerInput"));
        Assert.True(PlayerPrefs.HasKey("TutorialMode"));
        Assert.Equal(0, PlayerPrefs.GetInt("TutorialMode"));
        Game.Do("tap taptocontinue", "wait 1.5");
        Assert.Equal("Menu", Game.Scene);
    }

    [Fact]
    public void IntroKeepsTheControlAlreadyChosen()
    {
        Game.Open("menuIntro");
        // The pref is set after Open but before the first wait, so the intro finds a choice
        // already there and keeps it instead of writing tilt.
        PlayerPrefs.SetString("controllerInput", "button");
        Game.Do("wait 0.1");
        Assert.Equal("button", PlayerPrefs.GetString("controllerInput"));
    }

    [Theory]
    [InlineData("playBtn", "carSelection")]
    [InlineData("settingsBtn", "Settings")]
    public void MenuButtonsOpenTheirPages(string button, string page)
    {
        Game.Open("Menu");
        Game.Do("wait 2", "tap " + button, "wait 9");
        Assert.Equal(page, Game.Scene);
    }

    [Fact]
    public void MenuServiceButtons()
    {
        Game.Open("Menu");
        // All the buttons are tapped in one Do, so a single string holds every service line. "Lb"
        // and "Ach" are matched with the newlines around them, so only whole lines count.
        string said = Game.Do("wait 2", "tap moregamesBtn", "tap RemoveadsBtn", "tap RateusBtn", "tap AchBtn", "tap lbBtn", "tap GoogleBtn", "tap Lb", "tap Ach");
        Assert.Contains("[ads] more games", said);
        // Remove ads without a recorded payment reports a failed purchase and leaves NoAds unset.
        Assert.Contains("purchaseFailedEvent: not paid: noads", said);
        Assert.False(PlayerPrefs.HasKey("NoAds"));
        // Rate us prints the store page address it opens.
        Assert.Contains("[open] https://play.google.com/store/apps/details?id=com.mtsgames.extrememotoxmotorextreme", said);
        Assert.Contains("Achievement Menu", said);
        Assert.Contains("LeaderBoard Menu", said);
        Assert.Contains("Google Signin", said);
        Assert.Contains("\nLb\n", said);
        Assert.Contains("\nAch\n", said);
    }

    [Fact]
    public void MuteTurnsTheSoundOffAndOn()
    {
        Game.Open("Menu");
        // Muting sets the listener volume to 0 and swaps the button texture. While muted, tapping
        // another button prints no "[sound]" line.
        Game.Do("wait 1", "tap mute");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("muteTex", Game.Get<GUITexture>("mute").texture.name);
        Assert.DoesNotContain("[sound]", Game.Do("tap settingsBtn"));
        Game.Do("tap mute");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("unMuteTex", Game.Get<GUITexture>("mute").texture.name);
    }

    [Fact]
    public void SettingsChooseTheControlShareAndClose()
    {
        Game.Open("Settings");
        // arrowBtn chooses button steering and dot1 chooses tilt; each writes controllerInput at
        // once.
        Game.Do("wait 1", "tap arrowBtn");
        Assert.Equal("button", PlayerPrefs.GetString("controllerInput"));
        Game.Do("tap dot1");
        Assert.Equal("tilt", PlayerPrefs.GetString("controllerInput"));
        string said = Game.Do("tap fb", "tap mg");
        Assert.Contains("[ads] share", said);
        Assert.Contains("[ads] more games", said);
        // Closing fades out first. After 0.4 seconds the scene is still Settings, with the fade
        // more than half opaque; by 0.6 seconds Menu is open.
        Game.Do("tap closeBtn", "wait 0.4");
        Assert.Equal("Settings", Game.Scene);
        Assert.True(Game.Get<GUITexture>("BgFade").color.a > 0.5f);
        Game.Do("wait 0.2");
        Assert.Equal("Menu", Game.Scene);
    }

    [Theory]
    [InlineData("Menu", "storeBtn")]
    [InlineData("carSelection", "plusBtn")]
    [InlineData("ModeSlection", "plusAdd")]
    public void StoreClosesBackToThePageThatOpenedIt(string page, string storeButton)
    {
        // Each page reaches the store with its own button, and closeBtn returns to that same page,
        // so where the store leads back depends on where it was opened from.
        Game.Open(page);
        Game.Do("wait 2", "tap " + storeButton, "wait 1.5");
        Assert.Equal("Store", Game.Scene);
        Game.Do("tap closeBtn", "wait 1");
        Assert.Equal(page, Game.Scene);
    }

    [Fact]
    public void StoreBuysThroughBillingAndUnpaidChangesNothing()
    {
        Game.Open("Store");
        // With no payments recorded, every buy prints "not paid" (btn6 is the 300000-coin
        // product), and neither money nor NoAds changes.
        string said = Game.Do("wait 1", "tap btn1", "tap btn2", "tap btn6", "tap mg");
        Assert.Contains("not paid: noads", said);
        Assert.Contains("not paid: coins50000", said);
        Assert.Contains("not paid: coins300000", said);
        Assert.Contains("[ads] more games", said);
        Assert.Equal(0, PlayerPrefs.GetInt("money"));
        Assert.False(PlayerPrefs.HasKey("NoAds"));
    }

    [Fact]
    public void MenuAndGarageDecorTurns()
    {
        Game.Open("Menu");
        Game.Do("wait 0.1");
        // Positions and rotations are read once and again a second later, and each one must have
        // changed. Exactly one of the random menu cars is active.
        Transform turning = Game.Get<Transform>("RotateObjectMenu"), car = Game.Get<Transform>("RotateCar"), circling = Game.Get<Transform>("RotateAroundCamera");
        Quaternion turned = turning.rotation, carTurned = car.rotation;
        Vector3 at = circling.position;
        Game.Do("wait 1");
        Assert.NotEqual(turned, turning.rotation);
        Assert.NotEqual(carTurned, car.rotation);
        Assert.NotEqual(at, circling.position);
        Assert.Single(Game.Get<SelectRandomCar>("SelectRandomCar").cars, c => c.activeInHierarchy);
        Game.Open("carSelection");
        Game.Do("wait 0.1");
        turned = Game.Get<Transform>("RotateObject").rotation;
        Game.Do("wait 0.1");
        Assert.NotEqual(turned, Game.Get<Transform>("RotateObject").rotation);
    }

    [Fact]
    public void AdsGoToTheServiceUntilNoAdsIsBought()
    {
        Game.Open("Menu");
        // Before NoAds is bought, the menu page asks the ad service for an ad. Afterwards, coming
        // back to Menu from Settings prints that ads are off.
        Assert.Contains("[ads] MENU_page: no ad shown", Game.Do("wait 2"));
        GoogleIAB.recordPaidForTest("noads");
        Game.Do("tap RemoveadsBtn");
        Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
        Assert.Contains("[ads] MENU_page: ads are off", Game.Do("tap settingsBtn", "wait 1.5", "tap closeBtn", "wait 1"));
    }
}
