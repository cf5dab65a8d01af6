/*
 * Drives the level scenes through text commands sent to Game.Do and checks the results on the
 * gameplay component, on which objects are active, and in the engine log, the sound, PlayerPrefs
 * and scene name. Play builds on Load: Load picks a level, walks its first animals into the train
 * and waits until the train has control, and Play then drives to the station and unloads. Each
 * test begins on the main menu that GameTest opened, under its default ad plan. A test also fails
 * when it ends with an error line in the log.
 */
using System.IO;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>Picks the level and loads the first set of animals; the train has control 3 s later.</summary>
    static void Load(int level, string animals)
    {
        Do("level " + level);
        // Each character is one animal digit, entered in order, so "32" enters Animal3 and then
        // Animal2.
        foreach (char animal in animals) Do("enter train Animal" + animal);
        // 3.1 s clears the 3 s delay by 0.1 s. The control test below shows that 2.9 s after the
        // last entry the train still has no control.
        Do("wait 3.1");
    }

    /// <summary>Plays the level: loads, drives to the station and drops the second set.</summary>
    static void Play(int level, string loads, string drops)
    {
        Load(level, loads);
        // The wait after setting the slider lets the train roll before it enters EndOfGame. Drops
        // use the names Animal1_ plus a digit.
        Do("slider 5", "wait 1", "enter train EndOfGame");
        foreach (char animal in drops) Do("enter train Animal1_" + animal);
    }

    /// <summary>
    /// activeSelf reads only the object's own flag, not whether its parents are active.
    /// </summary>
    static bool Shown(string name) => Game.Find(name).activeSelf;
    static Transform Train => Game.Find("train").transform;

    [Fact]
    public void Level2IsWonThreeSecondsAfterItsSecondDrop()
    {
        Do("press play");
        // Only one of Level 2's two animals is dropped here, so the level is not yet won and the
        // test can time the second drop.
        Play(2, "32", "3");
        var play = Find<gameplay>();
        Do("wait 3.1");
        Assert.False(play.success.enabled);
        Do("enter train Animal1_2");
        var sound = Find<TrainController>().audio;
        Assert.Equal("winSound", sound.clip.name);
        Assert.True(sound.isPlaying);
        // The win sound starts on the drop, but the success window appears only between 2.9 s and
        // 3.1 s after it.
        Do("wait 2.9");
        Assert.False(play.success.enabled);
        Do("wait 0.2");
        Assert.True(play.success.enabled);
        Assert.True(MadLevelProfile.IsCompleted("Level 2"));
    }

    [Fact]
    public void NextLevelLoadsTheNextLevelOrTheLevelSelectAfterTheLast()
    {
        Play(2, "32", "32");
        // The 2.1 s wait covers the delay before the next scene loads. Winning Level 2 reloads the
        // "level" scene with the argument L3.
        Do("wait 3.1", "press nextlevel", "wait 2.1");
        Assert.Equal("level", Engine.sceneName);
        Assert.Equal("L3", MadLevel.arguments);
        // The drop order 6327 differs from the load order 6723, so a win does not need the animals
        // dropped in the order they were loaded.
        Play(10, "6723", "6327");
        Do("wait 3.1", "press nextlevel", "wait 2.1");
        Assert.Equal("MadLevel", Engine.sceneName);
    }

    [Fact]
    public void Level10IsWonOnItsFourthDrop()
    {
        // Three of Level 10's four animals are dropped, and no win follows. The fourth drop below
        // brings the win.
        Play(10, "6723", "632");
        var play = Find<gameplay>();
        Do("wait 3.1");
        Assert.False(play.success.enabled);
        Do("enter train Animal1_7", "wait 3.1");
        Assert.True(play.success.enabled);
    }

    [Fact]
    public void LevelStartShowsOnlyTheFirstAnimalAndAsksForTheLoadingAd()
    {
        // The log is cleared first, so the count below holds only what the level start printed.
        Fresh();
        Do("level 2", "wait 0.1");
        var shown = Engine.objects.Where(o => o.activeSelf).Select(o => o.name).ToArray();
        // Where keeps the order of Engine.objects, so this expects exactly these three active
        // names, in this order.
        Assert.Equal(new[] { "Animal3", "camera3", "joystick3" }, shown.Where(n => n.StartsWith("Animal") || n.StartsWith("camera") || n.StartsWith("joystick")));
        // No canvas is enabled, so the success, fail and pause windows all start hidden.
        Assert.DoesNotContain(Engine.objects, o => o.GetComponent<Canvas>()?.enabled == true);
        // The default plan maps the "laoding" place to rewardedUnity.
        Assert.Equal(1, Count("Unity Ads: show rewardedVideo"));
    }

    [Fact]
    public void EachLoadedAnimalLosesItsControlsAndTheTrainGetsControlAfterTheLast()
    {
        // Once Animal3 is in, the next set (Animal2 with its camera and joystick) is shown, and
        // the loaded animal's controls and walking are turned off.
        Do("level 2", "enter train Animal3");
        Assert.True(Shown("Animal2") && Shown("camera2") && Shown("joystick2"));
        Assert.False(Shown("camera3") || Shown("joystick3"));
        Assert.Equal(Game.Find("moveTo").transform.position, Game.Find("ParkingCollide").transform.position);
        Assert.False(Game.Find("Animal3").GetComponent<walkanimation>().enabled);
        Do("enter train Animal2", "wait 2.9");
        var play = Find<gameplay>();
        Assert.False(play.trainControls);
        Do("wait 0.2");
        Assert.True(play.trainControls);
        Assert.False(Shown("Animal2") || Shown("camera2") || Shown("joystick2"));
    }

    [Fact]
    public void ThreeAnimalsMoveTheSpotToMoveToThenMoveTo1()
    {
        // In Level 5 the animals come as 2, 0, 7. The parking spot moves to moveTo after the first
        // entry and to moveTo1 after the second.
        Do("level 5", "enter train Animal2");
        Assert.True(Shown("Animal0"));
        Assert.Equal(Game.Find("moveTo").transform.position, Game.Find("ParkingCollide").transform.position);
        Do("enter train Animal0");
        Assert.True(Shown("Animal7"));
        Assert.Equal(Game.Find("moveTo1").transform.position, Game.Find("ParkingCollide").transform.position);
    }

    [Fact]
    public void TrainDrivesAtTheSlidersSpeedWithTheEngineSoundTurnsAndHoots()
    {
        Load(1, "0");
        // The log is cleared after loading, so the one trainSound counted below comes from
        // starting to drive.
        Engine.log.Clear();
        Do("slider 3", "wait 0.98");
        // With the slider at 3, the train is expected about 25 units along z after 0.98 s, checked
        // to one decimal place.
        Assert.Equal(25, Train.position.z, 1);
        Assert.Equal(1, Count("Sound trainSound"));
        // D and Left both turn the train, to the right and to the left by the sign of forward.x.
        // The turnRight button turns it back toward the right.
        Do("hold D 0.5");
        Assert.True(Train.forward.x > 0);
        Do("hold Left 1");
        Assert.True(Train.forward.x < 0);
        float left = Train.forward.x;
        Do("press turnRight");
        Assert.True(Train.forward.x > left);
        Do("press hornButton");
        Assert.Equal(1, Count("Sound HornSound"));
    }

    /// <summary>
    /// Each case pairs a slider value with the z the train reaches after 0.98 s. For example, 4.5
    /// gives 50, while 5.5 gives 0, so that value falls outside every moving band.
    /// </summary>
    [Theory]
    [InlineData(1, 15)]
    [InlineData(1.5, 20)]
    [InlineData(4.5, 50)]
    [InlineData(5.5, 0)]
    public void SliderBandsIncludeTheirUpperBound(float value, float speed)
    {
        Load(1, "0");
        Do("slider " + value, "wait 0.98");
        Assert.Equal(speed, Train.position.z, 1);
    }

    [Fact]
    public void TrainStopsOnlyAfterMovingAndTurnsOnlyWhileMoving()
    {
        Load(1, "0");
        // Steering while standing still at slider 0 leaves the train facing forward and at z 0.
        Do("hold D 0.5", "slider 0", "wait 1");
        Assert.Equal(Vector3.forward, Train.forward);
        Assert.Equal(0, Train.position.z);
        // Half a second after the slider drops to 0, the train has still gone past z 15, so it
        // slows instead of stopping at once. After that it holds still, and steering with A no
        // longer turns it.
        Do("slider 1", "wait 1", "slider 0", "wait 0.5");
        float creeping = Train.position.z;
        Do("wait 1");
        float stopped = Train.position.z;
        Do("wait 1", "hold A 0.5");
        Assert.True(creeping > 15);
        Assert.Equal(stopped, Train.position.z);
        Assert.Equal(Vector3.forward, Train.forward);
    }

    [Fact]
    public void ArrivalStopsTheTrainAddsTheScoreAndStartsUnloading()
    {
        Load(1, "0");
        // Entering EndOfGame fixes the train's position. The later slider 5 does not move it.
        Do("slider 2", "enter train EndOfGame");
        float arrived = Train.position.z;
        Do("slider 5", "wait 1");
        Assert.Equal(arrived, Train.position.z);
        // PlayerPrefs were cleared in GameTest's constructor, so 2000 is all the score from this
        // one arrival, also shown in the totalScore text.
        Assert.Equal(2000, PlayerPrefs.GetInt("Totalscore"));
        Assert.Equal("2000", Find<gameplay>().totalScore.text);
        Assert.True(Shown("Animal1_0") && Shown("camera1_0") && Shown("joystick1_0"));
    }

    [Fact]
    public void FuelRunsDownOnTheBarAndFailsAtOne()
    {
        Do("level 1");
        var play = Find<gameplay>();
        // myTimer is set close to running out. After one frame the fuel bar's size is myTimer
        // divided by 200. The next frame fails the level, freezes time and plays failSound once.
        play.myTimer = 1.01f;
        Engine.Frame();
        Assert.Equal(play.myTimer / 200, play.fuel.size);
        Assert.False(play.failed.enabled);
        Engine.Frame();
        Assert.True(play.failed.enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Count("Sound failSound"));
    }

    [Fact]
    public void HittingAnEnemyFailsTheLevelWithTheFailAd()
    {
        Do("level 1");
        // Fresh clears the log after the level start, so the log holds only the fail sound and the
        // fail ad. The default plan maps "fail" to chartboost.
        Fresh();
        Do("hit train Enemy", "wait 0.1");
        Assert.True(Find<gameplay>().failed.enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { "Sound failSound", "Chartboost: show interstitial Default" }, Engine.log);
    }

    [Fact]
    public void EscapePausesAndHidesTheJoysticksWhilePauseOnlyFreezes()
    {
        Do("level 1");
        var play = Find<gameplay>();
        // Control is given directly, so the test can show that the pause button keeps it while
        // Escape takes it away.
        play.trainControls = true;
        Do("press pause");
        Assert.True(play.paused.enabled && play.trainControls && Shown("joystick0"));
        Assert.Equal(0, Time.timeScale);
        // Escape differs from the pause button: it also hides joystick5 and clears trainControls.
        // Resuming after it shows joystick0 again but not joystick5, and restores timeScale to 1.
        Do("press Resume", "key Escape");
        Assert.True(play.paused.enabled);
        Assert.False(Shown("joystick5") || play.trainControls);
        Assert.Equal(0, Time.timeScale);
        Do("press Resume");
        Assert.False(play.paused.enabled);
        Assert.True(Shown("joystick0") && !Shown("joystick5"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestartReloadsTheLevelAndMainmenuOpensTheMenu()
    {
        Do("level 3", "enter train Animal5", "press Restart");
        // Restart reloads with the same L3 argument, and count reads 1 after the reload even
        // though one animal had already entered.
        Assert.Equal(1, Find<gameplay>().count);
        Assert.Equal("L3", MadLevel.arguments);
        Do("press rateus");
        Assert.Equal(1, Count("OpenURL market://details?id=com.lorletor.traintransportfarmanimals"));
        Do("press mainmenu");
        Assert.Equal("mainmenu", Engine.sceneName);
    }

    [Fact]
    public void DoorsOpenWhileTheirZoneHoldsSomethingAndCloseOtherwise()
    {
        Do("level 1", "enter DoorClose train");
        Animator door = Game.Find("door").GetComponent<Animator>(), door1 = Game.Find("door1").GetComponent<Animator>();
        Assert.True(door.GetBool("Close") && !door.GetBool("Open"));
        Do("enter DoorOpen train");
        Assert.True(door.GetBool("Open") && !door.GetBool("Close"));
        Assert.True(door1.GetBool("Close"));
        // Each door follows its own zones: leaving both of the first door's zones closes it, and
        // OpenDoor12 opens door1.
        Do("exit DoorOpen train", "exit DoorClose train", "enter OpenDoor12 train");
        Assert.True(door.GetBool("Close") && !door.GetBool("Open"));
        Assert.True(door1.GetBool("Open") && !door1.GetBool("Close"));
    }

    [Fact]
    public void ArrowFacesTheLevelsTarget()
    {
        Load(3, "54");
        var arrows = Game.Find("trainArrows").transform;
        // The arrow's forward is compared with the normalized position of Level 3's target3.
        Assert.Equal(Game.Find("target3").transform.position.normalized, arrows.forward);
    }

    [Fact]
    public void TruckDrivesTwoSecondsAfterAnAnimalEntersAndCarriesTheLevelsAnimal()
    {
        // The truck turns on between 1.9 s and 2.1 s after the cheetah enters its trigger. After
        // that, moving the trigger carries the cheetah to the same point on the next frame.
        Do("level 1", "enter truckTrigger cheetah", "wait 1.9");
        var truck = Find<VehicleControl>();
        Assert.False(truck.enabled);
        Do("wait 0.2");
        Assert.True(truck.enabled);
        Game.Find("truckTrigger").transform.position = new Vector3(5, 0, 5);
        Engine.Frame();
        Assert.Equal(new Vector3(5, 0, 5), Game.Find("cheetah").transform.position);
    }

    [Fact]
    public void LevelArgumentOutsideL1ToL16MovesNothing()
    {
        Do("level 1");
        // With the argument L17, entering the trigger moves no object to the trigger's x of 5.
        MadLevel.arguments = "L17";
        Game.Find("truckTrigger").transform.position = new Vector3(5, 0, 5);
        Do("enter truckTrigger cheetah");
        Assert.DoesNotContain(Engine.objects, o => o.name != "truckTrigger" && o.transform.position.x == 5);
    }

    [Fact]
    public void AnimalsKeepWalking()
    {
        Do("level 2", "wait 0.1");
        Assert.True(Game.Find("Animal3").GetComponent<Animation>().IsPlaying("Walk"));
    }

    [Fact]
    public void F9SavesAScreenshotUnderTheNextFreeNumber()
    {
        string folder = Directory.GetCurrentDirectory();
        // The working directory is process-wide, so it is pointed at the test's temporary root and
        // restored in finally whether or not the asserts pass.
        Directory.SetCurrentDirectory(root);
        try
        {
            // screenshot1.png already exists, so two F9 presses must write 2 and 3 and leave the
            // existing file unchanged.
            File.WriteAllText("screenshot1.png", "kept");
            Do("level 1", "key F9", "key F9");
            Assert.Equal("kept", File.ReadAllText("screenshot1.png"));
            Assert.True(File.Exists("screenshot2.png") && File.Exists("screenshot3.png"));
        }
        finally { Directory.SetCurrentDirectory(folder); }
    }
}
