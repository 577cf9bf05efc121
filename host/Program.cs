// The start: does the engine's part for the game's scripts. It registers the scenes and prefabs that the
// Unity editor would hold, steps frames of 1/30 s and reads commands, one a line, from standard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using GameDataEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// One frame lasts 1/30 s; `wait` and every other command that changes the game advance time in
	/// steps of this size.
	/// </summary>
	const float Frame = 1 / 30f;
	/// <summary>
	/// The game scene gives SmoothFollow a setting for each of these names, but it only lists
	/// Camera1 and Camera3 as cameras to cycle through.
	/// </summary>
	static readonly string[] cameras = { "Camera1", "Camera2", "Camera3", "Dead", "FinalView" };
	// The objects that `show` lists when they are on screen.
	static readonly HashSet<string> panels = new HashSet<string>();

	/// <summary>
	/// Registers the assets first and then the scene builders, so a builder can call Resources.Load
	/// on what RegisterAssets added. It then runs each input line as one command until standard
	/// input ends.
	/// </summary>
	public static void Main(string[] args)
	{
		RegisterAssets();
		// Cover and Shop load with nothing in them.
		Engine.AddScene("Cover", () => { });
		Engine.AddScene("Shop", () => { });
		Engine.AddScene("Loading", () => Make<Loading>("Loading"));
		Engine.AddScene("Garage", BuildGarage);
		Engine.AddScene("LevelSelect", BuildLevelSelect);
		Engine.AddScene("LevelEditor", () => BuildGameScene(true));
		// Each key in the SceneData schema becomes a playable scene with the non-editor game scene
		// layout.
		foreach (string scene in global::Main.Sington().GetKeysBySchema("SceneData"))
			Engine.AddScene(scene, () => BuildGameScene(false));

		bool started = false;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// A # only starts a comment at the start of the line or after whitespace, so a spec
			// such as Garage#2 keeps its #.
			line = Regex.Replace(line, @"(^|\s)#.*", "").Trim();
			if (line == "")
				continue;
			Console.WriteLine("> " + line);
			// The split gives at most three words, and the third keeps its spaces. For example,
			// "call Garage OnBuy 3" gives call, Garage and "OnBuy 3".
			string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			// If the first command is not `scene`, the Garage scene is loaded first, so that
			// commands have objects to act on.
			if (!started && words[0] != "scene")
				Run("scene Garage".Split(' '));
			started = true;
			try
			{
				Run(words);
			}
			catch (Exception e)
			{
				// Errors raised inside a method called by reflection come wrapped, so the inner
				// message is printed when there is one.
				Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
			case "scene":
				SceneManager.LoadScene(words[1]);
				break;
			case "wait":
				// Steps one frame fewer than the rounded count, because the final Engine.Step
				// after the switch adds the last one. For example, "wait 1" gives 30 frames: 29
				// here and 1 below. "wait 0" still steps one frame.
				for (int i = (int)Math.Round(float.Parse(words[1]) / Frame); i > 1; i--)
					Engine.Step(Frame);
				break;
			case "call":
				Call(words[1], words[2].Split(' ', 2));
				break;
			case "drive":
				// `drive` teleports the player's bus onto the named object's position and
				// rotation, but only while the bus accepts control.
				RCCCarControllerV2 bus = CarParkGameRule.instanse.userCar;
				if (!bus.canControl)
				{
					Console.WriteLine("refused: the bus has no control");
					return;
				}
				Transform target = GameObject.Find(words[1]).transform;
				bus.transform.position = target.position;
				bus.transform.rotation = target.rotation;
				break;
			case "crash":
				// Fires the bus's collision handler directly, with no collision argument, as if it
				// had hit something.
				CarParkGameRule.instanse.userCar.SendMessage("OnCollisionEnter");
				break;
			case "get":
				// The third word is a dotted path. For example, "get Garage busSpace.position"
				// reads busSpace and then its position, one Member call per step.
				string[] path = words[2].Split('.');
				object value = Find(words[1]);
				foreach (string member in path)
					value = Member(value, member);
				Console.WriteLine(words[1] + " " + words[2] + " = " + Format(value));
				// `get`, `show` and unknown commands return before the frame step, so they never
				// advance time.
				return;
			case "show":
				Show();
				return;
			default:
				Console.WriteLine("unknown command " + words[0]);
				return;
		}
		Engine.Step(Frame);
	}

	/// <summary>
	/// Looks in the game's assembly and then the engine's, and takes the first type whose simple
	/// name matches.
	/// </summary>
	static Type TypeOf(string name) => new[] { typeof(Garage).Assembly, typeof(Engine).Assembly }
		.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name) ?? throw new Exception("no type " + name);

	// TYPE#N is the N-th active component of that type, counted from 1.
	static Object Find(string spec)
	{
		string[] parts = spec.Split('#');
		// FindObjectsOfType is generic, so it is bound to the looked-up type through reflection
		// and then invoked.
		MethodInfo find = typeof(Object).GetMethod("FindObjectsOfType").MakeGenericMethod(TypeOf(parts[0]));
		Object[] found = ((IEnumerable)find.Invoke(null, null)).Cast<Object>().ToArray();
		// With no #N the first match is used. "Garage#2" needs at least two active Garages.
		int n = parts.Length > 1 ? int.Parse(parts[1]) : 1;
		return found.Length >= n ? found[n - 1] : throw new Exception("no active " + spec);
	}

	static void Call(string spec, string[] call)
	{
		Type type = TypeOf(spec.Split('#')[0]);
		// Takes the first method with that name of any visibility. With overloads, whichever comes
		// first is used.
		MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
			.FirstOrDefault(m => m.Name == call[0]) ?? throw new Exception("no method " + call[0]);
		// With one argument text, every primitive or string parameter gets that text converted to
		// its type. Any other parameter gets null, and so does every parameter when no argument is
		// given.
		object[] args = method.GetParameters().Select(p => call.Length > 1 && p.ParameterType.IsPrimitive || p.ParameterType == typeof(string)
			? Convert.ChangeType(call.Length > 1 ? call[1] : null, p.ParameterType) : null).ToArray();
		// Static methods need no live object. Instance methods run on the object that Find picks
		// for the same spec, counter included.
		object result = method.Invoke(method.IsStatic ? null : Find(spec), args);
		if (method.ReturnType != typeof(void))
			Console.WriteLine(spec + " " + call[0] + " = " + Format(result));
	}

	static object Member(object owner, string name)
	{
		// A numeric step on a list indexes it from 0, so "cameraSettings.1" reads the second
		// setting.
		if (owner is IList list && int.TryParse(name, out int index))
			return list[index];
		// Walks from the runtime type up through its base types with DeclaredOnly, because a
		// lookup on the derived type alone would not return private members declared in a base
		// class. At each level a field wins over a property of the same name.
		for (Type t = owner.GetType(); t != null; t = t.BaseType)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			FieldInfo field = t.GetField(name, flags);
			if (field != null)
				return field.GetValue(owner);
			PropertyInfo property = t.GetProperty(name, flags);
			if (property != null)
				return property.GetValue(owner);
		}
		throw new Exception("no member " + name);
	}

	static string Format(object value)
	{
		// Game data records print as their key rather than their contents.
		if (value is IGDEData data)
			return data.Key;
		// Lists print as bracketed, comma-separated items, each formatted by this same method, so
		// nested lists and data keys work too.
		if (value is IList list && !(value is string))
			return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		// A destroyed engine object compares equal to null, so it prints as "null" instead of its
		// stale name.
		return value is Object o && o == null ? "null" : value?.ToString() ?? "null";
	}

	static void Show()
	{
		// Prints the coins from the user data record and the time scale, which shows whether the
		// game is paused.
		Console.WriteLine("scene: " + Application.loadedLevelName + "  coins: " + global::Main.Sington().GetUserData().money + "  time scale: " + Time.timeScale);
		foreach (Text text in Object.FindObjectsOfType<Text>().Where(t => t.text != ""))
			Console.WriteLine("  " + text.name + ": " + text.text.Replace("\n", " "));
		// "(Clone)" is removed so instantiated copies of a registered panel are listed under the
		// panel's own name.
		IEnumerable<string> shown = Object.FindObjectsOfType<Transform>().Select(t => t.name.Replace("(Clone)", "")).Where(panels.Contains);
		Console.WriteLine("  shown: " + string.Join(", ", shown));
	}

	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		// Passing false keeps the new object's local position as it is under the parent.
		if (parent != null)
			go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	static T Make<T>(string name, Transform parent = null) where T : Component => Make(name, parent).AddComponent<T>();

	static GameObject Panel(string name, Transform parent, bool active = true)
	{
		// Registers the name so that `show` lists the object whenever one with this name is found.
		panels.Add(name);
		return Make(name, parent, active);
	}

	static UITween Tween(string name, Transform parent, bool hidden)
	{
		UITween tween = Panel(name, parent).AddComponent<UITween>();
		// The flag is set after AddComponent has already added the tween.
		tween.hideOnAwake = hidden;
		return tween;
	}

	static Vector3 At(float x, float z) => new Vector3(x, 0, z);

	static T Asset<T>(string path, T asset) where T : Object
	{
		// The asset is named after the last path segment, so "Icon/Installed" is named Installed.
		asset.name = path.Substring(path.LastIndexOf('/') + 1);
		Engine.AddAsset(path, asset);
		return asset;
	}

	// The prefabs and the blank art that Resources.Load is asked for.
	static void RegisterAssets()
	{
		Asset("Icon/Installed", new Sprite());
		// For each item, registers a blank sprite for its icon and a blank texture for its car
		// skin, but only for the names the record fills in.
		foreach (string key in global::Main.Sington().GetKeysBySchema("Item"))
		{
			GDEItemData item;
			global::Main.Sington().GetGameDate().TryGetCustom(key, out item);
			if (!string.IsNullOrEmpty(item.icon))
				Asset("Icon/" + item.icon, new Sprite());
			if (!string.IsNullOrEmpty(item.resouce))
				Asset("CarTex/" + item.resouce, new Texture());
		}
		// The tips are both loadable assets and panels, so `show` lists them once they are
		// instantiated.
		foreach (string tip in new[] { "Tip1", "Tip2", "Tip3" })
			Asset(tip, Panel(tip, null));
		foreach (string key in global::Main.Sington().GetKeysBySchema("Car"))
		{
			GDECarData car;
			global::Main.Sington().GetGameDate().TryGetCustom(key, out car);
			// Each car gets two prefabs: a display bus under its toshow name and a player bus
			// under its own key.
			Asset("ShowBus/" + car.toshow, Bus(key, false));
			Asset("Bus/" + key, Bus(key, true));
		}

		// The bus stop prefab holds the dancing people 6 units along x, a boarding road from local
		// (6,0) to (2,0) and a park area.
		GameObject stop = Make("GetOnArea");
		DancePeople people = Make<DancePeople>("People", stop.transform);
		people.transform.localPosition = At(6, 0);
		people.police = Make<Animator>("Police", people.transform);
		people.people = Make<Animator>("Passenger", people.transform);
		BusParkMission mission = Make<BusParkMission>("Mission", stop.transform);
		mission.list = new List<DancePeople> { people };
		mission.info = Make<BusRoadInfo>("Road", stop.transform);
		mission.info.list = new[] { Make("From", mission.info.transform), Make("To", mission.info.transform) }.Select(o => o.transform).ToArray();
		mission.info.list[0].localPosition = At(6, 0);
		mission.info.list[1].localPosition = At(2, 0);
		Make<ParkArea>("ParkArea", stop.transform);
		GameObject start = Make("StartPoint");
		GameObject final = Make("FinalPoint");
		Make<ParkArea>("ParkArea", final.transform);
		// The stop, start and final objects are shared by every level registered below.
		foreach (GameObject prefab in new[] { stop, start, final })
			Asset("Prefabs/" + prefab.name, prefab);

		foreach (string key in global::Main.Sington().GetKeysBySchema("LevelData"))
		{
			// Drops the first five characters of the key and parses the rest, so a key like
			// Level12 gives level 12. Any other form makes int.Parse throw.
			int n = int.Parse(key.Substring(5));
			Asset("Level/Level" + n, Level(n, stop, start, final));
		}
	}

	static GameObject Bus(string key, bool player)
	{
		GameObject bus = Make(key);
		bus.AddComponent<RCCCarControllerV2>();
		PartyBus party = bus.AddComponent<PartyBus>();
		party.CarName = key;
		party.body = new Material { name = key + "_body" };
		party.wheel = new Material { name = key + "_wheel" };
		// Only the player's bus gets physics, the out-of-bounds check and the stretcher, which is
		// registered as a panel.
		if (player)
		{
			bus.AddComponent<Rigidbody>();
			bus.AddComponent<OutSideCheck>();
			DanJiaCtrl dan = Make<DanJiaCtrl>("DanJia", bus.transform);
			dan.gameObject.AddComponent<Animator>();
			dan.body = Panel("Stretcher", dan.transform);
		}
		return bus;
	}

	// Level n: 1 + n % 3 stops in a row from the start, then the final spot beside them; levels 2, 7, 12...
	// have no final spot. The map holds more points for the editor's CreateLevel.
	static GameObject Level(int n, GameObject stop, GameObject start, GameObject final)
	{
		// Example for n = 4: stops = 1 + 4 % 3 = 2, and hasFinal is true because 4 % 5 = 4. The
		// mission points are (0,20) and (0,40), the final point is (20,60) and the view is at
		// (25,65).
		int stops = 1 + n % 3;
		bool hasFinal = n % 5 != 2;
		LevelCreator creator = Make<LevelCreator>("Level" + n);
		creator.missionCount = stops;
		creator.maxDistanceFarFromStartPoint = 70;
		creator.startPointInfo = new TransformInfo { position = At(3, 0) };
		// Without a final spot the final point is left at the origin.
		creator.finalPointInfo = new TransformInfo { position = hasFinal ? At(20, 20 * stops + 20) : Vector3.zero };
		for (int i = 1; i <= stops; i++)
			creator.missionPointInfo.Add(new TransformInfo { position = At(0, 20 * i) });
		LevelMap map = Make<LevelMap>("Map", creator.transform);
		creator.currentLevelMap = map;
		map.motorGetOnAreaPrefab = stop;
		map.carStartPointPrefab = start;
		map.finalPointPrefab = final;
		map.motorStartPointList = Points(map, "Start", At(0, 0), At(-20, 0));
		map.motorMissionPointList = Points(map, "Point", At(0, 20), At(0, 40), At(0, 60), At(-20, 20), At(-20, 40), At(-20, 60));
		map.motorMissionFinalPointList = Points(map, "Final", At(20, 60), At(20, 80));
		SpecialArea view = Make<SpecialArea>("FinalView", creator.transform);
		view.specialAreaName = "FinalView";
		view.transform.position = At(25, 20 * stops + 25);
		return creator.gameObject;
	}

	/// <summary>
	/// The points are named from 1, such as Point1 to Point6, and placed in world space under the
	/// map.
	/// </summary>
	static List<MotorMissionPoint> Points(LevelMap map, string name, params Vector3[] at) => at.Select((p, i) =>
	{
		MotorMissionPoint point = Make<MotorMissionPoint>(name + (i + 1), map.transform);
		point.transform.position = p;
		return point;
	}).ToList();

	static Image Img(string name, Transform parent) => Make<Image>(name, parent);

	static void BuildGarage()
	{
		Garage garage = Make<Garage>("Garage");
		garage.busSpace = Make("BusSpace").transform;
		garage.ccamera = Make("Camera").transform;
		garage.disableColor = new Color(0.5f, 0.5f, 0.5f);
		garage.enableColor = Color.white;
		garage.leftButton = Make<Button>("LeftButton");
		garage.leftImage = garage.leftButton.gameObject.AddComponent<Image>();
		garage.rightButton = Make<Button>("RightButton");
		garage.rightImage = garage.rightButton.gameObject.AddComponent<Image>();
		garage.motorNameText = Make<Text>("BusName");
		// Each car name replaces the first three characters of its Car key with "Bus ".
		garage.carsName = global::Main.Sington().GetKeysBySchema("Car").Select(k => "Bus " + k.Substring(3)).ToArray();
		garage.carNeedMoney = Make<Text>("BusPrice");
		garage.purcharMotorPrice = Make<Text>("BusRealPrice");
		garage.upDateNeedMoney = Make<Text>("UpgradePrice");
		garage.fullDateNeedMoney = Make<Text>("FullUpgradePrice");
		garage.speedLevelSlot = Slot("SpeedSlot");
		garage.handlLevelSlot = Slot("HandlingSlot");
		Transform carLock = Tween("CarLock", null, false).transform;
		garage.motoCoinUnlock = Make<Button>("CoinUnlockButton", carLock);
		garage.motoUnlockStoreItem = Make<Button>("StoreUnlockButton", carLock);
		Tween("UpgradeButton", null, false);
		garage.paints = Items("Paint", ItemBuyButton.ItemType.paint, false);
		garage.wheels = Items("Wheel", ItemBuyButton.ItemType.wheel, false);
		// Of the three item banners, only the board banner starts hidden.
		garage.borads = Items("Board", ItemBuyButton.ItemType.board, true);
		foreach (string tab in new[] { "PaintButton", "WheelButton", "BoardButton" })
			Img(tab, null);
		// The daily panel and the info window start inactive, so `show` does not list them until
		// game code opens them.
		garage.daily = Panel("DailyPanel", null, false);
		garage.daily.AddComponent<DailyBonusCtrl>();
		InfoWindowsCtrl info = Make<InfoWindowsCtrl>("InfoWindows");
		info.window = Panel("InfoWindow", info.transform, false);
		info.message = Make<Text>("Message", info.window.transform);
		Img("RemoveAdButton", null).gameObject.AddComponent<RemoveAdButton>();
	}

	static ImageSlot Slot(string name)
	{
		ImageSlot slot = Make<ImageSlot>(name);
		slot.maxImage = Img("Max", slot.transform);
		slot.currentImage = Img("Current", slot.transform);
		return slot;
	}

	static ItemListCtrl Items(string kind, ItemBuyButton.ItemType type, bool hidden)
	{
		ItemListCtrl list = Make<ItemListCtrl>(kind + "s", Tween(kind + "Banner", null, hidden).transform);
		list.plane = Make<RectTransform>("Plane", list.transform);
		list.copyobj = Make(kind + "Item", list.transform);
		list.copyobj.AddComponent<RectTransform>();
		ItemBuyButton item = list.copyobj.AddComponent<ItemBuyButton>();
		item.type = type;
		item.button = list.copyobj.AddComponent<Image>();
		item.paintColor = Img("Icon", item.transform);
		item.carlock = Img("Lock", item.transform);
		item.needmoney = Make<Text>("Price", item.transform);
		item.selectedFrame = new[] { Img("Selected", item.transform) };
		item.unSelectFrame = new[] { Img("Unselected", item.transform) };
		return list;
	}

	static void BuildLevelSelect()
	{
		LevelSelect select = Make<LevelSelect>("LevelSelect");
		select.pageSelect = Make<SelectType1>("PageSelect");
		select.maker = Make<LevelListMaker>("LevelList");
		// The icon template is built inactive; the list maker receives it as its template.
		LevelIcon icon = Make("LevelIcon", select.maker.transform, false).AddComponent<LevelIcon>();
		icon.levelText = Make<Text>("Number", icon.transform);
		icon.lockObj = Make("Lock", icon.transform);
		icon.stars = new[] { "LevelStar1", "LevelStar2", "LevelStar3" }.Select(s => Img(s, icon.transform)).ToArray();
		select.maker.template = icon.gameObject;
	}

	static void BuildGameScene(bool editor)
	{
		CarParkGameRule rule = Make<CarParkGameRule>("GameRule");
		rule.EditorLevel = editor;
		rule.followCamera = Make<SmoothFollow>("Camera");
		// Every camera setting uses the same distance of 8 and height of 4.
		rule.followCamera.cameraSettings = cameras.Select(c => new SmoothFollow.CameraSetting { name = c, distance = 8, height = 4 }).ToList();
		rule.cameraList = new[] { "Camera1", "Camera3" };
		rule.peoples = Enumerable.Range(1, 3).Select(i => new Material { name = "People" + i }).ToArray();
		rule.skinList = Enumerable.Range(1, 4).Select(i => (Texture)new Texture { name = "Skin" + i }).ToList();
		rule.trafficCtrlCenter = Make<TrafficCtrlCenter>("Traffic");

		CarParkUICtrl ui = Make<CarParkUICtrl>("UI");
		rule.uiCtrl = ui;
		ui.lightButton = Make<LightButton>("LightButton", ui.transform);
		ui.lightButton.lightImage = ui.lightButton.gameObject.AddComponent<Image>();
		ui.infoText = Make<Text>("Info", ui.transform);
		ui.goodsText = Make<Text>("Goods", ui.transform);
		ui.failPanel = Panel("FailPanel", ui.transform, false);
		ui.pausePanel = Panel("PausePanel", ui.transform, false);
		ui.winPanel = Panel("WinPanel", ui.transform, false);
		ui.winRewardText = Make<Text>("StarsReward", ui.winPanel.transform);
		ui.winGoodsRewardText = Make<Text>("GoodsReward", ui.winPanel.transform);
		ui.winStarsText = Make<Text>("Stars", ui.winPanel.transform);
		ui.winGoodsText = Make<Text>("GoodsCount", ui.winPanel.transform);
		foreach (string name in new[] { "winOver", "winOverButton", "Star1", "Star2", "Star3" })
			Tween(name, ui.winPanel.transform, false);
		Tween("Door", ui.transform, true);
		Tween("OpenBusDoor", ui.transform, true);
		if (editor)
			rule.levelCreator = ((GameObject)Object.Instantiate(Resources.Load("Level/Level" + global::Main.Sington().GetUserData().nowlevel))).GetComponent<LevelCreator>();
	}
}
