// The game's two scenes, built in code as their scene files would hold them: every object,
// component and inspector field that the scripts use. Art is left out: the clips and materials are
// blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using LPWAsset;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
	/// <summary>
	/// Stores the builders only; Engine.Load runs one after destroying the old scene's roots and
	/// holds back Awake and OnEnable until it returns, so every field set here after AddComponent
	/// is already in place when the scripts wake.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["MainMenu"] = MainMenu;
		Engine.Scenes["Gameplay"] = Gameplay;
	}

	/// <summary>
	/// The constructor appends each object to Engine.Objects, so build order is the order in which
	/// by-name lookups, FindObjectOfType and each frame's Start and Update calls meet objects; a
	/// null parent makes a root, and active false hides the object with all its children.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent?.transform);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Puts the Text on a new child object of its own, so names such as Price, Message and Coins
	/// recur, and a by-name command reaches only the first one built.
	/// </summary>
	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A root object at the origin with a BoxCollider; Program's enter and exit commands need this
	/// enabled collider on an active object before they send OnTriggerEnter or OnTriggerExit to its
	/// components.
	/// </summary>
	static GameObject Trigger(string name)
	{
		GameObject g = Obj(name);
		g.AddComponent<BoxCollider>();
		return g;
	}

	/// <summary>
	/// Each call makes a new root, so MainMenu and Gameplay each own a SoundController, destroyed
	/// with the scene's other roots on the next load.
	/// </summary>
	static SoundController Sound()
	{
		SoundController sound = Obj("SoundController").AddComponent<SoundController>();
		sound.ButtonAudioClip = new AudioClip { name = "Click" };
		sound.CollectibleAudioClip = new AudioClip { name = "Pickup" };
		sound.CoinAudioClip = new AudioClip { name = "Coin" };
		return sound;
	}

	static void MainMenu()
	{
		// Built first, so after loading it is woken and started before any other object of the
		// menu.
		SoundController sound = Sound();
		MainMenuController menu = Obj("MainMenuController").AddComponent<MainMenuController>();
		menu.sound = sound;
		// Only MainMenu starts visible; the other three screens are inactive, so their components
		// get no Awake, OnEnable or Start until a script shows them.
		menu.MainMenu = Obj("MainMenu");
		menu.VehicleSelection = Obj("VehicleSelection", null, false);
		menu.LevelSelection = Obj("LevelSelection", null, false);
		menu.LevelSelection.AddComponent<LevelSelection>();
		menu.SettingsScreen = Obj("Settings", null, false);

		MainMenuGarage garage = Obj("Garage").AddComponent<MainMenuGarage>();
		garage.MainMenu = menu.MainMenu;
		garage.VehicleSelection = menu.VehicleSelection;
		garage.LevelSelection = menu.LevelSelection;
		garage.BlackOut = Obj("BlackOut", null, false);
		garage.TotalCoins = Label("Coins", garage.VehicleSelection);
		garage.VehicleTransform = Obj("DisplayPoint").transform;
		garage.VehicleTransform.position = new Vector3(0, 0, 5);
		// Three vehicle roots, each with a LockController keyed by prefix V and its index and
		// priced at index times 500: Vehicle0 costs 0, Vehicle1 500, Vehicle2 1000.
		garage.Vehicles = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject vehicle = garage.Vehicles[i] = Obj("Vehicle" + i);
			vehicle.AddComponent<VehicleController>();
			LockController vehicleLock = vehicle.AddComponent<LockController>();
			vehicleLock.prefix = "V";
			vehicleLock.id = i;
			vehicleLock.price = i * 500;
			vehicleLock.priceText = Label("Price", vehicle);
			vehicleLock.lockImage = Obj("Lock", vehicle);
		}
		garage.SelectBtn = Obj("Select", garage.VehicleSelection);
		garage.LockIcon = Obj("LockIcon", garage.VehicleSelection);
		garage.NextBtn = Obj("Next", garage.VehicleSelection);
		garage.PrevBtn = Obj("Prev", garage.VehicleSelection, false);
		// Both dialogs start hidden under the vehicle screen, so even once shown they are active
		// only while that screen is active too.
		garage.PurchaseDialog = Obj("PurchaseDialog", garage.VehicleSelection, false);
		GameObject panel = Obj("Panel", garage.PurchaseDialog);
		Label("Title", panel, "Buy");
		Label("Message", panel);
		garage.NotCoinsDialog = Obj("NotEnoughCoins", garage.VehicleSelection, false);
		Label("Message", garage.NotCoinsDialog, "Not enough coins");

		LevelSelectionController levels = Obj("LevelSelectionController").AddComponent<LevelSelectionController>();
		// Each mode gets its own panel of 20 buttons under the hidden level screen, numbered from
		// 0: CareerLevel0 to CareerLevel19.
		levels.CMLevelButtons = LevelButtons("Career", menu.LevelSelection);
		levels.TMLevelButtons = LevelButtons("Time", menu.LevelSelection);
		levels.FMLevelButtons = LevelButtons("Fuel", menu.LevelSelection);
		levels.NMLevelButtons = LevelButtons("Night", menu.LevelSelection);
		GameObject modes = Obj("Modes", menu.LevelSelection);
		modes.AddComponent<ModeSelectionController>();
		UnlockModes unlock = modes.AddComponent<UnlockModes>();
		// Four mode entries with prefix M, priced at index times 10, so Mode0 costs 0 and Mode3
		// costs 30.
		unlock.Modes = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject mode = unlock.Modes[i] = Obj("Mode" + i, modes);
			ModeLockController modeLock = mode.AddComponent<ModeLockController>();
			modeLock.prefix = "M";
			modeLock.id = i;
			modeLock.price = i * 10;
			modeLock.priceText = Label("Price", mode);
			modeLock.lockImage = Obj("Lock", mode);
		}

		// The controller sits on the hidden settings screen itself, so it wakes only when that
		// screen is first shown; its three sub-screens start hidden as well.
		SettingsController settings = menu.SettingsScreen.AddComponent<SettingsController>();
		settings.sound = sound;
		settings.HelpScreen = Obj("HelpScreen", menu.SettingsScreen, false);
		settings.SoundScreen = Obj("SoundScreen", menu.SettingsScreen, false);
		settings.ControlsScreen = Obj("ControlsScreen", menu.SettingsScreen, false);
		settings.SoundOnImage = Obj("SoundOn", menu.SettingsScreen);
		settings.SoundOnImage.AddComponent<Image>();
		settings.SoundOFFImage = Obj("SoundOff", menu.SettingsScreen);
		settings.SoundOFFImage.AddComponent<Image>();
		settings.UI_Image = Obj("UIControls", menu.SettingsScreen).AddComponent<Image>();
		settings.Steering_Image = Obj("SteeringControls", menu.SettingsScreen).AddComponent<Image>();
		settings.Tilt_Image = Obj("TiltControls", menu.SettingsScreen).AddComponent<Image>();
	}

	// Level i's button is bound to LevelSelectionController.LevelDidSelected(i).
	static GameObject[] LevelButtons(string mode, GameObject parent)
	{
		GameObject panel = Obj(mode + "Levels", parent);
		return Enumerable.Range(0, 20).Select(i =>
		{
			GameObject button = Obj(mode + "Level" + i, panel);
			// The Button goes on the same object as LevelSelectionButton, whose
			// GetComponent<Button> looks for it there; the Lock child starts visible.
			button.AddComponent<Button>();
			button.AddComponent<LevelSelectionButton>().LockImage = Obj("Lock", button);
			return button;
		}).ToArray();
	}

	static LevelInfo[] Levels(string mode)
	{
		// Twenty levels per mode, each with an inactive root for its own objects and a Start point
		// 100 units further along x: for i = 2 the root is CareerLevel2, Start sits at (200, 0,
		// 0), the objective says Career level 3 and the prize is 300.
		return Enumerable.Range(0, 20).Select(i =>
		{
			GameObject objects = Obj(mode + "Level" + i, null, false);
			GameObject start = Obj("Start", objects);
			start.transform.position = new Vector3(i * 100, 0, 0);
			return new LevelInfo { StartingPosition = start.transform, LevelObjectiveText = mode + " level " + (i + 1) + ": drive to the finish", NoOfChances = 3, LevelObjects = objects, PrizeMoney = (i + 1) * 100 };
		}).ToArray();
	}

	static void Gameplay()
	{
		GameObject hud = Obj("HUD");
		GameObject controls = Obj("Controls");
		GamePlayController gp = Obj("GamePlayController").AddComponent<GamePlayController>();
		gp.sound = Sound();
		gp.effects = Obj("Effects").AddComponent<EffectsController>();
		gp.gpScreensHandler = Obj("ScreensHandler").AddComponent<GameplayScreensHandler>();
		gp.gpScreensHandler.GCScreen = Obj("LevelComplete", null, false);
		gp.gpScreensHandler.LevelFailedScreen = Obj("LevelFailed", null, false);
		gp.gpScreensHandler.PauseScreen = Obj("Pause", null, false);

		// The car prefabs live under an inactive root, so none of their scripts wake, and enter
		// and exit, which need an active object tagged Player, cannot use them as they stand.
		GameObject prefabs = Obj("Vehicles", null, false);
		gp.Vehicles = Enumerable.Range(0, 3).Select(i =>
		{
			GameObject car = Obj("Car" + i, prefabs);
			car.tag = "Player";
			car.AddComponent<BoxCollider>();
			car.AddComponent<Rigidbody>();
			car.AddComponent<RCC_CarControllerV3>();
			GameObject wheel = Obj("Wheel", car);
			wheel.AddComponent<TyreSpin>().x = 1;
			// Meshes points at the car's own Body and Wheel; Instantiate in the stub redirects
			// such references into the copy's children.
			car.AddComponent<VehicleEffect>().Meshes = new[] { Obj("Body", car), wheel };
			return car;
		}).ToArray();
		gp.Levels = Levels("Career");
		gp.TimeModeLevels = Levels("Time");
		gp.FuelModeLevels = Levels("Fuel");
		gp.NightModeLevels = Levels("Night");

		gp.WaterColour = Obj("Water");
		gp.WaterColour.AddComponent<LowPolyWaterScript>();
		gp.mat1 = new Material { name = "Water1" };
		gp.mat2 = new Material { name = "Water2" };
		gp.mat3 = new Material { name = "Water3" };
		gp.mat4 = new Material { name = "Water4" };
		gp.BlackOut = Obj("BlackOut", null, false);
		gp.GameOverEffect = Obj("GameOverEffect", null, false);
		gp.GameOverEffect.AddComponent<Animator>();
		gp.RccMainCamera = Obj("MainCamera");
		gp.RccMainCamera.AddComponent<RCC_Camera>();
		gp.RccMainCamera.AddComponent<DragMouseOrbitDefault>().enabled = false;
		gp.RccMainCamera.AddComponent<Grayscale>().enabled = false;
		gp.RccMainCamera.AddComponent<Blur>().enabled = false;
		gp.TimesUpScreen = Obj("TimesUp", null, false);
		gp.OutOfFuelScreen = Obj("OutOfFuel", null, false);
		gp.Warning = Obj("Warning", null, false);
		gp.ObjectiveController = Obj("Objective", null, false);
		gp.ObjectiveText = Label("ObjectiveText", gp.ObjectiveController);
		gp.HeadLightsButton = Obj("HeadLightsButton", controls);
		Obj("Icon", gp.HeadLightsButton);
		Obj("HighBeamOn", gp.HeadLightsButton, false);
		gp.GemsCount = Label("GemsCount", hud);
		gp.NoOfChances = Label("Chances", hud);
		gp.PrizeMoneyText = Label("Prize", hud);
		gp.Parking = Obj("Parking", hud);

		ModeSelection modes = Obj("ModeSelection").AddComponent<ModeSelection>();
		modes.timer = Obj("Timer", hud).AddComponent<Timer>();
		modes.timer.TimerText = modes.timer.gameObject.AddComponent<Text>();
		modes.Fuel = Obj("Fuel", hud).AddComponent<FuelConsumption>();
		modes.Fuel.FuelText = modes.Fuel.gameObject.AddComponent<Text>();
		// Only the fuel pickups get colliders; TimePickup0 has none, so enter TimePickup0 reports
		// that the car can't reach it.
		modes.TimerCollectibles = Obj("TimePickups");
		Obj("TimePickup0", modes.TimerCollectibles);
		modes.FuelCollectibles = Obj("FuelPickups");
		for (int i = 0; i < 2; i++)
		{
			GameObject pickup = Obj("FuelPickup" + i, modes.FuelCollectibles);
			pickup.AddComponent<BoxCollider>();
			pickup.AddComponent<FuelController>().fuel = modes.Fuel;
		}
		modes.HeadLightsButton = gp.HeadLightsButton;

		Trigger("Finish").AddComponent<NextCheckPoint>();
		ParkingController parking = Trigger("ParkingSpot").AddComponent<ParkingController>();
		parking.Particles = Obj("Particles", parking.gameObject);
		Trigger("LastCheckPoint").AddComponent<LastCheckPoint>();
		GameCompleteCheck complete = Trigger("GameCompleteGate").AddComponent<GameCompleteCheck>();
		complete.Hurdle = Obj("Hurdle", complete.gameObject);
		complete.GameCompleteScreen = Obj("GameCompleteScreen", null, false);
		complete.Gems = Label("Coins", complete.GameCompleteScreen);
		complete.Fuel = Label("FuelLeft", complete.GameCompleteScreen);
		complete.TimeCount = Label("Time", complete.GameCompleteScreen);
		complete.Canvas = new[] { hud, controls };
		GateCross gate = Trigger("Gate").AddComponent<GateCross>();
		gate.GateAnim = gate.gameObject.AddComponent<Animator>();
		gate.GateAnim.enabled = false;
		gate.Enableflag = true;
		Trigger("MovingPath").AddComponent<MoveablePathController>();
		// Ramp and RampEnd share one script, told apart only by isRampSettings: true on Ramp, left
		// false on RampEnd.
		Trigger("Ramp").AddComponent<VehicleMovementForRamp>().isRampSettings = true;
		Trigger("RampEnd").AddComponent<VehicleMovementForRamp>();
		GemsController gems = Obj("Gems").AddComponent<GemsController>();
		gems.Gems = Enumerable.Range(0, 5).Select(i => Obj("Gem" + i, gems.gameObject)).ToArray();
		Obj("Signboard").AddComponent<HideObject>();
		GamePlayHandler handler = Obj("GamePlayHandler").AddComponent<GamePlayHandler>();
		// Three mode totals are set to 20, the number of levels that Levels builds per mode.
		handler.Total_M1_Levels = handler.Total_M2_Levels = handler.Total_M3_Levels = 20;
	}
}
