/*
 * Plays the game end to end through a Player host that takes text commands (click, touch, key,
 * tilt, wait, set, send, hit, release), then checks saved preferences, drawn GUI items, logged
 * sounds, wheel torques and the loaded level. Preferences, time scale, input and the sound log are
 * static, so the constructor wipes them before each test. The Player is created lazily on the
 * first Play call, which lets a test seed preferences before the first scene loads. Small helpers
 * find drawn items by style name and turn a GUITexture into a touch at its screen centre.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game played as a player plays it, through the host's scenes and frame loop.</summary>
public class PlayTests
{
    /// <summary>
    /// Null until the first Play call; a test can assign a new Player to simulate a fresh start of
    /// the game.
    /// </summary>
    Player player;

    public PlayTests()
    {
        // xUnit creates a new instance for each test, so this constructor runs before every test
        // and clears what an earlier test left in the static stores.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Input.touches = new Touch[0];
        Input.keys.Clear();
        Input.acceleration = Vector3.zero;
        AudioSource.played.Clear();
    }

    void Play(params string[] commands)
    {
        // The host is created on first use, so values a test has already put in PlayerPrefs are in
        // place when the first scene starts.
        player = player ?? new Player();
        foreach (string command in commands)
        {
            player.Run(command);
        }
    }

    /// <summary>Unlocks the stages up to this one, then picks a boat and the stage as a player does.</summary>
    void Stage(int stage = 1, string boat = "speedboat")
    {
        PlayerPrefs.SetInt("UnlockStages", stage);
        // The stage number after the style name picks that stage's button. Setting UnlockStages
        // first makes sure the button is drawn unlocked.
        Play("click " + boat, "click Unlockbuttonstyle " + stage);
    }

    static bool Shown(string name)
    {
        return GUI.drawn.Any(d => d.name == name);
    }

    static string Text(string style)
    {
        // First throws if nothing with that style was drawn, so a missing item fails the test here
        // rather than returning null.
        return GUI.drawn.First(d => d.name == style).text;
    }

    static T Find<T>() where T : Component
    {
        return Player.Find<T>();
    }

    static WheelCollider[] Wheels()
    {
        Car car = Find<Car>();
        // The order is front left, front right, back left, back right; the assertions apply to all
        // four alike.
        return new[] { car.frontLeft, car.frontRight, car.backLeft, car.backRight };
    }

    static string Touch(GUITexture button)
    {
        Rect r = Player.ScreenRect(button);
        // Invariant formatting makes the coordinates read the same under any culture, with a point
        // as the decimal sign.
        return FormattableString.Invariant($"touch {r.x + r.width / 2f} {r.y + r.height / 2f}");
    }

    [Fact]
    public void FirstStartSavesTheDefaultsAndPlaysTheMusic()
    {
        Play();
        // With nothing saved, a first start is expected to write these four keys with these
        // defaults in this order.
        Assert.Equal(new[] { 0, 0, 1, 1 }, new[] { "displayads", "Restart", "sound", "UnlockStages" }.Select(PlayerPrefs.GetInt));
        Assert.True(PlayerPrefs.HasKey("Restart"));
        Assert.True(Find<MainMenu>().audio.isPlaying);
    }

    [Fact]
    public void SavedSoundOffKeepsTheMusicOffAndASavedRestartHidesTheMenuForOneLoad()
    {
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.SetInt("Restart", 1);
        Play();
        Assert.False(Find<MainMenu>().audio.isPlaying);
        // A saved Restart of 1 is expected to hide the menu for this load only and to be reset to
        // 0, so the next Player shows the boat buttons again.
        Assert.Empty(GUI.drawn);
        Assert.Equal(0, PlayerPrefs.GetInt("Restart"));
        player = new Player();
        Assert.True(Shown("speedboat"));
    }

    [Fact]
    public void ABoatButtonSavesTheBoatAndOpensTheStageListWithAClick()
    {
        Play("click catamaranboat");
        Assert.Equal(2, PlayerPrefs.GetInt("boat"));
        Assert.True(Shown("Unlockbuttonstyle"));
        // The menu music starts first, then the button click is logged; the catamaran is saved as
        // boat 2.
        Assert.Equal(new[] { "music", "Buttonclicksound" }, AudioSource.played);
    }

    [Fact]
    public void TheStageListUnlocksTheFirstStagesAndLocksTheRest()
    {
        PlayerPrefs.SetInt("UnlockStages", 2);
        Play("click speedboat");
        Assert.Equal(2, GUI.drawn.Count(d => d.name == "Unlockbuttonstyle"));
        // With two stages unlocked, two of the twelve buttons are unlocked and ten are locked, and
        // all twelve are labelled 1 to 12 in order.
        Assert.Equal(10, GUI.drawn.Count(d => d.name == "lockbuttonstyle"));
        Assert.Equal(Enumerable.Range(1, 12).Select(i => i.ToString()), GUI.drawn.Where(d => d.name == "textstyle").Select(d => d.text));
        AudioSource.played.Clear();
        // A locked stage only plays the click sound, and the level stays at 0.
        Play("click lockbuttonstyle 3");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(new[] { "Buttonclicksound" }, AudioSource.played);
        Play("click backbuttonstyle");
        Assert.True(Shown("speedboat"));
        Play("click speedboat", "click Unlockbuttonstyle 2");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void TheSettingsPanelDisablesTheBoatsTurnsTheMusicOffAndOnAndCloses()
    {
        Play("set MainMenu.showsettings true");
        // While the settings panel is shown, the boat buttons are drawn disabled.
        Assert.True(GUI.drawn.First(d => d.name == "speedboat").disabled);
        AudioSource music = Find<MainMenu>().audio;
        Play("click SoundBtnstyle2");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.False(music.isPlaying);
        Play("click SoundBtnstyle");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(music.isPlaying);
        Play("click menusettings");
        Assert.False(Shown("menusettings"));
        Assert.False(GUI.drawn.First(d => d.name == "speedboat").disabled);
    }

    [Theory]
    [InlineData("speedboat", 1)]
    [InlineData("catamaranboat", 2)]
    [InlineData("luxaryboat", 3)]
    [InlineData("Sailingboat", 4)]
    public void TheChosenBoatIsTheOnlyModelLeftActive(string button, int boat)
    {
        Stage(1, button);
        Car car = Find<Car>();
        GameObject[] models = { car.boat1, car.boat2, car.boat3, car.boat4 };
        // Model i is expected to be active only when i equals the chosen boat's index, so exactly
        // one of the four models stays on.
        Assert.Equal(Enumerable.Range(1, 4).Select(i => i == boat), models.Select(m => m.activeSelf));
    }

    [Fact]
    public void HoldingADriveButtonDrivesAllFourWheelsAndSpaceBrakes()
    {
        Stage();
        Car car = Find<Car>();
        // The height of the shading texture is read before the button is held, to show later that
        // holding shrinks it.
        float shading = Player.ScreenRect(car.dumTextureforward).height;
        Play(Touch(car.forwardbtnTexture));
        // One touch on the forward button is expected to give 2% of maxTorque to every wheel, and
        // backward the same amount with a negative sign.
        Assert.All(Wheels(), w => Assert.Equal(car.maxTorque * 0.02f, w.motorTorque, 3));
        Play(Touch(car.forwardbtnTexture));
        Assert.True(Player.ScreenRect(car.dumTextureforward).height < shading);
        Play(Touch(car.backwardbtnTexture));
        Assert.All(Wheels(), w => Assert.Equal(-car.maxTorque * 0.02f, w.motorTorque, 3));
        Play("release");
        Assert.All(Wheels(), w => Assert.Equal(0f, w.motorTorque));
        // Space wins over the held forward button: torque drops to zero and every wheel gets the
        // full brake torque.
        Play(Touch(car.forwardbtnTexture), "key space");
        Assert.All(Wheels(), w => Assert.Equal(0f, w.motorTorque));
        Assert.All(Wheels(), w => Assert.Equal(car.brakeTorque, w.brakeTorque));
    }

    [Fact]
    public void TurningTheWheelSteersTheFrontWheelsAndTiltSteersInTiltMode()
    {
        Stage();
        Rect wheel = GUI.drawn.First(d => d.name == "wheelTexture").screen;
        float x = wheel.x + wheel.width / 2f, y = wheel.y + wheel.height / 2f;
        string top = FormattableString.Invariant($"touch {x} {y - 100f}"), right = FormattableString.Invariant($"touch {x + 100f} {y}");
        // The touch moves from the top of the wheel to its right, a quarter turn, so the wheel
        // reads 90° and both front wheels steer -6°.
        Play(top, right, right);
        Assert.Equal(90f, Find<roatewheelmobie>().wheelAngle, 1);
        Assert.Equal(-6f, Find<Car>().frontLeft.steerAngle, 1);
        Assert.Equal(-6f, Find<Car>().frontRight.steerAngle, 1);

        Play("release", "click pausebutton", "click tiltstylebutton", "click sensitivtyincreasebutton", "click continuestylebutton", "tilt 0.5");
        // Sensitivity starts at 1 and rises 0.2 per step, so after one step a tilt of 0.5 gives
        // 0.5 × 450 × 1.2 = 270°. The wheel is then no longer drawn.
        Assert.Equal(0.5f * 450f * 1.2f, Find<roatewheelmobie>().wheelAngle, 1);
        Assert.False(Shown("wheelTexture"));
    }

    [Fact]
    public void TheDriveButtonsMoveWithTheInputModeAndTheHand()
    {
        Stage();
        GUITexture forward = Find<Car>().forwardbtnTexture;
        // The expected x positions are in screen pixels: 799 by default, 167 with the right hand,
        // 793 in tilt mode and 44 with the left hand. Each wait 0.02 lets a frame run so that the
        // new layout is applied.
        Assert.Equal(799f, Player.ScreenRect(forward).x, 0);
        Play("click pausebutton", "click handrightstylebutton", "wait 0.02");
        Assert.Equal(167f, Player.ScreenRect(forward).x, 0);
        Play("click tiltstylebutton", "wait 0.02");
        Assert.Equal(793f, Player.ScreenRect(forward).x, 0);
        Play("click handleftstylebutton", "wait 0.02");
        Assert.Equal(44f, Player.ScreenRect(forward).x, 0);
    }

    [Fact]
    public void RunningIntoAConeEndsTheRunOnceAndReloadsTheLevel()
    {
        Stage();
        Car car = Find<Car>();
        game level = Find<game>();
        Play(Touch(car.forwardbtnTexture), "hit cone", "wait 0.1");
        // The crash sound is expected exactly once, although the run goes on for 0.1 s after the
        // hit.
        Assert.Equal(new[] { "crash" }, AudioSource.played.Where(s => s == "crash"));
        Assert.True(Shown("crashed") && Shown("tryagaintexture") && Shown("crashedtexture"));
        // A crash is expected to set displayads to 1 and to stop all drive torque.
        Assert.Equal(1, PlayerPrefs.GetInt("displayads"));
        Assert.All(Wheels(), w => Assert.Equal(0f, w.motorTorque));
        Assert.True(car.gameover && level.camscript.gameover);
        // After 3 seconds the same level is expected to load again as a new game object.
        Play("wait 3");
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotSame(level, Find<game>());
    }

    [Fact]
    public void TheCountdownShowsTimeAndMissionThenRunsOutAndReloads()
    {
        Stage(3);
        // Stage 3 starts with two minutes on the clock and shows 3 in Timestyle2.
        Assert.Equal("02:00", Text("timestyle"));
        Assert.Equal("3", Text("Timestyle2"));
        game level = Find<game>();
        Play("set game.timeLeft 0.05", "wait 0.1");
        Assert.True(Shown("tryagaintexture"));
        // Running out of time shows the try-again texture but none of the crash items.
        Assert.False(Shown("crashedtexture") || Shown("crashed"));
        Play("wait 3");
        Assert.Equal(3, Application.loadedLevel);
        Assert.NotSame(level, Find<game>());
    }

    [Fact]
    public void LosingTheCargoEndsTheRunAndReloads()
    {
        Stage();
        game level = Find<game>();
        // The LostObject message sent to the car is expected to end the run both in the game
        // object and in the car.
        Play("send car LostObject");
        Assert.True(level.gameover && Find<Car>().gameover);
        Play("wait 3.1");
        Assert.NotSame(level, Find<game>());
        Assert.Equal(1, Application.loadedLevel);
    }

    /// <summary>
    /// Clearing stage 1 with one stage unlocked saves 2; with five unlocked already, the saved
    /// value stays 5.
    /// </summary>
    [Theory]
    [InlineData(1, 2)]
    [InlineData(5, 5)]
    public void ParkingClearsTheLevelBrakesAndUnlocksAndLoadsTheNext(int unlocked, int saved)
    {
        PlayerPrefs.SetInt("UnlockStages", unlocked);
        Play("click speedboat", "click Unlockbuttonstyle");
        Play("set game.carParked true", "wait 0.1");
        Assert.True(Shown("clear"));
        // A parked boat is expected to hold a brake torque of 500 on every wheel.
        Assert.All(Wheels(), w => Assert.Equal(500f, w.brakeTorque));
        Play("wait 3");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(saved, PlayerPrefs.GetInt("UnlockStages"));
    }

    [Fact]
    public void ClearingTheLastStageGoesBackHome()
    {
        // Stage 12 is the last one, so clearing it loads the home scene 0 and leaves 12 unlocked.
        Stage(12);
        Play("set game.carParked true", "wait 3.2");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(12, PlayerPrefs.GetInt("UnlockStages"));
    }

    [Fact]
    public void PausingFreezesTheRunUntilContinue()
    {
        Stage();
        game level = Find<game>();
        Transform body = Find<NewBehaviourScript>().transform;
        Play("click pausebutton");
        float left = level.timeLeft, height = body.localPosition.y;
        Play("wait 1");
        // While paused the time scale is 0, so neither the countdown nor the bobbing moves, and
        // the camera's rotate button is hidden.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(left, level.timeLeft);
        Assert.Equal(height, body.localPosition.y);
        Assert.False(Shown("Rightrotation"));
        Play("click continuestylebutton", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(level.timeLeft < left);
        Assert.True(Shown("Rightrotation"));
    }

    /// <summary>
    /// Each button that leaves the run, whether from the pause panel or after a crash, is expected
    /// to load its scene and bring the time scale back to 1.
    /// </summary>
    [Theory]
    [InlineData("click pausebutton", "retrystylebutton", 1)]
    [InlineData("click pausebutton", "homestylebutton", 0)]
    [InlineData("hit cone", "playagainbutton", 1)]
    [InlineData("hit cone", "homebutton", 0)]
    public void LeavingButtonsLoadTheirSceneAtFullSpeed(string first, string button, int scene)
    {
        Stage();
        game level = Find<game>();
        Play(first, "click " + button);
        Assert.Equal(scene, Application.loadedLevel);
        Assert.NotSame(level, Find<game>());
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ThePausePanelSavesTheSoundChoice()
    {
        Stage();
        Play("click pausebutton", "click soundstylebuttonselescted");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Play("click soundstylebuttonunselescted");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
    }

    [Fact]
    public void TheSensitivityCounterStaysWithinZeroToEight()
    {
        Stage();
        game level = Find<game>();
        Play("click pausebutton", "click sensitivtydecreasebutton");
        // Decreasing at 0 stays at 0 with a control of 1. Nine increases stop at 8, giving 1 + 8 ×
        // 0.2 = 2.6, and eight textures are drawn as on.
        Assert.Equal(0, level.sensivitycounter);
        Assert.Equal(1f, level.sensitivitycontrol);
        Play(Enumerable.Repeat("click sensitivtyincreasebutton", 9).ToArray());
        Assert.Equal(8, level.sensivitycounter);
        Assert.Equal(2.6f, level.sensitivitycontrol, 3);
        Assert.Equal(8, GUI.drawn.Count(d => d.name == "sensivitytextureon"));
    }

    [Fact]
    public void TheInGameStageListLoadsUnlockedStagesOnly()
    {
        Stage(2);
        game level = Find<game>();
        // The locked button does nothing, so the level stays 2; the second pause2button closes the
        // stage list.
        Play("click pausebutton", "click levelstylebutton", "click lockbuttonstyle");
        Assert.Equal(2, Application.loadedLevel);
        Play("click pause2button 2");
        Assert.False(level.stageselection);
        Play("click levelstylebutton", "click Unlockbuttonstyle");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheGameOverPanelOpensStagesAndShowsMoreGamesAndRankDoesNothing()
    {
        Stage();
        game level = Find<game>();
        Play("hit cone");
        // displayads is set back to 0 first, so the value of 1 shows that the more-games button
        // wrote it.
        PlayerPrefs.SetInt("displayads", 0);
        Play("click moregamesbutton");
        Assert.Equal(1, PlayerPrefs.GetInt("displayads"));
        Assert.Contains("buttonclick", AudioSource.played);
        Play("click rankbutton");
        // The rank button is expected to leave the same game object in place, so no scene was
        // loaded.
        Assert.Same(level, Find<game>());
        Play("click level2stylebutton");
        Assert.True(level.stageselection && Shown("Unlockbuttonstyle"));
    }

    [Fact]
    public void HelpClosesWithItsButtonAndTheSettingsPanelOffersThePauseControls()
    {
        Stage();
        game level = Find<game>();
        Play("set game.showhelp true");
        Assert.True(Shown("helptexture"));
        // While help is shown, the pause button is drawn disabled.
        Assert.True(GUI.drawn.First(d => d.name == "pausebutton").disabled);
        Play("click pause2button");
        Assert.False(Shown("helptexture"));
        // The settings panel opened from inside the game is expected to offer the same tilt, hand,
        // sound and sensitivity controls as the pause panel.
        Play("set game.showsetting true", "click tiltstylebutton", "click handrightstylebutton", "click soundstylebuttonselescted", "click sensitivtyincreasebutton");
        Assert.True(level.usetilt && !level.useleftside);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal(1, level.sensivitycounter);
        Play("click pause2button");
        Assert.False(level.showsetting);
    }

    [Fact]
    public void TheCameraFollowsBehindTheCarTurnsInQuarterStepsAndStopsTheMusicAtGameOver()
    {
        Stage();
        MouseOrbit orbit = Find<MouseOrbit>();
        Vector3 behind = orbit.transform.position - Find<Car>().transform.position;
        // The camera sits 10 units from the boat and 20° up: its height is 10 × sin 20° ≈ 3.42 and
        // its depth is 10 × cos 20° ≈ 9.4.
        Assert.Equal(10f * Mathf.Sin(20f * Mathf.Deg2Rad), behind.y, 2);
        Assert.Equal(9.4f, behind.z, 1);
        Assert.True(orbit.audio.isPlaying);
        // Three clicks are expected to reach 90°, the yaw the camera then shows; a crash stops the
        // camera's music and hides the button.
        Play("click Rightrotation", "click Rightrotation", "click Rightrotation", "wait 0.02");
        Assert.Equal(90f, orbit.currentangle);
        Assert.Equal(90f, orbit.transform.eulerAngles.y, 1);
        Play("hit cone");
        Assert.False(orbit.audio.isPlaying);
        Assert.False(Shown("Rightrotation"));
    }

    /// <summary>
    /// The level's name sets the camera's starting yaw: 270° for stage 3 and 0° for stage 2.
    /// </summary>
    [Theory]
    [InlineData(3, 270f)]
    [InlineData(2, 0f)]
    public void TheLevelsNameSetsTheCamerasStartingYaw(int stage, float yaw)
    {
        Stage(stage);
        Assert.Equal(yaw, Find<MouseOrbit>().transform.eulerAngles.y, 1);
    }

    [Fact]
    public void TheBoatBobsWhileFloatingAndHoldsStillWhenNot()
    {
        Stage();
        Transform body = Find<NewBehaviourScript>().transform;
        float before = body.localPosition.y;
        Play("wait 0.2");
        Assert.NotEqual(before, body.localPosition.y);
        // While floating, the body moves but stays between 0.45 and 0.55 in local height.
        Assert.InRange(body.localPosition.y, 0.45f, 0.55f);
        Play("set NewBehaviourScript.allowfloating false");
        before = body.localPosition.y;
        Play("wait 0.2");
        Assert.Equal(before, body.localPosition.y);
    }

    /// <summary>
    /// 75.4 s gives 1 minute and 15 seconds with the fraction dropped, shown as 01:15; 605 s gives
    /// 10:05.
    /// </summary>
    [Theory]
    [InlineData("75.4", "01:15")]
    [InlineData("605", "10:05")]
    public void TheTimeShowsAsMinutesAndSecondsPaddedToTwoDigits(string seconds, string shown)
    {
        Stage();
        Play("set game.timeLeft " + seconds);
        Assert.Equal(shown, Text("timestyle"));
    }

    [Fact]
    public void OnlyTheFirstObstacleHitIsReported()
    {
        Stage();
        // Water is not an obstacle. Of the wall and the pipe, only the first hit plays the crash
        // sound.
        Play("hit water");
        Assert.False(Find<Car>().crashed);
        Play("hit wall", "hit pipe");
        Assert.Single(AudioSource.played, "crash");
    }

    [Fact]
    public void SoundOffSilencesTheClicksTheCrashAndTheCameraMusic()
    {
        PlayerPrefs.SetInt("sound", 0);
        Stage();
        Play("hit cone");
        // With sound off, nothing at all is logged, neither clicks nor the crash, and the camera's
        // music does not play.
        Assert.Empty(AudioSource.played);
        Assert.False(Find<MouseOrbit>().audio.isPlaying);
    }
}
