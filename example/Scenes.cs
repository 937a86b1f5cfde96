// The host's scene builders: each scene of shared/JOBS.md made from code, with the inspector values the engine's scene files would hold.
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Objects are named after the fields they fill; a field a scene leaves open gets a plain object from Fill.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Game.Load calls this once before its first LoadScene. A builder runs at the end of a frame,
	/// after the old scene's unkept root objects are removed, and Engine.Wake is idle while it
	/// runs, so no Awake fires until the whole scene exists and components can be wired in any
	/// order.
	/// </summary>
	public static void Register()
	{
		SceneManager.builders["Splash"] = () => Ui<Image>("image").gameObject.AddComponent<ScreenFader>().nextLevelName = "Logo";
		SceneManager.builders["Logo"] = () => Ui<Image>("image").gameObject.AddComponent<ScreenFader1>().nextLevelName = Constants.MENU_SCENE;
		SceneManager.builders[Constants.MENU_SCENE] = Menu;
		SceneManager.builders["Levels"] = Levels;
		SceneManager.builders["Level1"] = Level1;
		SceneManager.builders["loading"] = () => Loader(2).levelName = "Level1";
		SceneManager.builders["Level2"] = Level2;
		SceneManager.builders[Constants.LOAD_SCENE] = () => Loader(1).readLevelFromPrefs = true;
		SceneManager.builders["FreeRide"] = FreeRide;
		SceneManager.builders["Garage"] = Garage;
		SceneManager.builders["Paint"] = Paint;
	}

	static LevelLoader Loader(float delay)
	{
		LevelLoader loader = Obj("LevelLoader").AddComponent<LevelLoader>();
		loader.delay = delay;
		return loader;
	}

	/// <summary>
	/// A prefab: a UI text kept out of the scene, for Instantiate.
	/// </summary>
	static GameObject Prefab(string name)
	{
		// The GameObject constructor has already listed the object in SceneManager.objects. Taking
		// it out keeps it away from frames, finds, unloading and Program's change list, so its
		// scripts never wake, while Instantiate's copies are new GameObjects and join the scene.
		GameObject prefab = Ui<Text>(name).gameObject;
		SceneManager.objects.Remove(prefab);
		return prefab;
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent)
			go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}

	static T Ui<T>(string name, GameObject parent = null, bool active = true) where T : Graphic, new() => Obj(name, parent, active).AddComponent<T>();

	/// <summary>
	/// Game.Command sends a command without a dot to the first active object with this tag, and
	/// MissionsController finds its controllers through it.
	/// </summary>
	static GameObject MainObject() => new GameObject("MAIN") { tag = Constants.MAIN_TAG };

	/// <summary>
	/// Gives each open GameObject, Transform, Text or Image field (or array of one) a UI object named after it, with a Text
	/// where it is no Image. Those named in hidden start hidden.
	/// </summary>
	static void Fill(Component c, params string[] hidden)
	{
		// GetFields with no flags lists public fields, and only those still null are filled, so a
		// builder sets its own fields before calling Fill and Fill keeps them; boxed value-type
		// fields are never null and are skipped.
		foreach (var f in c.GetType().GetFields().Where(f => f.GetValue(c) == null))
		{
			System.Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			// An Image field gets an Image; a GameObject, Transform or Text field gets a Text, so
			// Program can print it. Any other type, such as a null string, is left null.
			Graphic ui = type == typeof(Image) ? Ui<Image>(f.Name) : type == typeof(GameObject) || type == typeof(Transform) || type == typeof(Text) ? Ui<Text>(f.Name) : null;
			if (!ui)
				continue;
			ui.gameObject.SetActive(!hidden.Contains(f.Name));
			object value = type == typeof(GameObject) ? ui.gameObject : type == typeof(Transform) ? ui.transform : ui;
			// An array field gets a one-element array, e.g. an Image[] field holds one Image named
			// after the field.
			if (f.FieldType.IsArray)
			{
				System.Array array = System.Array.CreateInstance(type, 1);
				array.SetValue(value, 0);
				value = array;
			}
			f.SetValue(c, value);
		}
	}

	/// <summary>
	/// A car as the garage shows it: breakable parts, a body in one of four colours, the third opened by video and the fourth by time.
	/// </summary>
	static GameObject Car(int index)
	{
		// Game.Command's enter, leave and drive use the first active Player-tagged object, so with
		// two cars they act on car0 unless it is hidden.
		GameObject car = Obj("car" + index);
		car.tag = "Player";
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		DamageParts parts = car.AddComponent<DamageParts>();
		parts.damageParts = new[] { Obj("damageParts", car, false) };
		parts.wholeParts = new[] { Obj("wholeParts", car) };
		ColorSetting paint = car.AddComponent<ColorSetting>();
		paint.body = Obj("body", car).AddComponent<Renderer>();
		// ColorSetting keeps the choice under the object's name, here car0Color or car1Color;
		// index 2 first asks for RewardColorOpened and index 3 for TimeColorOpened.
		paint.colors = new[] { Color.white, new Color(1, 0, 0, 1), new Color(0, 0, 1, 1), Color.yellow };
		(paint.rewardColor, paint.timeColor) = (2, 3);
		return car;
	}

	static void Menu()
	{
		MainMenuController menu = MainObject().AddComponent<MainMenuController>();
		(menu.playLevel, menu.freeRideLevel, menu.garageLevel) = ("Levels", "FreeRide", "Garage");
		menu.bundleIdentifier = "com.example.cars";
		(menu.vkLink, menu.fbLink) = ("https://vk.com/example", "https://facebook.com/example");
		// loadingLbl and exitPanel start hidden; the strings set above are not touched by Fill.
		Fill(menu, "loadingLbl", "exitPanel");
		menu.gameObject.AddComponent<Patches>().newVersionCode = 2;
	}

	static void Levels()
	{
		SelectLevelController select = MainObject().AddComponent<SelectLevelController>();
		select.levelName = new[] { "Level1", "Level2" };
		Fill(select, "loadPanel");
		select.gameObject.AddComponent<ExitByEscBtn>().exitLevel = Constants.MENU_SCENE;
		// Each level gets a root object named after it, so Game.Command can address it as
		// Level1.method. Level2 names Level1 as its opener and starts locked, Level1 has none and
		// starts open; each has a Button, interactable by default, and a shown Lock child.
		foreach (string name in select.levelName)
		{
			GameObject button = Obj(name);
			Level level = button.AddComponent<Level>();
			level.levelName = name;
			level.openingLevelName = name == "Level2" ? "Level1" : null;
			level.isLocked = level.openingLevelName != null;
			button.AddComponent<Button>();
			Obj("Lock", button);
		}
	}

	static void Level1()
	{
		GameObject main = MainObject();
		GameController game = main.AddComponent<GameController>();
		game.menuScene = Constants.MENU_SCENE;
		game.cars = new[] { Car(0), Car(1) };
		game.startPoint = Obj("startPoint").transform;
		game.startPoint.position = new Vector3(0, 0, 10);
		game.navigator = Obj("navigator");
		game.navigator.AddComponent<Navigator>();
		// GUIController shares MAIN with GameController, Timer and PlayerMoney, since Timer and
		// MissionsController find them there by GetComponent.
		GUIController gui = main.AddComponent<GUIController>();
		gui.briefing = Obj("briefing", null, false);
		// briefPic and briefTxt are children of the hidden briefing, so they stay inactive in the
		// hierarchy until it is shown.
		gui.briefPic = Ui<Image>("briefPic", gui.briefing).transform;
		gui.briefTxt = Ui<Text>("briefTxt", gui.briefing).transform;
		gui.winGui = Obj("winGui", null, false);
		gui.rewardAmount = Ui<Text>("rewardAmount", gui.winGui).gameObject;
		gui.floatingMessages = Prefab("floatingMessages");
		gui.floatingMessages.AddComponent<FloatingMessages>();
		gui.expandingMessages = Prefab("expandingMessages");
		gui.expandingMessages.AddComponent<ExpandingMessages>().color = Color.yellow;
		Fill(gui, "controlGUI1", "controlGUI2", "controlGUI3", "selectControl", "pauseGUI", "pauseGui", "loseGui", "loadingGui", "missionGui");
		main.AddComponent<Timer>();
		main.AddComponent<PlayerMoney>().preface = "$";

		GameObject finish = Obj("finish");
		finish.transform.position = new Vector3(0, 0, 200);
		// Timer counts the 60 s in scaled frames of 0.02 s: the first Update after the start
		// button leaves 59.98, shown as 0:59, and the time runs out after about 3000 frames, the
		// number wait 60 runs.
		MissionsController mission = finish.AddComponent<MissionsController>();
		(mission.briefText, mission.time, mission.reward) = ("Reach the finish in a minute", 60, 500);

		Obj("coin").AddComponent<Rotate>();
		GameObject arrow = Obj("arrow");
		arrow.AddComponent<Renderer>();
		arrow.AddComponent<MovingTexture>();
		arrow.AddComponent<HidingTransparentMaterial>();
		EnablerDisabler1 trigger = Obj("trigger").AddComponent<EnablerDisabler1>();
		(trigger.action, trigger.actionObject) = (ActionDo.enable, Obj("bonus", null, false));
	}

	static void Level2()
	{
		GameObject main = MainObject();
		main.AddComponent<GameController2>();
		// The dialogs named here start hidden; every other open GameObject, Transform, Text or
		// Image field of GuiController2 gets a shown object.
		Fill(main.AddComponent<GuiController2>(), "pauseGui", "controlGUI1", "controlGUI2", "controlGUI3", "selectControl", "transmissionGui",
			"noConnectionDialog", "noVideoDialog", "refuelWithCansDialog", "helpWhenFuelEndedDialog");
		DamageParts parts = Car(0).GetComponent<DamageParts>();
		parts.saloon = Obj("saloon", parts.gameObject, false);
		parts.dashboard = Obj("dashboard", parts.gameObject, false);
	}

	static void FreeRide()
	{
		GameObject main = MainObject();
		main.AddComponent<GameController3>();
		GuiController3 gui = main.AddComponent<GuiController3>();
		gui.gasLevel = Ui<Image>("gasLevel");
		gui.gasLevel.gameObject.AddComponent<GuiDoScale>().scale = new Vector3(0.2f, 0.2f, 0);
		Fill(gui, "pauseGui", "refuelWithCansDialog", "noConnectionDialog", "noVideoDialog", "helpWhenFuelEnded");
		// InputManager3 sits beside GuiController3 because its ControlType setter finds that
		// controller with GetComponent; the three control panels and the transmission panel start
		// hidden.
		InputManager3 input = main.AddComponent<InputManager3>();
		input.controlPanels = new[] { Obj("controlPanel0", null, false), Obj("controlPanel1", null, false), Obj("controlPanel2", null, false) };
		input.transmissionPanel = Obj("transmissionPanel", null, false);

		GameObject car = Car(0);
		car.AddComponent<VehicleController>();
		car.AddComponent<VehicleStandardInput>();
		car.AddComponent<VehicleDamage>();
		Gasoline gasoline = car.AddComponent<Gasoline>();
		(gasoline.gasoline, gasoline.threshold) = (22, 20);
		(gasoline.normalLevelColor, gasoline.lowLevelColor) = (Color.white, new Color(1, 0, 0, 1));
		Lights lights = car.AddComponent<Lights>();
		// Each Povorot starts active and toggles its lamp child once its scaled time reaches 0.5
		// s, about every 25 frames of 0.02 s.
		lights.leftLight = Obj("leftLight", car).AddComponent<Povorot>();
		lights.leftLight.lamp = Obj("leftLamp", lights.leftLight.gameObject);
		lights.rightLight = Obj("rightLight", car).AddComponent<Povorot>();
		lights.rightLight.lamp = Obj("rightLamp", lights.rightLight.gameObject);
		lights.stopLight = Obj("stopLight", car);
		Obj("camera").AddComponent<VehicleCameraController>();

		GameObject station = Obj("station");
		station.transform.position = new Vector3(30, 0, 30);
		GasStationTrigger trigger = station.AddComponent<GasStationTrigger>();
		trigger.place = Obj("place", station, false);
		trigger.place.AddComponent<GasStationPlace>();
	}

	/// <summary>
	/// GarageController2's scene has no garage dialogs, so its car has no colour to open.
	/// </summary>
	static void Paint()
	{
		MainObject().AddComponent<GarageController2>();
		// With both indices -1, no colour index matches SetColor's dialog branches, so every
		// colour paints at once.
		ColorSetting paint = Car(0).GetComponent<ColorSetting>();
		(paint.rewardColor, paint.timeColor) = (-1, -1);
	}

	static void Garage()
	{
		GameObject main = MainObject();
		GarageController garage = main.AddComponent<GarageController>();
		garage.menuSceneName = Constants.MENU_SCENE;
		// car0's CarLocked keeps price 0 and is unlocked; car1 costs 1000 and starts locked.
		garage.cars = new[] { Car(0), Car(1) };
		garage.cars[0].AddComponent<CarLocked>();
		CarLocked locked = garage.cars[1].AddComponent<CarLocked>();
		(locked.carPrice, locked.carLocked) = (1000, true);
		Fill(main.AddComponent<GarageGUIController>(), "dialogBuying", "dialogBuyingPart", "dialogNoMoney", "dialogFreeCoins", "dialogShowVideo",
			"dialogTimeRemain", "dialogNoConnection", "dialogNoVideo");
		main.AddComponent<PlayerMoney>().preface = "$";
		// With PartsInstalled at 0 the shown price is 300, after one purchase 600, and after two
		// ShowInstalled is called.
		main.AddComponent<TuningController>().partPrices = new[] { 300, 600 };

		GameObject camera = Obj("camera");
		camera.transform.position = new Vector3(0, 0, -1.5f);
		camera.AddComponent<Camera>();
		// The camera stands 1.5 units behind an empty target at the origin with useTouch on;
		// Game's pinch command feeds it two-finger touches.
		MouseOrbitImproved orbit = camera.AddComponent<MouseOrbitImproved>();
		(orbit.useTouch, orbit.target, orbit.pinchSpeed) = (true, Obj("target").transform, 0.5f);
	}
}
