// The host: does the engine's part. It registers the Resources placeholders, builds the scene "GameScene"
// in code, runs the frame loop (60 frames a second of game time) and plays typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityStandardAssets.Utility;

public static class Game
{
	public const float FrameTime = 1f / 60;
	public const int GroundLayer = 8;

	static GameObject[] s_simpleLevels;
	static GameObject s_tileSide, s_coinEffect, s_bullet;
	static Material s_blank = new Material { name = "Blank" };

	public static void Main()
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.Write(Command(line));
		PlayerPrefs.Save();
	}

	/// <summary>Builds GameScene and plays its first frame; the placeholders are made once.</summary>
	public static void Boot()
	{
		if (s_bullet == null) BuildResources();
		Engine.SceneLoader = BuildScene;
		BuildScene("GameScene");
		Engine.Frame(FrameTime);
	}

	public static void Play(float seconds)
	{
		for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Engine.Frame(FrameTime);
	}

	/// <summary>Runs one command line and returns what it prints.</summary>
	public static string Command(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "click":
			case "toggle":
				GameObject target = Canvas().FirstOrDefault(o => o.name == arg);
				if (target == null) return "no active " + arg + "\n";
				if (words[0] == "click") target.GetComponent<Button>().onClick.Invoke();
				else target.GetComponent<Toggle>().isOn = words.Length > 2 && words[2] == "on";
				Play(FrameTime);
				return "";
			case "hold":
			case "wait":
				Input.PointerDown = words[0] == "hold";
				Play(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
				return "";
			case "background":
			case "foreground":
				Engine.Broadcast("OnApplicationPause", words[0] == "background");
				return "";
			case "show":
				return Show();
			default:
				return "unknown command: " + words[0] + "\n";
		}
	}

	/// <summary>Active objects under the Canvas, depth first.</summary>
	static IEnumerable<GameObject> Canvas()
	{
		GameObject canvas = GameObject.Find("Canvas");
		return canvas == null ? new GameObject[0] : Below(canvas.transform).Where(o => o.activeInHierarchy);
	}

	static IEnumerable<GameObject> Below(Transform t)
	{
		foreach (Transform child in t)
		{
			yield return child.gameObject;
			foreach (GameObject o in Below(child)) yield return o;
		}
	}

	public static string Show()
	{
		StringBuilder s = new StringBuilder();
		AudioSource music = AudioManager.Instance.musicAudioSource;
		s.AppendFormat("status {0}, time scale {1}, music {2}, gold {3}\n", GameManager.Instance.GameStatus, Time.timeScale,
			music.isPlaying && music.clip != null ? music.clip.name : "none", GameManager.Instance.GoldNum);
		GameObject car = RoleManager.Instance.CurP1;
		if (car) s.AppendFormat("car {0} facing {1:0}\n", car.transform.position, car.transform.eulerAngles.y);
		s.AppendLine("levels: " + string.Join(", ", LevelManager.Instance.LevelList.Select(l => l.name.Replace("(Clone)", "") + " " + l.transform.position.x)));
		s.AppendLine("screen:");
		foreach (GameObject o in Canvas())
		{
			Vector3 p = o.transform.position;
			if (p.x < 0 || p.x > Screen.width || p.y < 0 || p.y > Screen.height) continue;
			s.Append("  " + o.name);
			if (o.GetComponent<Text>() != null) s.Append(": " + o.GetComponent<Text>().text);
			if (o.GetComponent<Toggle>() != null) s.Append(o.GetComponent<Toggle>().isOn ? ": on" : ": off");
			if (o.GetComponent<Image>() != null && o.GetComponent<Image>().overrideSprite != null) s.Append(": [" + o.GetComponent<Image>().overrideSprite.name + "]");
			s.AppendLine();
		}
		return s.ToString();
	}

	static GameObject Child(GameObject parent, string name, Vector3 localPosition, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.transform.localPosition = localPosition;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static T Add<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name, Vector3.zero, typeof(T)).GetComponent<T>();
	}

	/// <summary>A UI object at screen position (x, y).</summary>
	static GameObject Ui(GameObject parent, string name, float x, float y, params Type[] components)
	{
		GameObject go = Child(parent, name, Vector3.zero, components);
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Box(GameObject parent, string name, Vector3 localPosition, Vector3 size, bool trigger)
	{
		GameObject go = Child(parent, name, localPosition);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	static void BuildResources()
	{
		Engine.BuildingPrefabs = true;
		foreach (string clip in new[] { "bgm_home", "game_play00", "game_play01" })
			Resources.Register("Musics/" + clip, new AudioClip { name = clip });
		Resources.Register("Skin/1/Door", new Material { name = "Door" });
		s_tileSide = Child(null, "TileSide", Vector3.zero, typeof(MeshRenderer), typeof(MeshCollider));
		s_coinEffect = Child(null, "CoinEffect", Vector3.zero);
		s_bullet = Box(null, "Bullet", Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f), true);
		s_bullet.tag = "Ball";
		s_bullet.AddComponent<Bullet>();
		s_bullet.AddComponent<Rigidbody>().useGravity = false;

		GameObject coin = Box(null, "Coin", Vector3.zero, new Vector3(1, 3, 1), true);
		coin.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
		coin.tag = "Coin";
		coin.AddComponent<Res>();
		coin.AddComponent<MeshRenderer>();
		Resources.Register("Tile/Coin", coin);

		for (int i = 1; i <= 6; i++)
		{
			GameObject car = Car("Player_" + i, "Player");
			Player player = car.AddComponent<Player>();
			player.m_arrow = Child(car, "Arrow", Vector3.zero);
			player.m_fallEffectAS = car.AddComponent<AudioSource>();
			player.m_crushWallEffectAS = car.AddComponent<AudioSource>();
			player.m_crushBallEffectAS = car.AddComponent<AudioSource>();
			player.m_flipEffectAS = car.AddComponent<AudioSource>();
			player.m_flipOverEffectAS = car.AddComponent<AudioSource>();
			player.GroundSpotLight = Child(car, "GroundSpotLight", Vector3.zero, typeof(Light));
			player.WallLight = Child(car, "WallLight", Vector3.zero, typeof(Light));
			player.WallLight.SetActive(false);
			car.AddComponent<PlayerInput>();
			CheckGround check = car.AddComponent<CheckGround>();
			check.m_bottomRay = Child(car, "BottomRay", new Vector3(0, -0.5f, 0)).transform;
			check.groundMask = 1 << GroundLayer;
			check.m_control = player;
			Resources.Register("Player/" + car.name, car);
		}

		s_simpleLevels = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			s_simpleLevels[i] = Piece("Simple" + (i + 1));
			GameObject enemy = Car("Enemy", "Enemy");
			enemy.transform.SetParent(s_simpleLevels[i].transform);
			enemy.transform.localPosition = new Vector3(4.5f, 1, 4.5f);
			enemy.transform.eulerAngles = new Vector3(0, 90, 0);
			enemy.AddComponent<Enermy>().m_arrow = Child(enemy, "Arrow", Vector3.zero);
			enemy.AddComponent<AIInput>();
		}

		Resources.Register("Level/1/Home1", Piece("Home1"));
		Type[] scripts = typeof(Level).Assembly.GetTypes();
		for (int n = 0; n <= 35; n++)
		{
			GameObject piece = Piece("Lv" + n);
			foreach (Type type in scripts.Where(t => Regex.IsMatch(t.Name, "^Lv" + n + "[A-Z]")))
			{
				GameObject holder = piece;
				if (!typeof(BaseTrigger).IsAssignableFrom(type))
					holder = Box(piece, type.Name, new Vector3(1, 1.5f, 4.5f), new Vector3(1, 2, 3), true);
				if (type == typeof(Lv0Door))
				{
					holder.AddComponent<MeshRenderer>();
					holder.AddComponent<Skin>().MaterialName = "Door";
				}
				Fill(holder.AddComponent(type), holder);
			}
			Resources.Register("Level/1/" + piece.name, piece);
		}
		Engine.BuildingPrefabs = false;
	}

	static GameObject Car(string name, string tag)
	{
		GameObject car = Box(null, name, Vector3.zero, Vector3.one, true);
		car.tag = tag;
		car.AddComponent<Rigidbody>();
		return car;
	}

	/// <summary>A blank piece: 10 × 3 ground blocks, with its Level and listener.</summary>
	static GameObject Piece(string name)
	{
		GameObject piece = new GameObject(name);
		Level level = piece.AddComponent<Level>();
		level.m_blockLen = 10;
		piece.AddComponent<OnLevelTriggerListener>();
		level.m_ground = Child(piece, "Ground", new Vector3(0, 0, 4.5f));
		for (int x = 0; x < 10; x++)
			for (int z = -1; z <= 1; z++)
			{
				GameObject block = Box(level.m_ground, "Block", new Vector3(x, 0, z), Vector3.one, false);
				block.tag = "Ground";
				block.layer = GroundLayer;
				block.AddComponent<MeshRenderer>();
				block.AddComponent<Skin>().MaterialName = "";
			}
		return piece;
	}

	/// <summary>Gives a level script's object fields blank placeholders under its holder.</summary>
	static void Fill(Component script, GameObject holder)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			Type t = f.FieldType;
			if (f.Name == "m_bullet") f.SetValue(script, s_bullet);
			else if (t == typeof(GameObject)) f.SetValue(script, Placeholder(holder, f.Name));
			else if (t == typeof(Transform)) f.SetValue(script, Parts(holder, f.Name));
			else if (t == typeof(AudioSource)) f.SetValue(script, holder.AddComponent<AudioSource>());
			else if (t == typeof(GameObject[])) f.SetValue(script, new[] { Placeholder(holder, f.Name), Placeholder(holder, f.Name) });
			else if (t == typeof(List<GameObject>)) f.SetValue(script, new List<GameObject> { Placeholder(holder, f.Name), Placeholder(holder, f.Name) });
			else if (t == typeof(List<Transform>)) f.SetValue(script, new List<Transform> { Parts(holder, f.Name), Parts(holder, f.Name) });
		}
	}

	static GameObject Placeholder(GameObject parent, string name)
	{
		GameObject go = Child(parent, name, Vector3.zero, typeof(MeshRenderer), typeof(Rigidbody));
		go.GetComponent<Rigidbody>().useGravity = false;
		return go;
	}

	static Transform Parts(GameObject parent, string name)
	{
		GameObject go = Placeholder(parent, name);
		Child(go, "1", Vector3.zero, typeof(MeshRenderer));
		Child(go, "2", Vector3.zero, typeof(MeshRenderer));
		return go.transform;
	}

	static void BuildScene(string name)
	{
		GameObject managers = new GameObject("Managers");
		GameObject stage = new GameObject("GameStage");
		ConfigManager config = Add<ConfigManager>(managers, "ConfigManager");
		config.GameStage = stage;
		config.SimpleLevelList = s_simpleLevels;
		config.ThemeId = 1;
		Add<LevelManager>(managers, "LevelManager");
		LevelArr levels = Add<LevelArr>(managers, "LevelArr");
		levels.LvList = Enumerable.Range(0, 36).Select(n => (GameObject)Resources.Load("Level/1/Lv" + n, typeof(GameObject))).ToArray();
		levels.TileSide = s_tileSide;
		ResManager res = Add<ResManager>(managers, "ResManager");
		GameObject themeObject = Child(res.gameObject, "Theme1", Vector3.zero);
		themeObject.SetActive(false);
		Theme theme = themeObject.AddComponent<Theme>();
		foreach (FieldInfo f in typeof(Theme).GetFields().Where(f => f.FieldType == typeof(List<Material>)))
			f.SetValue(theme, new List<Material> { s_blank });
		res.ThemeList = new List<GameObject> { themeObject };
		UIResManager uiRes = Add<UIResManager>(managers, "UIResManager");
		uiRes.BtnViewBox = new[] { new Sprite { name = "view0" }, new Sprite { name = "view1" }, new Sprite { name = "view2" } };
		uiRes.BtnPause = new[] { new Sprite { name = "paused" }, new Sprite { name = "running" } };
		Add<ParticleResManager>(managers, "ParticleResManager").Coin = s_coinEffect;
		Add<LocalDatalManager>(managers, "LocalDatalManager");
		RoleManager roles = Add<RoleManager>(managers, "RoleManager");
		AudioManager audio = Add<AudioManager>(managers, "AudioManager");
		audio.musicAudioSource = audio.gameObject.AddComponent<AudioSource>();
		audio.BtnEffectSource = audio.gameObject.AddComponent<AudioSource>();
		GameController controller = Add<GameController>(managers, "GameController");

		roles.DirectionalLight = Child(null, "Directional Light", Vector3.zero, typeof(Light)).GetComponent<Light>();
		GameObject camera = Child(null, "Main Camera", Vector3.zero, typeof(Camera), typeof(MainCamera), typeof(SmoothFollow));
		camera.tag = "MainCamera";
		controller.m_mainCamera = camera.GetComponent<Camera>();
		Child(null, "EventSystem", Vector3.zero, typeof(EventSystem));

		GameObject canvas = new GameObject("Canvas");
		UIManager ui = canvas.AddComponent<UIManager>();
		ui.m_uiRoot = canvas;

		ui.PanelGameHome = Ui(canvas, "PanelGameHome", 640, 360);
		PanelGameHome home = ui.PanelGameHome.AddComponent<PanelGameHome>();
		home.BtnStart = Ui(ui.PanelGameHome, "BtnStart", 640, 300, typeof(Button));
		home.BtnSound = Ui(ui.PanelGameHome, "ToggleSound", 560, 150, typeof(Toggle));
		home.BtnFB = Ui(ui.PanelGameHome, "BtnFB", 720, 150, typeof(Button));

		ui.PanelGameOn = Ui(canvas, "PanelGameOn", 640, 360);
		PanelGameOn on = ui.PanelGameOn.AddComponent<PanelGameOn>();
		on.LabelDistance = Ui(ui.PanelGameOn, "LabelDistance", 640, 650, typeof(Text));
		on.LabelBest = Ui(ui.PanelGameOn, "LabelBest", 640, 600, typeof(Text));
		on.LabelGold = Ui(ui.PanelGameOn, "LabelGold", 1180, 650, typeof(Text));
		on.LabelTutTipsBg = Ui(ui.PanelGameOn, "LabelTutTipsBg", 640, 200);
		on.LabelTutTips = Ui(ui.PanelGameOn, "LabelTutTips", 640, 200, typeof(Text));
		on.LabelTutTipsBg.SetActive(false);
		on.LabelTutTips.SetActive(false);
		on.BtnViewBox = Ui(ui.PanelGameOn, "BtnViewSwitch", 1180, 80, typeof(Button), typeof(Image));
		on.BtnPause = Ui(ui.PanelGameOn, "BtnPause", 100, 650, typeof(Button), typeof(Image));
		on.PanelPause = Ui(ui.PanelGameOn, "PanelPause", 640, 360, typeof(PanelPause));
		Ui(on.PanelPause, "BtnResume", 640, 400, typeof(Button));
		Ui(on.PanelPause, "BtnHome", 640, 300, typeof(Button));
		on.TutTips = new[] { "Hold to drive to the coin", "Let go to turn, then hold for the next coin", "Drive through the door to play" };

		ui.PanelGameOver = Ui(canvas, "PanelGameOver", 640, 360);
		PanelGameOver over = ui.PanelGameOver.AddComponent<PanelGameOver>();
		over.LabelScore = Ui(ui.PanelGameOver, "LabelScore", 640, 520, typeof(Text));
		over.LabelBest = Ui(ui.PanelGameOver, "LabelBest", 640, 440, typeof(Text));
		over.LabelNew = Ui(ui.PanelGameOver, "LabelNew", 820, 520, typeof(Text));
		over.LabelNew.GetComponent<Text>().text = "NEW";
		over.BtnRestart = Ui(ui.PanelGameOver, "BtnRestart", 640, 300, typeof(Button));
		over.BtnHomeInOver = Ui(ui.PanelGameOver, "BtnHomeInOver", 480, 300, typeof(Button));
		over.BtnSound = Ui(ui.PanelGameOver, "ToggleSoundInOver", 800, 300, typeof(Toggle));
		over.BtnFB = Ui(ui.PanelGameOver, "BtnFBInOver", 640, 160, typeof(Button));
	}
}
