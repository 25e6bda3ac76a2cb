/*
 * Drives the play scene, scene 2: the set-up of each level, the countdown and the rewarded video
 * that extends it, the pause menu and steering modes, each level's goal, the end sequence, and the
 * scripts that run apart from any goal. Most tests start through GameTest.Play, which saves Sound
 * and SelectLevel and presses OK on the instruction. They then send trigger commands ("enter",
 * "exit", "hit", "slide", "tap") that name the moving object first and the zone second. Success is
 * read from the static level_handelling.IsComplete, from which objects are active, and from what
 * was printed or saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 13 to 30: the play scene.</summary>
public class PlayTests : GameTest
{
    /// <summary>
    /// Each level shows exactly one of these, with all the others hidden.
    /// </summary>
    static readonly string[] Vehicles = { "RoadRoller", "Excavator", "Truck", "Crane", "HospitalRoom", "Ambulance" };

    /// <summary>
    /// Each row gives the level, its vehicle, the follow camera's distance and the clock text just
    /// after OK; the clock reads just under the level's full length, such as 02 : 29 for level 6's
    /// 150 s.
    /// </summary>
    [Theory]
    [InlineData(1, "RoadRoller", 12, "03 : 29")]
    [InlineData(2, "RoadRoller", 12, "03 : 29")]
    [InlineData(3, "Excavator", 0, "02 : 29")]
    [InlineData(4, "Truck", 0, "02 : 59")]
    [InlineData(5, "Crane", 18, "04 : 59")]
    [InlineData(6, "Truck", 0, "02 : 29")]
    [InlineData(7, "Crane", 18, "10 : 59")]
    [InlineData(8, "HospitalRoom", 0, "01 : 59")]
    [InlineData(9, "Ambulance", 11, "02 : 59")]
    [InlineData(10, "Ambulance", 11, "03 : 29")]
    public void LevelSetUp_ShowsOnlyTheLevelAndItsFrozenVehicleThenOkStartsItsTime(int level, string vehicle, float distance, string time)
    {
        Load(2, "SelectLevel=" + level);
        for (int i = 1; i <= 10; i++) Assert.Equal(i == level, Active("Level" + i));
        foreach (var v in Vehicles) Assert.Equal(v == vehicle, Active(v));
        // Level 3's vehicle is not checked against a start point, and level 8's is not checked for
        // a frozen body. For the rest, the vehicle sits on its level's start point and stays
        // kinematic until OK.
        if (level != 3) Assert.Equal(O("Start" + level).transform.position, O(vehicle).transform.position);
        if (level != 8) Assert.True(Get<Rigidbody>(vehicle).isKinematic);
        Assert.Equal(distance, Get<RCCCarCamera>("MainCamera").distance);
        // Only levels 2, 5 and 7, which count objects, show the object counter.
        Assert.Equal(level == 2 || level == 5 || level == 7, Active("TotalObjHit"));
        Run("wait 0.5");
        // The instruction appears a few characters at a time: half a second in it holds 6 to 8 of
        // them, and the OK button shows only by 9.5 s.
        Assert.InRange(Get<Text>("InstructionText").text.Length, 6, 8);
        Assert.False(Active("OkButton"));
        Run("wait 9");
        Assert.True(Active("OkButton"));
        Run("click InstructionPanel okbtn; wait 0.02");
        Assert.False(Active("InstructionPanel"));
        if (level != 8) Assert.False(Get<Rigidbody>(vehicle).isKinematic);
        Assert.Equal(time, Get<Text>("RCCTime").text);
    }

    [Fact]
    public void Countdown_ShowsMinutesAndSecondsAndPausesAtZero()
    {
        Play(6);
        Run("wait 1");
        // Level 6 has 150 s. At 1.02 s in, 148.98 s are left, which both clocks show as 02 : 28.
        // At 150.12 s the time is up, the game is paused and the driving canvas is off.
        Assert.Equal("02 : 28", Get<Text>("RCCTime").text);
        Assert.Equal("02 : 28", Get<Text>("TouchTime").text);
        Run("wait 149.1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("TimeUp"));
        Assert.False(Canvas("RCCCanvas"));
    }

    [Fact]
    public void RewardedVideo_WatchedAddsTimeAndResumesThenTimeUpPausesAgain()
    {
        Play(6);
        // After level 6 times out, a watched video resumes play and adds ten seconds. One second
        // later under nine remain and read 00 : 08, and 9.1 s more uses them up for a second
        // time-up.
        Run("wait 150.1");
        Assert.Contains("Unity Ads shows rewardedVideo", Run("click AdManager ShowAd"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("TimeUp"));
        Assert.True(Canvas("RCCCanvas"));
        Run("wait 1");
        Assert.Equal("00 : 08", Get<Text>("RCCTime").text);
        Run("wait 9.1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("TimeUp"));
    }

    [Fact]
    public void PauseMenu_PausesWithAnAdResumesRestartsAndGoesToTheMenu()
    {
        Play(1);
        // On level 1, pausing prints an ad, stops time and turns off steering-wheel control;
        // resuming restores both.
        Assert.Contains(" shows ", Run("click LevelHandeller OnPause"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PauseMenu"));
        Assert.False(Get<RCCCarControllerV2>("RoadRoller").steeringWheelControl);
        Run("click LevelHandeller OnResume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PauseMenu"));
        Assert.True(Get<RCCCarControllerV2>("RoadRoller").steeringWheelControl);
        // Restart shows the load panel and reloads scene 2 within half a second; the menu button
        // loads scene 1 at once.
        Run("click LevelHandeller OnRestart");
        Assert.True(Active("LoadPanel"));
        Assert.Contains("scene 2", Run("wait 0.5"));
        Assert.Contains("scene 1", Run("click LevelHandeller OnMenu"));
    }

    [Fact]
    public void SteeringModes_CycleWheelTiltButtons()
    {
        Play(1);
        var car = Get<RCCCarControllerV2>("RoadRoller");
        // The controls cycle wheel, tilt, buttons, wheel, and the one button left visible names
        // the next mode: tilt shows ButtonsBtn, buttons shows SteerWheelBtn, and wheel shows
        // TiltBtn.
        Run("click LevelHandeller changeControl");
        Assert.True(!car.steeringWheelControl && car.useAccelerometerForSteer);
        Assert.True(Active("ButtonsBtn") && !Active("SteerWheelBtn") && !Active("TiltBtn"));
        Run("click LevelHandeller changeControl");
        Assert.True(!car.steeringWheelControl && !car.useAccelerometerForSteer);
        Assert.True(Active("SteerWheelBtn") && !Active("ButtonsBtn"));
        Run("click LevelHandeller changeControl");
        Assert.True(car.steeringWheelControl && !car.useAccelerometerForSteer);
        Assert.True(Active("TiltBtn") && !Active("SteerWheelBtn"));
    }

    [Fact]
    public void Parking_LeavingEarlyResetsTheGaugeAndStayingCompletesTheLevel()
    {
        Play(1);
        // The parking gauge fills over three seconds, so after 1 s it is about a third full.
        Run("enter RoadRoller CheckPoint1; wait 1");
        Assert.InRange(Get<Image>("ParkFill").fillAmount, 0.3f, 0.35f);
        // Leaving the checkpoint must empty the gauge without any exception line in the output.
        Assert.DoesNotContain("exception", Run("exit RoadRoller CheckPoint1"));
        Assert.Equal(0, Get<Image>("ParkFill").fillAmount);
        // Staying again gives 2.9 s, not yet complete, and then 3.0 s, complete.
        Run("enter RoadRoller CheckPoint1; wait 2.9");
        Assert.False(level_handelling.IsComplete);
        Run("wait 0.1");
        Assert.True(level_handelling.IsComplete);
        // On completion the checkpoint hides, the vehicle is held in X and Y, and the end scene
        // starts.
        Assert.False(Active("CheckPoint1"));
        Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY, Get<Rigidbody>("RoadRoller").constraints);
        Assert.True(Active("LevelEndScene"));
    }

    [Fact]
    public void Crushing_EachObjectIsDestroyedWithDustAndSoundAndTheTwelfthCompletes()
    {
        Play(2);
        // Each object the roller enters is destroyed at once, plays dust and the wood-crack sound,
        // and raises the counter; only the twelfth completes the level.
        Run("enter Roller Object1");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Object1");
        Assert.Contains("played=True", Show("Dust"));
        Assert.Contains("played=True", Show("WoodCrackSound"));
        Assert.Equal("1", Get<Text>("Obj_Hit").text);
        for (int i = 2; i <= 11; i++) Run("enter Roller Object" + i);
        Assert.False(level_handelling.IsComplete);
        Run("enter Roller Object12");
        Assert.True(level_handelling.IsComplete);
        Assert.True(Active("LevelEndScene"));
    }

    [Fact]
    public void Excavator_SlidersTurnTheArmsAndTenLoadsComplete()
    {
        Play(3);
        // The horizontal slider turns the excavator body about Y by its value, and the rotations
        // are compared by their text. The vertical slider must keep its value of -80.
        Run("slide ExcavatorHorSlider 30; slide ExcavatorVerSlider -80; wait 0.02");
        Assert.Equal(Quaternion.Euler(0, 30, 0).ToString(), O("ExcavatorBody").transform.rotation.ToString());
        Assert.Equal(-80, Get<Slider>("ExcavatorVerSlider").value);
        for (int i = 1; i <= 10; i++)
        {
            Assert.False(level_handelling.IsComplete);
            // One load: with the bucket in the lever zone, entering the sand pile hides that
            // pile's sand and fills the bucket. Entering the truck bed then shows that load's sand
            // and sets the gauge to i / 10, so the tenth load completes the level.
            Run("enter Bucket LeverZone; wait 0.02; enter Bucket SandPileZone; exit Bucket SandPileZone; exit Bucket LeverZone");
            Assert.False(Active("SandPick" + i));
            Assert.True(Active("BucketSand"));
            Run("enter Bucket TruckBed; wait 0.02; exit Bucket TruckBed");
            Assert.True(Active("TruckSand" + i));
            Assert.Equal(i / 10f, Get<Image>("SandFill").fillAmount);
        }
        Assert.True(level_handelling.IsComplete);
    }

    [Fact]
    public void SandUnloading_TheButtonAtTheTruckPointPlaysTheSandAndCompletes()
    {
        Play(4);
        // At the truck point, level 4 offers the sand button. After the press the sand falls, and
        // the level completes between 1.48 and 1.52 s later.
        Run("enter Truck TruckPoint");
        Assert.True(Active("SandButton"));
        Run("click LevelHandeller sandBtn; wait 1.48");
        Assert.Contains("FallSand=True", Show("SandFall"));
        Assert.False(level_handelling.IsComplete);
        Run("wait 0.04");
        Assert.True(level_handelling.IsComplete);
    }

    [Theory]
    [InlineData(5, 6)]
    [InlineData(7, 13)]
    public void Crane_PicksAndPlacesEachWallAndTheLastCompletes(int level, int walls)
    {
        // Levels 5 and 7 share the crane: the vertical slider sets the jib's X angle and the
        // horizontal slider its Y angle. Level 5 reuses one drop zone, while level 7 has a drop
        // point for each wall.
        Play(level);
        Run("slide CraneVerSlider 20; slide CraneHorSlider 40; wait 0.02");
        Assert.Equal(Quaternion.Euler(20, 40, 0).ToString(), O("CraneJib").transform.rotation.ToString());
        string pick = "PickZone" + level;
        for (int i = 1; i <= walls; i++)
        {
            Assert.False(level_handelling.IsComplete);
            string drop = level == 5 ? "DropZone5" : "DropPoint7_" + i;
            // For each wall, the drop button shows in the pick zone, and a click lifts the wall,
            // hides the pick zone and shows the drop target. Entering the target and clicking
            // again places the wall, brings back the pick zone and counts the wall.
            Run("enter CraneHook " + pick);
            Assert.True(Active("DropWallBtn"));
            // Each zone turns off under the hook, so no exit comes.
            Run("click CraneHook DropWall");
            Assert.True(Active("Wall" + level + "Held" + i) && Active(drop));
            Assert.False(Active("Wall" + level + "Pick" + i) || Active(pick));
            Run("enter CraneHook " + drop + "; click CraneHook DropWall");
            Assert.True(Active("Wall" + level + "Drop" + i) && Active(pick));
            Assert.False(Active("Wall" + level + "Held" + i));
            Assert.Equal(i.ToString(), Get<Text>("Obj_Hit").text);
        }
        Assert.True(level_handelling.IsComplete);
    }

    [Fact]
    public void RoomFurnishing_TwelvePlacementsCompleteTheLevelOnce()
    {
        Play(8);
        for (int i = 1; i <= 12; i++)
        {
            // Tool indexes start at 0, so index i - 1 picks tool i and puts the pointer on its
            // place position. A tap then places thing i, disables that tool and hides the pointer.
            Run("click HospitalRoom SelectedTool " + (i - 1));
            Assert.True(Active("ToolSelected" + i) && Active("PlacePointer"));
            Assert.Equal(O("PlacePos" + i).transform.position, O("PlacePointer").transform.position);
            Run("tap PlaceSpot; wait 0.02");
            Assert.True(Active("Thing" + i));
            Assert.False(Get<Button>("Tool" + i).interactable || Active("PlacePointer"));
        }
        Assert.True(level_handelling.IsComplete);
        // A tool chosen and tapped after all twelve are placed must not give a second "Called"
        // line, and the results scene still loads within about two seconds.
        var shown = Run("click HospitalRoom SelectedTool 0; tap PlaceSpot; wait 2.02");
        Assert.Single(shown.Split('\n'), l => l == "Called");
        Assert.Contains("scene 3", shown);
    }

    [Fact]
    public void Ambulance_PicksThePatientFadesThenReachesTheHospital()
    {
        Play(9);
        // Reaching the patient hides it and the driving canvas, plays the pick animation at its
        // pick position, freezes the ambulance and shows the hospital point. The screen is dark at
        // 4 s, and everything is back by 6 s.
        Run("enter Ambulance Patient9");
        Assert.False(Active("Patient9") || Canvas("RCCCanvas"));
        Assert.True(Active("PatientPickAnim") && Active("HospitalPoint") && Get<Rigidbody>("Ambulance").isKinematic);
        Assert.Equal(O("PickPos9").transform.position, O("PatientPickAnim").transform.position);
        Run("wait 4");
        Assert.True(Active("BlackScreen"));
        Run("wait 2");
        Assert.False(Active("BlackScreen") || Active("PatientPickAnim") || Get<Rigidbody>("Ambulance").isKinematic);
        Assert.True(Canvas("RCCCanvas"));
        // Reaching the hospital completes the level; the results load within two seconds and then
        // show the win panel.
        Run("enter Ambulance HospitalPoint");
        Assert.True(level_handelling.IsComplete);
        Assert.Contains("scene 3", Run("wait 2"));
        Run("wait 0.02");
        Assert.True(Active("LevelComplete") && !Active("LevelFail"));
    }

    [Fact]
    public void LevelEnd_EndCameraAtTheVehicleFadeSavedTimeThenResults()
    {
        Play(1);
        // Completing one second in moves the end scene to the start point, where the unmoved
        // vehicle still stands, and freezes the vehicle; a second later the fade is about half
        // dark.
        Run("wait 1; click LevelHandeller levelComplete");
        Assert.True(Active("LevelEndScene"));
        Assert.Equal(O("Start1").transform.position, O("LevelEndScene").transform.position);
        Assert.True(Get<Rigidbody>("RoadRoller").isKinematic);
        Run("wait 1");
        Assert.True(Active("BlackScreen"));
        Assert.InRange(Get<Image>("BlackScreen").color.a, 0.4f, 0.6f);
        // Level 1 has 210 s, and about two seconds in TotalTime holds 207 or 208. The results load
        // a second later, and level 1 becomes the highest finished.
        Assert.InRange(Pref("TotalTime"), 207, 208);
        Assert.Contains("scene 3", Run("wait 1"));
        Run("wait 0.02");
        Assert.True(Active("LevelComplete") && !Active("LevelFail"));
        Assert.Equal(1, Pref("HighestLevelA1"));
    }

    [Fact]
    public void LevelEnd_CompletedInTheLastSecondsStillReachesTheResults()
    {
        Play(1);
        // Completed with about one second left, the level must reach the results without showing
        // time-up, even though the clock passes zero during the 1.9 s wait.
        Run("wait 209; click LevelHandeller levelComplete; wait 1.9");
        Assert.False(Active("TimeUp"));
        Assert.Contains("scene 3", Run("wait 0.2"));
    }

    [Fact]
    public void TrafficCar_DrivesFasterUpToItsCapWithWheelsTurning()
    {
        // The traffic car gains speed: it covers more in the second second than in the first, its
        // front wheel turns, and 22 s in it moves 6.4 to 6.7 units per second, its top speed.
        Load(2);
        float z0 = O("AutoCar").transform.position.z;
        Run("wait 1");
        float z1 = O("AutoCar").transform.position.z;
        Run("wait 1");
        Assert.True(O("AutoCar").transform.position.z - z1 > z1 - z0);
        Assert.NotEqual(new Quaternion(0, 0, 0, 1), O("FL").transform.rotation);
        Run("wait 20");
        float z2 = O("AutoCar").transform.position.z;
        Run("wait 1");
        Assert.InRange(O("AutoCar").transform.position.z - z2, 6.4f, 6.7f);
    }

    [Fact]
    public void PathWalker_WalksItsPointsInALoop()
    {
        Load(2);
        foreach (var point in new[] { "Path1", "Path2", "Path3", "Path1" })
        {
            // Each point must be reached to within 0.5 units in under 150 frames, and ending on
            // Path1 again shows that the walk loops.
            int frames = 0;
            while ((O("Walker").transform.position - O(point).transform.position).magnitude >= 0.5f && frames++ < 150) Engine.Frame();
            Assert.True(frames < 150, point);
        }
    }

    [Fact]
    public void EndCameraGlide_MovesTowardItsEndPointAndBackAfterFourSeconds()
    {
        Load(2);
        // Activating the end scene by hand starts the camera glide. After 0.2 s the camera is 1
        // unit from the origin on the positive Z side, and from 4.02 s it is back at the origin
        // and stays there.
        O("LevelEndScene").SetActive(true);
        Run("wait 0.2");
        Assert.Equal(1, O("EndCamera").transform.position.magnitude, 3);
        Assert.True(O("EndCamera").transform.position.z > 0);
        Run("wait 3.82");
        Assert.Equal(new Vector3(0, 0, 0), O("EndCamera").transform.position);
        Run("wait 1");
        Assert.Equal(new Vector3(0, 0, 0), O("EndCamera").transform.position);
    }

    [Fact]
    public void AmbulanceLights_BlueRedWhiteEveryFifthOfASecond()
    {
        Play(9);
        // The lights start off, then exactly one is on at each 0.2 s step, in the order blue, red,
        // white, blue.
        Assert.False(Active("BlueLight") || Active("RedLight") || Active("WhiteLight"));
        foreach (var light in new[] { "BlueLight", "RedLight", "WhiteLight", "BlueLight" })
        {
            Run("wait 0.2");
            Assert.Equal(new[] { light }, new[] { "BlueLight", "RedLight", "WhiteLight" }.Where(Active));
        }
    }

    [Fact]
    public void DebrisRemoval_AnObjectHittingTheGroundGoesOneSecondLater()
    {
        Load(2);
        // Debris that touches the ground is gone between 0.98 and 1.02 s later, while the traffic
        // car touching it stays.
        Run("hit Ground AutoCar; hit Ground Debris; wait 0.98");
        Assert.Contains(Engine.Objects, o => o.name == "Debris");
        Run("wait 0.04");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Debris");
        Assert.Contains(Engine.Objects, o => o.name == "AutoCar");
    }
}
