/*
 * Checks the race scene: the countdown, the modes, driving input, the HUD, the booster, the
 * cameras, the tutorial, pause, overtakes, crashes, the chase car, the clock and the road items.
 * Most tests start with Game.Race, which opens Ingame with TutorialMode 1 and button control and
 * then waits out the 3.5-second countdown. The hold, tilt and hit commands stand in for touches,
 * device tilt and collisions. Results are read from the singletons PlayArea.mee, PlayerCar.mee and
 * HudText.mee, from the HUD text and from prefs.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Only the part of the speed label before the first space is parsed; a label starting "80 "
    /// gives 80.
    /// </summary>
    static int Speed() { return int.Parse(Game.Text("speedGui").Split(' ')[0]); }

    /// <summary>
    /// activeInHierarchy is also false when a parent object is inactive, not only when the object
    /// itself is switched off.
    /// </summary>
    static bool Active(string name) { return Program.Find(name).activeInHierarchy; }

    [Fact]
    public void OneOnOneRaceCountsDownWithTheClockAndTheChaseCar()
    {
        Game.Open("Ingame", "onOnOne");
        // TutorialMode 1 skips the tutorial. At 1.5 seconds the countdown shows Count_2 and the
        // race has not started; by 3.5 seconds it has.
        PlayerPrefs.SetInt("TutorialMode", 1);
        Game.Do("wait 1.5");
        PlayArea area = PlayArea.mee;
        Assert.Equal("Count_2", area.countingTexture.texture.name);
        Assert.False(area.GameIsStarted);
        Game.Do("wait 2");
        Assert.True(area.GameIsStarted);
        Assert.False(area.countingTexture.enabled);
        // Once the race starts, exactly one road area is active. One-on-one mode adds the chase
        // car and a running timer bar.
        Assert.Single(area.allAreas, a => a.activeInHierarchy);
        Assert.True(Active("ChaseCar"));
        Assert.True(Timer.mee.timerBar.enabled);
        Assert.True(Timer.isStarted);
    }

    [Fact]
    public void EndlessRaceHasNoClockNorChaseCar()
    {
        Game.Race("endlessTwoWay");
        Assert.False(Active("ChaseCar"));
        Assert.False(Timer.mee.timerBar.enabled);
        Game.Do("wait 2");
        // In endless mode the clock still reads 02:00 two seconds into the race, so it does not
        // count down.
        Assert.Equal("02:00", Game.Text("timerGui"));
    }

    [Fact]
    public void AccelerateAndBrakeShowOnTheHud()
    {
        Game.Race("endlessOneWay");
        // Five seconds of acceleration takes the speed label past 60. The score label always shows
        // HudText.score as text.
        Game.Do("hold accelerationBtn 5");
        int fast = Speed();
        Assert.True(fast > 60);
        Assert.EndsWith(" km", Game.Text("distanceGui"));
        Assert.True(HudText.mee.score > 0);
        Assert.Equal(HudText.mee.score.ToString(), Game.Text("scoreGui"));
        // 0.3 seconds of braking takes more than 50 off that speed.
        Game.Do("hold brake 0.3");
        Assert.True(Speed() < fast - 50);
    }

    [Fact]
    public void EachKilometreIsSavedOnce()
    {
        Game.Race("endlessOneWay");
        // Forty seconds at full throttle covers at least 2 km. The saved kiloMeter pref equals the
        // HUD count, so each finished kilometre gets written.
        Game.Do("hold accelerationBtn 40");
        Assert.True(HudText.mee.kiloMeter >= 2);
        Assert.Equal(HudText.mee.kiloMeter, PlayerPrefs.GetInt("kiloMeter"));
    }

    [Fact]
    public void ArrowButtonsAndTiltSteer()
    {
        Game.Race("endlessOneWay");
        Transform car = PlayerCar.mee.transform;
        // Steering right gives a positive x, and a longer hold to the left brings the car back
        // past that point. After switching the pref to tilt, a tilt of 0.5 steers right.
        Game.Do("hold rightGui 0.5");
        float x = car.position.x;
        Assert.True(x > 0);
        Game.Do("hold leftGui 1");
        Assert.True(car.position.x < x);
        PlayerPrefs.SetString("controllerInput", "tilt");
        x = car.position.x;
        Game.Do("tilt 0.5", "wait 0.5");
        Assert.True(car.position.x > x);
    }

    [Fact]
    public void BoosterFillsWhileAcceleratingThenBoosts()
    {
        Game.Race("endlessOneWay");
        // The booster is tapped at the screen point 747, 292 rather than by name. While the
        // booster is empty the tap prints nothing; after 80 seconds of acceleration it boosts.
        Assert.DoesNotContain("Booster Used", Game.Do("tap 747 292"));
        Game.Do("hold accelerationBtn 80");
        Assert.Contains("Booster Used", Game.Do("tap 747 292"));
        Assert.True(PlayerCar.mee.Boostereffect.activeInHierarchy);
        // Boosting raises maxDisplaySpeed from 190 to 220 and shows the effect. After one more tap
        // and 10 seconds, both are back to normal.
        Assert.Equal(220f, PlayerCar.mee.maxDisplaySpeed);
        Game.Do("tap 747 292", "wait 10");
        Assert.False(PlayerCar.mee.Boostereffect.activeInHierarchy);
        Assert.Equal(190f, PlayerCar.mee.maxDisplaySpeed);
    }

    [Fact]
    public void CameraViewsChangeTheFollowingCameraAndTheWheelsTurn()
    {
        Game.Race("endlessOneWay");
        SmoothFollow1 follow = Camera.main.gameObject.GetComponent<SmoothFollow1>();
        // camView cycles through four views. The first sets the follow distance to 5, the second
        // targets the driver view, and the fourth returns to the car at distance 6.
        Game.Do("tap camView");
        Assert.Equal(5f, follow.distance);
        Game.Do("tap camView");
        Assert.Equal(PlayerCar.mee.driverview, follow.target);
        Game.Do("tap camView", "tap camView");
        Assert.Equal(PlayerCar.mee.transform, follow.target);
        Assert.Equal(6f, follow.distance);
        Game.Do("hold rightGui 0.5");
        // In the car view the camera keeps the car's x and sits at z = -6, checked to three
        // decimals.
        Assert.Equal(PlayerCar.mee.transform.position.x, follow.transform.position.x, 3);
        Assert.Equal(-6f, follow.transform.position.z, 3);
        Quaternion wheel = Program.Find("WheelFront").transform.rotation;
        Game.Do("wait 0.1");
        Assert.NotEqual(wheel, Program.Find("WheelFront").transform.rotation);
    }

    [Fact]
    public void TutorialRunsInOrderOnTheFirstRace()
    {
        // No TutorialMode pref is set here, so the tutorial runs and tCount moves on only for the
        // expected input. Pause and accelerate at step 0 leave it at 0, and that pause tap does
        // not pause.
        Game.Open("Ingame", "endlessOneWay");
        Game.Do("wait 3.5");
        PlayerCar car = PlayerCar.mee;
        Assert.True(car.tutorialText[0].enabled);
        Game.Do("tap pauseBtn", "tap accelerationBtn");
        Assert.False(GamePause.gamePause);
        Assert.Equal(0, car.tCount);
        // Three camView taps finish step 0. Pause is step 1, and this time it really pauses.
        // Resume, brake and accelerate bring tCount to 4, and the last brake completes the
        // tutorial, saves TutorialMode 1 and hides its background.
        Game.Do("tap camView", "tap camView", "tap camView");
        Assert.Equal(1, car.tCount);
        Assert.True(car.tutorialText[1].enabled);
        Game.Do("tap pauseBtn");
        Assert.True(GamePause.gamePause);
        Assert.Equal(2, car.tCount);
        Game.Do("tap resumeBtn");
        Assert.False(GamePause.gamePause);
        Game.Do("tap brake", "tap accelerationBtn");
        Assert.Equal(4, car.tCount);
        Game.Do("tap brake");
        Assert.True(PlayerCar.IsTutorialComplete);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialMode"));
        Assert.False(car.tutorialBg.gameObject.activeInHierarchy);
    }

    [Fact]
    public void PauseStopsTheRaceAndResumes()
    {
        Game.Race("onOnOne");
        Game.Do("tap pauseBtn");
        Assert.True(GamePause.gamePause);
        // Pausing sets timeScale to 0, so the clock label stays the same over a two-second wait.
        // Escape toggles pause on and off.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("pausePage"));
        string clock = Game.Text("timerGui");
        Game.Do("wait 2");
        Assert.Equal(clock, Game.Text("timerGui"));
        Game.Do("tap resumeBtn");
        Assert.False(GamePause.gamePause);
        Assert.Equal(1, Time.timeScale);
        Game.Do("key Escape");
        Assert.True(GamePause.gamePause);
        Game.Do("key Escape");
        Assert.False(Active("pausePage"));
    }

    [Fact]
    public void PausePageSwitchesTheControlAndOffersMoreGames()
    {
        Game.Race("endlessOneWay");
        // Choosing tilt on the pause page hides the left arrow; choosing arrows again shows the
        // right one.
        Game.Do("tap pauseBtn", "tap tiltBtn");
        Assert.Equal("tilt", PlayerPrefs.GetString("controllerInput"));
        Assert.False(PlayerCar.mee.leftGui.enabled);
        Game.Do("tap arrowBtn");
        Assert.Equal("button", PlayerPrefs.GetString("controllerInput"));
        Assert.True(PlayerCar.mee.rightGui.enabled);
        Assert.Contains("[ads] more games", Game.Do("tap MgBtn"));
    }

    [Theory]
    [InlineData("restartBtn", "Ingame")]
    [InlineData("homeBtn", "Menu")]
    public void PausePageRestartsOrGoesHome(string button, string level)
    {
        Game.Race("endlessOneWay");
        // Both buttons pass through Loading, with the target scene in Loading.levelName, and
        // restore timeScale from the paused 0 to 1.
        Game.Do("tap pauseBtn", "tap " + button);
        Assert.Equal("Loading", Game.Scene);
        Assert.Equal(level, Loading.levelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FastOvertakeOfATrafficCarCounts()
    {
        Game.Race("endlessOneWay");
        // After 11 seconds of acceleration an overtake counts: the label and the overTakes pref
        // become 1 and a popup clone appears.
        Game.Do("hold accelerationBtn 11", "hit PlayerCar OverTakeTrigger2");
        Assert.Equal("1", Game.Text("OverTextGui"));
        Assert.Equal(1, PlayerPrefs.GetInt("overTakes"));
        Assert.True(Program.Find("OTPopUp(Clone)"));
    }

    [Fact]
    public void SlowOvertakeOrNoTrafficOutDoesNotCount()
    {
        Game.Race("endlessOneWay");
        // A hit before speeding up does not count, and neither does one after the traffic cars
        // AICar2 to AICar5 are turned off.
        Game.Do("hit PlayerCar OverTakeTrigger3", "hold accelerationBtn 11");
        Assert.Equal(0, HudText.mee.overTakes);
        foreach (string traffic in new[] { "AICar2", "AICar3", "AICar4", "AICar5" }) Program.Find(traffic).SetActive(false);
        Game.Do("hit PlayerCar OverTakeTrigger3");
        Assert.Equal(0, HudText.mee.overTakes);
    }

    [Theory]
    [InlineData("retry", "Loading")]
    [InlineData("homeBtn", "Menu")]
    [InlineData("upgradeBtn", "carSelection")]
    public void HittingATrafficCarEndsTheRunOnTheResultsPage(string button, string page)
    {
        Game.Race("endlessOneWay");
        // The crash ends the run with a delay: the scene is still Ingame 0.5 seconds after the hit
        // and Gameover by 2 seconds. Gameover prints an ad request and shows the distance as
        // kiloMeter.meter + "kms", so 0 km and 345 m give "0.345kms".
        Game.Do("hold accelerationBtn 4", "hit PlayerCar AICar3", "wait 0.5");
        Assert.Equal("Ingame", Game.Scene);
        string said = Game.Do("wait 1.5");
        Assert.Equal("Gameover", Game.Scene);
        Assert.Contains("[ads] LEVELCOMPLETE_page", said);
        HudText hud = HudText.mee;
        Assert.Equal(hud.kiloMeter + "." + hud.meter + "kms", Game.Text("distTxt"));
        Assert.Equal(hud.score.ToString(), Game.Text("scoreTxt"));
        Assert.Equal("0", Game.Text("overTakesTxt"));
        Game.Do("tap " + button);
        Assert.Equal(page, Game.Scene);
    }

    [Fact]
    public void ChaseCarClosesInOnASlowPlayerDropsBackFromAFastOneAndItsHitEndsTheRun()
    {
        // With no throttle the chase car's z grows. After 10 seconds of acceleration it falls back
        // over the next second, and its hit on the player ends the run.
        Game.Race("onOnOne");
        Transform chase = Program.Find("ChaseCar").transform;
        float z = chase.position.z;
        Game.Do("wait 1");
        Assert.True(chase.position.z > z);
        Game.Do("hold accelerationBtn 10");
        z = chase.position.z;
        Game.Do("hold accelerationBtn 1");
        Assert.True(chase.position.z < z);
        Game.Do("hit ChaseCar PlayerCar", "wait 1.5");
        Assert.Equal("Gameover", Game.Scene);
    }

    [Fact]
    public void OneOnOneClockEndsTheRaceAtZero()
    {
        Game.Race("onOnOne");
        // After 110 seconds the clock shows a single-digit number of seconds, and within ten more
        // the race turns to Gameover with Timer.isStarted cleared.
        Game.Do("wait 110");
        Assert.StartsWith("00:0", Game.Text("timerGui"));
        Assert.Equal("Ingame", Game.Scene);
        Game.Do("wait 10");
        Assert.Equal("Gameover", Game.Scene);
        Assert.False(Timer.isStarted);
    }

    [Fact]
    public void OneRoadItemShowsAndANewOneWhenTheRoadComesRound()
    {
        Game.Race("endlessOneWay");
        // Each hit on targetBack sets up the road item again. Over 30 hits only one item is ever
        // active, and at least once it is not the first one.
        GameObject[] items = Game.Get<ObstaclesSpawn>("ObstaclesSpawn").allItems;
        GameObject first = System.Array.Find(items, i => i.activeInHierarchy);
        bool changed = false;
        for (int i = 0; i < 30; i++)
        {
            Game.Do("hit ObstaclesSpawn targetBack");
            Assert.Single(items, item => item.activeInHierarchy);
            changed |= !first.activeInHierarchy;
        }
        Assert.True(changed);
    }
}
