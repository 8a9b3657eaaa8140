using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example program does, each time afresh: a new process's statics, empty prefs.</summary>
static class Host
{
	static Host()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
	}

	public static void Start(bool returning = false, int seed = 1)
	{
		Boot(seed, true);
		if (returning)
		{
			LocalDatalManager.Instance.IsNewUser = false;
			Boot(seed, false);
		}
	}

	/// <summary>Quits and starts again with the saved prefs.</summary>
	public static void Reboot() { Boot(1, false); }

	static void Boot(int seed, bool clearPrefs)
	{
		RuntimeHelpers.RunClassConstructor(typeof(GameManager).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(FacebookSDK).TypeHandle);
		Engine.Reset();
		if (clearPrefs) PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(seed);
		GameManager.Instance = Kept("GameManager").AddComponent<GameManager>();
		FacebookSDK.Instance = Kept("FacebookSDK").AddComponent<FacebookSDK>();
		Game.Boot();
	}

	/// <summary>What the static constructors of GameManager and FacebookSDK make, made again.</summary>
	static GameObject Kept(string name)
	{
		GameObject go = new GameObject(name);
		UnityEngine.Object.DontDestroyOnLoad(go);
		return go;
	}

	public static void Run(params string[] commands)
	{
		foreach (string c in commands) Game.Command(c);
	}

	public static GameObject Car { get { return RoleManager.Instance.CurP1; } }
	public static Player Player { get { return Car.GetComponent<Player>(); } }

	/// <summary>Taps Start and waits for the camera to settle.</summary>
	public static void Ready() { Run("click BtnStart", "wait 5"); }

	/// <summary>A returning player's car turned toward -x, driven through the Lv0 door into play.</summary>
	public static void Play()
	{
		Start(true);
		Ready();
		Face(270);
		Run("hold 0.6");
	}

	/// <summary>Turns the car to a facing, already pushing, so that it does not spin on before the next hold.</summary>
	public static void Face(float yaw)
	{
		Car.transform.eulerAngles = new Vector3(0, yaw, 0);
		Car.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Player.DoBeginMove();
	}

	public static GameObject Ui(string name) { return GameObject.Find(name); }
	public static string Text(string name) { return Ui(name).GetComponent<UnityEngine.UI.Text>().text; }
}
