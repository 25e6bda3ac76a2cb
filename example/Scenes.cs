// The example host's part of the engine: the four scenes of the game, made in code with the
// names, tags, components and field wiring of the engine's scene files.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load while its loading flag is set, so SetActive calls made here
/// awaken nothing. Once the builder returns, Load sends Awake to the scripts on every active object
/// in the scene's list.
/// </summary>
public static class Scenes
{
    /// <summary>The scene builders by build index: splash, menu, play, results.</summary>
    public static readonly Action[] All = { Splash, Menu, Play, Results };

    /// <summary>
    /// Makes one object. It is parented only when a parent is given and tagged only when a tag is
    /// given, and its active state is set last. With the defaults it is an untagged, active root.
    /// </summary>
    static GameObject O(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        if (tag != null) o.tag = tag;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Numbers start at 1, not 0: Row("Level", 15, p) makes Level1 through Level15, all with the
    /// same parent, tag and active state. A count of 0 gives an empty array.
    /// </summary>
    static GameObject[] Row(string prefix, int count, GameObject parent = null, string tag = null, bool active = true) =>
        Enumerable.Range(1, count).Select(i => O(prefix + i, parent, tag, active)).ToArray();

    /// <summary>A row of objects each at its own position.</summary>
    static GameObject[] Spots(string prefix, int count, GameObject parent = null)
    {
        // Object i, counting from 0, goes to x = 10(i+1) and y = 0, with z = 5 only when i is odd.
        // So Path1, Path2 and Path3 sit at (10,0,0), (20,0,5) and (30,0,0).
        var row = Row(prefix, count, parent);
        for (int i = 0; i < count; i++) row[i].transform.position = new Vector3(10 * (i + 1), 0, 5 * (i % 2));
        return row;
    }

    /// <summary>
    /// Adds one T to each object in row order and returns the new components, so result[i] sits on
    /// row[i]. ToArray forces the adds to happen now rather than on some later enumeration of the
    /// Select.
    /// </summary>
    static T[] AddEach<T>(GameObject[] row) where T : Component, new() => row.Select(o => o.AddComponent<T>()).ToArray();

    /// <summary>
    /// A tagged object with a Collider. When the host's enter or exit command names it as the other
    /// object, Engine passes this Collider to the trigger handlers.
    /// </summary>
    static GameObject Zone(string name, GameObject parent, string tag)
    {
        var o = O(name, parent, tag);
        o.AddComponent<Collider>();
        return o;
    }

    /// <summary>
    /// Scene 0 is a single object carrying SplashScript.
    /// </summary>
    static void Splash() => O("Splash").AddComponent<SplashScript>();

    /// <summary>
    /// Scene 1 is the main menu, the level grid, and the vehicle and colour rooms. Several scripts
    /// receive the same object, so their fields point at one shared instance.
    /// </summary>
    static void Menu()
    {
        O("bg_music").AddComponent<AudioSource>();
        O("click").AddComponent<AudioSource>();
        var ui = O("MainUI").AddComponent<mainUI>();
        var canvas = O("Canvas");
        canvas.AddComponent<Canvas>();
        ui.mainMenu = O("MainMenu", canvas);
        var levelSel = O("LevelSelection", canvas);
        ui.levelSelection = levelSel;
        ui.loading = O("Loading", canvas);
        // QuitPanel is the only panel under the menu canvas that starts inactive.
        ui.quitPannel = O("QuitPanel", canvas, active: false);
        ui.soundOn = O("SoundOn", canvas);
        ui.soundOff = O("SoundOff", canvas);

        var vehSelObj = O("VehicleSelection");
        vehSelObj.AddComponent<Canvas>();
        var vehRoom = O("VehRoom", vehSelObj);
        var levels = levelSel.AddComponent<level_selection>();
        levels.loading = ui.loading;
        levels.level_sel = levelSel;
        levels.vehicle_sel = vehRoom;
        // This row and the Lock row both hold 15 entries numbered alike, so button[i] is
        // Level(i+1) and lock_lev[i] is Lock(i+1). For example, index 0 is Level1 and Lock1.
        levels.button = Row("Level", 15, levelSel);
        AddEach<Button>(levels.button);
        levels.lock_lev = Row("Lock", 15, levelSel);

        var veh = vehSelObj.AddComponent<vehicle_selection>();
        var colorScript = O("ColorRoomScript");
        var color = colorScript.AddComponent<Color_Selection>();
        // The colour script starts disabled, so Engine.Frame neither Starts nor Updates it until
        // something enables it. Awake still runs at load, because Awaken checks only that the
        // object is active and not destroyed, not the script's enabled flag.
        color.enabled = false;
        // The single VehRoom object serves as veh_Sel and veh_Room on the vehicle script and as
        // veh_Room on the colour script.
        veh.veh_Sel = veh.veh_Room = color.veh_Room = vehRoom;
        veh.lev_Sel = levelSel;
        veh.left = O("Left", vehRoom);
        veh.right = O("Right", vehRoom);
        veh.left.AddComponent<Button>();
        veh.right.AddComponent<Button>();
        veh.paintButton = O("PaintButton", vehRoom);
        veh.videoPannel = O("VideoPanel", vehRoom);
        veh.Color_Room = color.Color_Room = O("ColorRoom", vehSelObj);
        color.Color_Button_Shown = Row("ColorButton", 5, veh.Color_Room);
        // Coin_text, and coin_value under CoinNeed, each get a Text here but are assigned to no
        // field.
        O("Coin_text", vehSelObj).AddComponent<Text>();
        veh.coin_need = color.coin_need = O("CoinNeed", vehSelObj);
        O("coin_value", veh.coin_need).AddComponent<Text>();
        veh.Unlock = color.Unlock = O("Unlock", vehSelObj);
        veh.car_lock = color.car_lock = O("CarLock", vehSelObj);
        veh.coin_bar = color.coin_bar = O("CoinBar", vehSelObj);
        // VehicleLoading starts inactive, unlike the menu's Loading panel.
        veh.loading = color.loading = O("VehicleLoading", vehSelObj, active: false);
        veh.Vehicle_RoomCanvas = color.Vehicle_RoomCanvas = vehSelObj;
        veh.colorRoomScript = colorScript;
        veh.Vehicle_RoomBG = color.vehicle_RoomBG = O("VehicleBG");
        veh.color_RoomBG = color.color_RoomBG = O("ColorBG");
        // Vehicle1 through Vehicle5 are inactive roots, outside both canvases.
        veh.vehicle = Row("Vehicle", 5, active: false);
        // Makes 25 inactive objects grouped by car: Car1Color1 to Car1Color5, then Car2Color1, and
        // so on. Colour c of car v therefore sits at index 5(v-1)+(c-1); for example, Car3Color2
        // is at 11.
        color.Color_Shown_Car = Enumerable.Range(1, 5).SelectMany(v => Row("Car" + v + "Color", 5, active: false)).ToArray();
    }

    /// <summary>
    /// Scene 2 holds all ten level roots and all six player objects at once. level_handelling
    /// receives the roots in lh.level and the player objects in lh.PlayerVehicle.
    /// </summary>
    static void Play()
    {
        // Ambient objects, at the top so they run in every level.
        var autoCar = O("AutoCar", tag: "AutoCar");
        autoCar.AddComponent<AutoMove>();
        foreach (var wheel in new[] { "FL", "FR", "RL", "RR" }) O(wheel, autoCar);
        var walker = O("Walker").AddComponent<pathFollower>();
        // Path1 to Path3 are roots placed by Spots, so the walker's waypoints are (10,0,0),
        // (20,0,5) and (30,0,0).
        walker.path = Spots("Path", 3).Select(p => p.transform).ToArray();
        O("Ground").AddComponent<destroyObj>();
        O("Debris", tag: "object");

        O("Bg").AddComponent<AudioSource>();
        O("Click").AddComponent<AudioSource>();
        O("WoodCrackSound").AddComponent<AudioSource>();
        // This object carries both level_handelling and PlayUI, and it is the handler passed below
        // to every script's levelHandeller field.
        var handler = O("LevelHandeller");
        var lh = handler.AddComponent<level_handelling>();
        var ui = handler.AddComponent<PlayUI>();

        var instructions = O("InstructionPanel");
        var panel = instructions.AddComponent<InstructionPanel>();
        panel.instruction_text = O("InstructionText", instructions).AddComponent<Text>();
        panel.ok_btn = O("OkButton", instructions);
        panel.inst_panel = instructions;
        panel.levelHandeller = handler;

        var ads = O("AdManager").AddComponent<AdManager>();
        ads.rewarded = O("Rewarded");
        ads.levelHandeller = handler;

        // A single MainCamera object fills both mainCamera and MainCameraFocus and carries the
        // RCCCarCamera.
        lh.mainCamera = lh.MainCameraFocus = O("MainCamera");
        lh.mainCamera.AddComponent<RCCCarCamera>();
        lh.excavatorCamera = O("ExcavatorCamera");
        lh.minimapCam = O("MinimapCam");
        var rccCam = O("RCCCam");

        var rcc = O("RCCCanvas");
        rcc.AddComponent<Canvas>();
        lh.activateCanvas = ui.RCCCanvas = rcc;
        lh.RCCTime = O("RCCTime", rcc);
        lh.RCCTime.AddComponent<Text>();
        O("ParkFill", rcc).AddComponent<Image>();
        lh.sandbtn = O("SandButton", rcc);
        lh.dropwallbtn = O("DropWallBtn", rcc);
        lh.TotalObjHit = O("TotalObjHit", rcc);
        O("Obj_Hit", lh.TotalObjHit).AddComponent<Text>();
        O("TotalHit", lh.TotalObjHit).AddComponent<Text>();
        // The three control buttons sit by index: SteerWheelBtn at 0, TiltBtn at 1, ButtonsBtn at
        // 2.
        ui.btn = new[] { O("SteerWheelBtn", rcc), O("TiltBtn", rcc), O("ButtonsBtn", rcc) };
        lh.CraneHorSlider = O("CraneHorSlider", rcc);
        lh.CraneVerSlider = O("CraneVerSlider", rcc);

        var sliders = O("SliderCanvas");
        sliders.AddComponent<Canvas>();
        lh.SliderCanvas = ui.sliderCanvas = sliders;
        lh.ExacTime = O("ExcavatorTime", sliders);
        lh.ExacTime.AddComponent<Text>();
        // These sliders and SandFill are kept as locals rather than level_handelling fields. They
        // are handed to the excavator's sliderHandler and SandTrigger further down.
        var excavatorHor = O("ExcavatorHorSlider", sliders).AddComponent<Slider>();
        var excavatorVer = O("ExcavatorVerSlider", sliders).AddComponent<Slider>();
        var sandFill = O("SandFill", sliders).AddComponent<Image>();

        var touch = O("TouchCanvas");
        touch.AddComponent<Canvas>();
        lh.touchCanvas = ui.TouchCanvas = touch;
        lh.EtcTime = O("TouchTime", touch);
        lh.EtcTime.AddComponent<Text>();
        // Tool1 to Tool12 and ToolSelected1 to ToolSelected12 are used only later, as
        // level8Handelling's placeBtn and placeBtnSelected.
        var tools = Row("Tool", 12, touch);
        var toolsSelected = Row("ToolSelected", 12, touch);

        ui.pausemenu = O("PauseMenu", active: false);
        ui.loadPanel = O("LoadPanel");
        lh.TimeUp = O("TimeUp");
        lh.watchVidPanel = O("WatchVideoPanel", lh.TimeUp);
        lh.BlackScreenCanvas = O("BlackScreen");
        // This one Image becomes lh.lerpingImg and is also passed to level8Handelling and
        // PatientPick as LerpingImg.
        lh.lerpingImg = lh.BlackScreenCanvas.AddComponent<Image>();
        lh.sandAnim = O("SandFall").AddComponent<Animator>();
        lh.truckSand = O("TruckSandLoad");
        lh.truckWall = O("TruckWallLoad");
        // Ten roots, Start1 at (10,0,0) through Start10 at (100,0,5), following the Spots pattern.
        lh.vehicle_pos = Spots("Start", 10);
        lh.LevelEndScene = O("LevelEndScene");
        var endCamera = O("EndCamera", lh.LevelEndScene).AddComponent<PlayerCameraAnim>();
        endCamera.EndPointRef = O("EndPoint").transform;
        // EndPoint is a root, not a child of LevelEndScene.
        endCamera.EndPointRef.position = new Vector3(0, 5, 20);

        // The levels, each root holding what its level touches.
        lh.level = Row("Level", 10);
        // L[0] is Level1, so level n's objects go under L[n-1]; for example, the wall-lifting
        // level 5 uses L[4].
        var L = lh.level;
        Zone("CheckPoint1", L[0], "CheckPoint");
        // Each Object gets its Collider directly instead of through Zone, so any one of the twelve
        // can be the other side of an enter or exit.
        foreach (var o in Row("Object", 12, L[1], "Object")) o.AddComponent<Collider>();
        Zone("LeverZone", L[2], "LiverPulled");
        Zone("SandPileZone", L[2], "SandPick");
        // Ten SandPick objects and ten TruckSand objects, later given to the bucket as SandPick
        // and truckSand.
        var sandPick = Row("SandPick", 10, L[2]);
        Zone("TruckBed", L[2], "SandDrop");
        var truckSandLoads = Row("TruckSand", 10, L[2]);
        Zone("TruckPoint", L[3], "TruckPoint");
        var wall5Pick = Row("Wall5Pick", 6, L[4]);
        var wall5Drop = Row("Wall5Drop", 6, L[4]);
        var pickZone5 = Zone("PickZone5", L[4], "WallPick");
        var dropZone5 = Zone("DropZone5", L[4], "Walldrop");
        Zone("CheckPoint6", L[5], "CheckPoint");
        var wall7Pick = Row("Wall7Pick", 13, L[6]);
        var wall7Drop = Row("Wall7Drop", 13, L[6]);
        // The underscore keeps the names apart from the level number, giving DropPoint7_1 to
        // DropPoint7_13. Each drop point is tagged Walldrop and given a Collider.
        var dropPoints7 = Row("DropPoint7_", 13, L[6], "Walldrop");
        foreach (var o in dropPoints7) o.AddComponent<Collider>();
        var pickZone7 = Zone("PickZone7", L[6], "WallPick");
        var things = Row("Thing", 12, L[7]);
        var placePos = Spots("PlacePos", 12, L[7]);
        Zone("PlaceSpot", L[7], "PlaceThing");
        var placePointer = O("PlacePointer", L[7]);
        var level8Camera = O("Level8Camera", L[7]);
        level8Camera.AddComponent<Camera>();
        Zone("Patient9", L[8], "PatientPick");
        var pickPos9 = O("PickPos9", L[8]);
        Zone("Patient10", L[9], "PatientPick");
        var pickPos10 = O("PickPos10", L[9]);
        // HospitalPoint is a root under no level, and PatientPick uses it as FinalPoint for both
        // patients.
        var hospitalPoint = Zone("HospitalPoint", null, "HospitalPoint");
        var patientPickAnim = O("PatientPickAnim");
        var patientDrop = O("PatientDrop");

        // The vehicles, in PlayerVehicle order.
        var roller = Vehicle("RoadRoller", handler, lh.sandbtn);
        var rollerTrigger = O("Roller", roller).AddComponent<RollerTriggerCollider>();
        rollerTrigger.breakDust = new[] { O("Dust", roller).AddComponent<ParticleSystem>() };
        rollerTrigger.levelHandeller = handler;

        // The excavator is built by hand, with no RCCCarControllerV2 and no Player script, unlike
        // the two objects built by Vehicle.
        var excavator = O("Excavator", tag: "Player");
        excavator.AddComponent<Rigidbody>();
        var arms = excavator.AddComponent<sliderHandler>();
        arms.excavatorBody = O("ExcavatorBody", excavator);
        arms.excavatorLiver = O("ExcavatorArm", excavator);
        arms.horSlider = excavatorHor;
        arms.verSlider = excavatorVer;
        var bucket = O("Bucket", excavator).AddComponent<SandTrigger>();
        bucket.SandPick = sandPick;
        bucket.truckSand = truckSandLoads;
        bucket.LiverSand = O("BucketSand", bucket.gameObject);
        bucket.SandPickedPercent = sandFill;
        bucket.LiverSlider = excavatorVer;
        bucket.levelHandeller = handler;

        var truck = Vehicle("Truck", handler, lh.sandbtn);

        // The crane gets a controller but no Player script.
        var crane = O("Crane", tag: "Player");
        crane.AddComponent<Rigidbody>();
        crane.AddComponent<RCCCarControllerV2>();
        var craneBody = O("CraneBody", crane);
        var craneJib = O("CraneJib", crane);
        var hook = O("CraneHook", crane);
        var craneTrigger = hook.AddComponent<CraneTrigger>();
        craneTrigger.lev5pickWall = wall5Pick;
        craneTrigger.lev7pickWall = wall7Pick;
        // The held rows match the pick and drop rows in size: 6 walls for level 5 and 13 for level
        // 7.
        craneTrigger.CraneWall5 = Row("Wall5Held", 6, hook);
        craneTrigger.CraneWall7 = Row("Wall7Held", 13, hook);
        craneTrigger.lev5dropWall = wall5Drop;
        craneTrigger.lev7dropWall = wall7Drop;
        craneTrigger.lev7dropWallPoints = dropPoints7;
        // Index 0 is level 5's pick zone and index 1 is level 7's.
        craneTrigger.pickTrigger = new[] { pickZone5, pickZone7 };
        craneTrigger.craneliver = craneJib;
        craneTrigger.cranebody = craneBody;
        craneTrigger.dropWallBtn = lh.dropwallbtn;
        craneTrigger.lev5dropTrigger = dropZone5;
        craneTrigger.levelHandeller = handler;
        // These Sliders are added to the crane slider objects made earlier under RCCCanvas. The
        // excavator's sliders live under SliderCanvas instead.
        craneTrigger.horSlider = lh.CraneHorSlider.AddComponent<Slider>();
        craneTrigger.verSlider = lh.CraneVerSlider.AddComponent<Slider>();

        var room = O("HospitalRoom");
        var placing = room.AddComponent<level8Handelling>();
        placing.placethings = things;
        placing.placeBtnSelected = toolsSelected;
        placing.placePos = placePos;
        // Buttons come back in Tool order, so placeBtn[i] is on Tool(i+1). The other rows line up
        // by the same index: placeBtnSelected[i] is ToolSelected(i+1), placethings[i] is
        // Thing(i+1) and placePos[i] is PlacePos(i+1).
        placing.placeBtn = AddEach<Button>(tools);
        placing.PlacePointer = placePointer;
        placing.lev8Camera = level8Camera;
        placing.BlackScreenCanvas = lh.BlackScreenCanvas;
        placing.levelHandeller = handler;
        placing.LerpingImg = lh.lerpingImg;

        var ambulance = O("Ambulance", tag: "Player");
        ambulance.AddComponent<Rigidbody>();
        ambulance.AddComponent<RCCCarControllerV2>();
        ambulance.AddComponent<AudioSource>();
        var patient = ambulance.AddComponent<PatientPick>();
        // Index 0 is level 9's pick spot and index 1 is level 10's.
        patient.PatientPickPos = new[] { pickPos9, pickPos10 };
        patient.RCCCanvas = rcc;
        patient.MinimapCam = lh.minimapCam;
        patient.RCCCam = rccCam;
        patient.FinalPoint = hospitalPoint;
        patient.BlackScreenCanvas = lh.BlackScreenCanvas;
        patient.patientPickAnim = patientPickAnim;
        patient.patientDrop = patientDrop;
        patient.levelHandeller = handler;
        patient.LerpingImg = lh.lerpingImg;
        var lights = ambulance.AddComponent<ambulanceLights>();
        lights.redLight = O("RedLight", ambulance);
        lights.blueLight = O("BlueLight", ambulance);
        lights.whiteLight = O("WhiteLight", ambulance);
        lights.ambulance = ambulance;

        // By index: 0 roller, 1 excavator, 2 truck, 3 crane, 4 HospitalRoom (which has no
        // Rigidbody), 5 ambulance. That is six entries against ten level roots.
        lh.PlayerVehicle = new[] { roller, excavator, truck, crane, room, ambulance };
    }

    /// <summary>A driven vehicle with the Player script: the road roller and the truck.</summary>
    static GameObject Vehicle(string name, GameObject handler, GameObject sandButton)
    {
        // Tagged Player and given a Rigidbody, a controller and the Player script, which receives
        // the button and the handler.
        var v = O(name, tag: "Player");
        v.AddComponent<Rigidbody>();
        v.AddComponent<RCCCarControllerV2>();
        var player = v.AddComponent<Player>();
        player.sandFallBtn = sandButton;
        player.levelHandeller = handler;
        return v;
    }

    /// <summary>
    /// Scene 3 is the results screen, with level_end holding its complete, fail and load objects.
    /// </summary>
    static void Results()
    {
        O("Bg").AddComponent<AudioSource>();
        O("Click").AddComponent<AudioSource>();
        var end = O("LevelEnd").AddComponent<level_end>();
        end.levelComplete = O("LevelComplete");
        end.levelFail = O("LevelFail");
        end.levelLoad = O("LevelLoad");
    }
}
