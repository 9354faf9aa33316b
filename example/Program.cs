// The example host: it does Unity's part for the game's scripts. It builds the three scenes in code, as
// Unity would load them (blank placeholders for art and sound), loads the menu and runs typed commands,
// one a line, until the end of input or quit. The README lists the commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store.Example;

public static class Program
{
	/// <summary>
	/// Click targets for UI buttons, which Unity would wire in the editor: a name maps to the
	/// handler it calls, and the Scene wrapper clears the map before each build so only the current
	/// scene's handlers remain.
	/// </summary>
	static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();

	static void Main()
	{
		Start();
		Engine.Load("menu");
		// Each line runs before the next is read; the loop ends on end of input or once
		// Application.Quit has set Engine.Quit.
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>Resets the engine and registers the scene builders; the caller loads the first scene.</summary>
	public static void Start()
	{
		Engine.Reset();
		Scene("menu", MenuScene);
		Scene("MainScence", RunScene);
		Scene("Restart", RestartScene);
	}

	static void Scene(string name, Action build) => Engine.Scenes[name] = () => { buttons.Clear(); build(); };

	public static void Run(string line)
	{
		// Splits at the first space only: "type Description hello world" gives "type" and
		// "Description hello world", which the type case splits once more into label and text.
		var words = line.Trim().Split(' ', 2);
		var rest = words.Length > 1 ? words[1] : "";
		try
		{
			switch (words[0])
			{
				case "click": Click(rest); break;
				case "swipe": Swipe(rest); break;
				// Frame clears Keys at its end, so GetKeyDown sees the key in exactly one frame.
				case "key": Engine.Keys.Add(Enum.Parse<KeyCode>(rest)); Engine.Frame(); break;
				case "type": var label = rest.Split(' ', 2); Find(label[0]).GetComponent<UILabel>().text = label.Length > 1 ? label[1] : ""; break;
				// Frames are 0.02 seconds each, so "wait 1" runs 50 of them; while Time.timeScale
				// is 0 they still run but game time stands still.
				case "wait": for (int i = 0; i < Math.Round(float.Parse(rest) / 0.02f) && !Engine.Quit; i++) Engine.Frame(); break;
				case "show": Show(); break;
				default: Console.WriteLine("commands: click NAME, swipe up|down|left|right, key Escape, type LABEL TEXT, wait SECONDS, show"); break;
			}
		}
		catch (Exception e) { Console.WriteLine(e.Message); }
	}

	/// <summary>The newest object of that name, active or not.</summary>
	public static GameObject Find(string name) => Engine.Objects.Last(o => o.name == name);

	/// <summary>A UI button, else an OnGUI button, else a tap on the active collider of that name.</summary>
	static void Click(string name)
	{
		if (buttons.TryGetValue(name, out var action)) { action(); Engine.Frame(); return; }
		// GUI rects count y from the top, so the centre is flipped: a rect (100, 50, 200, 100) is
		// pressed at (200, 500) on the 600-pixel screen, which GUI.Button turns back into y 100.
		if (Engine.GuiButtons.TryGetValue(name, out var r)) { Press(new Vector3(r.x + r.width / 2, Screen.height - r.y - r.height / 2, 0), default); return; }
		// Only active objects of that name that have a Collider count; First throws when there is
		// none, and Run prints the message.
		var target = Engine.Objects.Where(o => o.activeSelf && o.name == name).Select(o => o.GetComponent<Collider>()).First(c => c != null);
		Press(Camera.main.WorldToScreenPoint(target.transform.position), default);
	}

	static void Swipe(string direction)
	{
		var from = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		// Any word but up, down or right swipes left; "swipe up" presses at (400, 300) and
		// releases at (400, 400).
		var by = direction == "up" ? Vector3.up : direction == "down" ? -Vector3.up : direction == "right" ? new Vector3(1, 0, 0) : new Vector3(-1, 0, 0);
		Press(from, by * 100);
	}

	/// <summary>Mouse down at a screen point for one frame, up a move away from it the next.</summary>
	static void Press(Vector3 at, Vector3 move)
	{
		// Two frames are needed because Frame clears MouseDown and MouseUp at its end; between
		// them the position moves by move, which is zero for a tap.
		Input.mousePosition = at;
		Engine.MouseDown = true;
		Engine.Frame();
		Input.mousePosition = at + move;
		Engine.MouseUp = true;
		Engine.Frame();
	}

	static void Show()
	{
		foreach (var o in Engine.Objects.Where(o => o.activeSelf))
		{
			var cam = o.GetComponent<Camera>();
			Console.WriteLine(o.name + " " + o.transform.position + Part(o.GetComponent<Text>()?.text ?? o.GetComponent<UILabel>()?.text)
				+ Part(o.GetComponent<Image>()?.sprite?.name) + Part(o.GetComponent<UITexture>()?.mainTexture?.name)
				+ (cam == null ? "" : " rect " + cam.rect + " size " + cam.orthographicSize));
		}
	}

	static string Part(string text) => text == null ? "" : " '" + text + "'";

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// The collider is a box of that size centred on the position, used by physics, raycasts and
	/// the click command.
	/// </summary>
	static GameObject Box(string name, float x, float y, float z, Vector3 size, string tag = "Untagged")
	{
		var o = Make(name, x, y, z, tag);
		o.AddComponent<Collider>().size = size;
		return o;
	}

	/// <summary>
	/// Inactive objects get no update messages, take no part in physics and can't be clicked, but
	/// Find still returns them.
	/// </summary>
	static GameObject Hidden(GameObject o)
	{
		o.SetActive(false);
		return o;
	}

	static T Add<T>(string name) where T : Component => Make(name).AddComponent<T>();

	/// <summary>
	/// The MainCamera tag is what lets Camera.main find this camera.
	/// </summary>
	static Camera MainCamera(float z) => Make("Main Camera", 0, 0, z, "MainCamera").AddComponent<Camera>();

	static void MenuScene()
	{
		var menu = MainCamera(-10).gameObject.AddComponent<MainMenu>();
		// uiCam is the Camera on the same object, added by MainCamera.
		menu.uiCam = menu.camera;
		string[] names = { "PlayAgain", "Review", "MoreGames", "Exit", "SoundOn", "SoundOff", "LeaderBoard", "RemoveAds", "RestoreAds", "Facebook", "Twitter" };
		// Four boxes to a row, 3 units apart: i 5 (SoundOff) sits at (-1.5, -1). With
		// orthographicSize 5 on the 600-pixel screen a pixel is 1/60 unit, so x from -4.5 to 4.5
		// and y from 2 to -4 all lie in view.
		for (int i = 0; i < names.Length; i++) Box(names[i], -4.5f + 3 * (i % 4), 2 - 3 * (i / 4), 0, new Vector3(2, 2, 1));
		menu.SoundOn = Find("SoundOn");
		menu.SoundOff = Find("SoundOff");
		var window = Make("ExampleWindow");
		// A disabled behaviour still gets Awake once the scene is built, but no OnEnable, Start or
		// Update.
		window.AddComponent<MyAdmob>().enabled = false;
		window.AddComponent<ExampleWindow>();
		var notices = Add<NotificationManager>("NotificationManager");
		notices.userLinkToGame = Add<UILabel>("LinkToGame");
		notices.userLinkToIcon = Add<UILabel>("LinkToIcon");
		notices.userDescription = Add<UILabel>("Description");
		notices.notification = Hidden(Make("Notice"));
		notices.gameIcon = notices.notification.AddComponent<UITexture>();
		notices.descriptionText = notices.notification.AddComponent<UILabel>();
		Add<AppWarp>("AppWarp");
		Add<Face_Tweet_Share>("Face_Tweet_Share");
		Add<AdvertiseManager>("AdvertiseManager");
		buttons["Submit"] = notices.OnSubmit;
		buttons["Close"] = notices.OnClose;
		buttons["Notice"] = notices.OnNotificationClick;
	}

	static void RunScene()
	{
		// Height 0.5 at y 0.35 puts the player's bottom at 0.1, exactly the top of the 0.2-high
		// road centred at y 0, so it starts resting on the road.
		var player = Box("player", 0, 0.35f, -49, new Vector3(0.8f, 0.5f, 1.6f));
		// AddForce divides by the mass: a force of 80 adds 0.2 to the velocity.
		player.AddComponent<Rigidbody>().mass = 8;
		player.AddComponent<AudioSource>();
		var lanes = player.AddComponent<SwipeManager>();
		var roads = player.AddComponent<RoadGenerate>();
		roads.player = player;
		// Each road is 220 long: RoadOne spans z -210 to 10 and RoadTwo -110 to 110, so the player
		// at z -49 stands on both.
		roads.RoadOne = Box("RoadOne", 0, 0, -100, new Vector3(3, 0.2f, 220), "ground");
		roads.RoadmileStoneOne = Make("RoadStoneOne", 0, 0, -50).transform;
		roads.RoadTwo = Box("RoadTwo", 0, 0, 0, new Vector3(3, 0.2f, 220), "ground");
		roads.RoadmileStoneTwo = Make("RoadStoneTwo", 0, 0, 40).transform;
		var cars = Add<CarGenerate>("CarGenerate");
		cars.player = player;
		cars.mileStone = Make("CarStone", 0, 0, -30);
		// Five cars start far away at z -1000; each carries a disabled CarGenerate, which gets
		// Awake but no Start or Update.
		cars.anotherCarRoads = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			var car = Box("car", 0, 0, -1000, new Vector3(0.8f, 1, 2), "car");
			car.AddComponent<CarMove>().player = player;
			car.AddComponent<CarGenerate>().enabled = false;
			cars.anotherCarRoads[i] = car.transform;
		}
		var camera = MainCamera(-49);
		camera.gameObject.AddComponent<CameraFollower>().player = player.transform;
		var viewport = Add<UIViewport>("UICamera");
		viewport.topLeft = Make("TopLeft", -2, 2).transform;
		viewport.bottomRight = Make("BottomRight", 2, -2).transform;

		var game = player.AddComponent<PlayerObjController>();
		game.player = player.transform;
		game.uiCam = camera;
		game.power = Box("power", -1, 0.5f, 100, new Vector3(0.8f, 1, 1), "power");
		game.flagOne = Make("flag", 0, 0, 500);
		game.Sleep = Make("Sleep");
		game.TimeLeftOne = Add<Text>("TimeLeft");
		game.levelOne = Add<Text>("Level");
		game.DistanceOne = Add<Text>("Distance");
		game.GameOverImage = Hidden(Make("GameOver"));
		game.healthImgOne = Make("Health1");
		game.healthImgTwo = Make("Health2");
		game.healthImgThree = Make("Health3");
		game.healthImgDarkOne = Hidden(Make("HealthDark1"));
		game.healthImgDarkTwo = Hidden(Make("HealthDark2"));
		game.healthImgDarkThree = Hidden(Make("HealthDark3"));
		game.Blast = Hidden(Make("Blast"));
		game.Blast.AddComponent<Animation>();
		game.carBlast = Add<ParticleEmitter>("carBlast");
		game.carBlastR = game.carBlast.gameObject.AddComponent<ParticleRenderer>();
		game.texi1 = Make("taxi");
		game.texi2 = Hidden(Make("taxiBroken"));
		// Named sprites and clips let show and the "sound NAME" output tell them apart.
		game.playSprite = new Sprite { name = "play" };
		game.pauseSprite = new Sprite { name = "pause" };
		var playPause = Make("PlayPause");
		playPause.AddComponent<Image>().sprite = game.pauseSprite;
		game.playPausedButton = playPause.AddComponent<Button>();
		game.winingSound = new AudioClip { name = "win" };
		game.dieSound = new AudioClip { name = "die" };
		game.jumpSound = new AudioClip { name = "jump" };
		game.hornSound = new AudioClip { name = "horn" };
		buttons["Jump"] = game.Jump;
		buttons["Left"] = lanes.MoveL;
		buttons["Right"] = lanes.MoveR;
		buttons["PlayPause"] = game.OnPlayPausedButtonClick;
		buttons["Home"] = game.home;
	}

	static void RestartScene()
	{
		// The restart screen's uiCam is its own camera, and its three buttons are boxes 3 units
		// apart.
		var restart = MainCamera(-10).gameObject.AddComponent<Restart>();
		restart.uiCam = restart.camera;
		restart.score = Add<Text>("Score");
		Box("Restart", -3, 0, 0, new Vector3(2, 2, 1));
		Box("home", 0, 0, 0, new Vector3(2, 2, 1));
		Box("LeaderBoard", 3, 0, 0, new Vector3(2, 2, 1));
	}
}
