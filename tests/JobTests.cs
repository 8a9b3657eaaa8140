/*
 * Boots the whole game afresh through Host for each scenario and drives it the way a player would,
 * with the text commands click, hold, wait, toggle, background and foreground, or with direct
 * frame steps. It then checks the game status, UI labels, object positions, physics state and
 * saved prefs. Each test reboots before it asserts anything, and a reboot resets the engine's
 * objects, the seeded Random and, for a new start, the prefs, so the order of tests does not
 * matter. Start(true) gives a returning player, Play drives that player's car through the Lv0 door
 * into a run, and GameOver runs the car off the track.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;
using Status = GameManager.GameStatusType;

/// <summary>One test for each job of the game, run as the example program runs it.</summary>
public class JobTests
{
	/// <summary>
	/// Looked up on every use, because each reboot makes a new tagged camera and a cached reference
	/// would point at the old one.
	/// </summary>
	static Camera Cam { get { return Camera.main; } }

	[Fact]
	public void StartShowsTheHomeScreen()
	{
		Host.Start();
		Assert.Equal(Status.GameHome, GameManager.Instance.GameStatus);
		string screen = Game.Show();
		Assert.Contains("music bgm_home", screen);
		// The home screen lists seven pieces, 10 apart toward -x, starting at x 10; only the names
		// up to -30 are fixed for seed 1.
		Assert.Contains("levels: Home1 10, Lv0 0, Lv30 -10, Simple1 -20, Simple1 -30, ", screen);
		// The piece at -40 is checked by position only, since its name depends on the seeded draw.
		Assert.Contains("-40, ", screen);
		Assert.Contains("BtnStart", screen);
		Assert.Contains("ToggleSound: on", screen);
		Assert.Contains("BtnFB", screen);
		Assert.Null(Host.Ui("PanelGameOn"));
		Assert.Null(Host.Ui("PanelGameOver"));
		Assert.Equal(7, LevelManager.Instance.LevelList.Count);
		// Each Host.Start reboots with a new seed, so at least one of seeds 1 to 4 must draw a
		// Simple2 piece; the car checks that follow see the last boot, a new player with seed 4.
		Assert.Contains(Enumerable.Range(1, 4).Select(seed => { Host.Start(false, seed); return Game.Show(); }), screen => screen.Contains("Simple2"));
		Assert.Equal(new Vector3(13, 2, 0), Host.Car.transform.position);
		Assert.Equal(90, Host.Car.transform.eulerAngles.y, 2);
		// After a second of idling, the car on the home screen must not have started spinning.
		Host.Run("wait 1");
		Assert.Equal(Vector3.zero, Host.Car.GetComponent<Rigidbody>().angularVelocity);

		// A returning player, here with seed 5, starts at 4.5 facing 215, with the directional
		// light dimmed to 0.2 and the car's wall light on.
		Host.Start(true, 5);
		Assert.Equal(new Vector3(4.5f, 2, 0), Host.Car.transform.position);
		Assert.Equal(215, Host.Car.transform.eulerAngles.y, 2);
		Assert.Equal(0.2f, RoleManager.Instance.DirectionalLight.intensity);
		Assert.True(Host.Player.WallLight.activeSelf);
	}

	[Fact]
	public void TapStartReadiesTheGame()
	{
		Host.Start();
		// On the home screen the pitch reads 325, which is -35 wrapped into [0, 360); after Start
		// it settles at 64.
		Assert.Equal(325, Cam.transform.eulerAngles.x, 2);
		Host.Ready();
		Assert.Equal(64, Cam.transform.eulerAngles.x, 2);
		Assert.True(Cam.GetComponent<SmoothFollow>().IsOpen);
		Assert.Equal(Status.GameReady, GameManager.Instance.GameStatus);
		Assert.Equal("0m", Host.Text("LabelBest"));
		Assert.Equal("Hold to drive to the coin", Host.Text("LabelTutTips"));
		// The first tutorial coin lies 3.5 m ahead of the new player's car at x 13.
		Assert.Equal(new Vector3(16.5f, 0, 0), GameObject.Find("Coin(Clone)").transform.position);

		Host.Start();
		Host.Run("click BtnStart");
		// Stepping 50 frames of 0.1 s by hand covers the same 5 s as "wait 5" and must reach the
		// same settled pitch and Ready status.
		for (int i = 0; i < 50; i++) Engine.Frame(0.1f);
		Assert.Equal(64, Cam.transform.eulerAngles.x, 2);
		Assert.Equal(Status.GameReady, GameManager.Instance.GameStatus);
	}

	[Fact]
	public void HoldingDrivesAndLettingGoSpins()
	{
		Host.Start(true);
		// Before Start is tapped, holding does not drive, so the returning car stays at x 4.5.
		Host.Run("hold 1");
		Assert.Equal(4.5f, Host.Car.transform.position.x, 3);
		Host.Ready();
		Host.Face(270);
		Host.Run("hold 1");
		Rigidbody body = Host.Car.GetComponent<Rigidbody>();
		// One second of holding while facing 270 builds a speed of about 10.5 to 11.1, almost all
		// of it toward -x, and the car does not spin while held.
		Assert.InRange(body.velocity.magnitude, 10.5f, 11.1f);
		Assert.True(body.velocity.x < -10.5f);
		Assert.Equal(Vector3.zero, body.angularVelocity);
		Host.Run("wait 0.1");
		// Letting go sets a spin of 4 rad/s about y, about 229 degrees a second, and the car then
		// loses speed.
		Assert.Equal(4, body.angularVelocity.y, 3);
		float speed = body.velocity.magnitude;
		Host.Run("wait 0.1");
		Assert.True(body.velocity.magnitude < speed);

		GameObject enemy = Engine.Objects.First(o => o.tag == "Enemy");
		// Placing the car on an enemy makes their boxes overlap on the next step, and that contact
		// freezes both cars for a while.
		Host.Car.transform.position = enemy.transform.position;
		Host.Run("wait 0.02");
		Assert.True(enemy.GetComponent<Enermy>().FreezeMoveTime > 0);
		Assert.True(Host.Player.FreezeMoveTime > 0);
	}

	[Fact]
	public void TutorialCoinsTeachTurningAndEndTheNewPlayer()
	{
		Host.Start();
		Host.Ready();
		GameObject door = GameObject.Find("Lv0Door");
		Host.Car.transform.position = door.transform.position;
		// During the tutorial the door does not start the game and stays up at y 1.5.
		Host.Run("wait 0.5");
		Assert.Equal(Status.GameReady, GameManager.Instance.GameStatus);
		Assert.Equal(1.5f, door.transform.position.y, 3);

		Host.Car.transform.position = new Vector3(13, 0.9f, 0);
		// From x 13, half a second of holding covers the 3.5 m to the first coin, which pays one
		// gold and changes the tip.
		Host.Run("hold 0.5");
		Assert.Equal(1, GameManager.Instance.GoldNum);
		Assert.Equal("Let go to turn, then hold for the next coin", Host.Text("LabelTutTips"));
		Host.Run("wait 0.1");
		Assert.Equal(4, Host.Car.GetComponent<Rigidbody>().angularVelocity.y, 3);
		GameObject coin2 = GameObject.Find("Coin(Clone)");
		// The second tutorial coin appears at x 6, behind the car, so the player must turn to
		// reach it.
		Assert.Equal(new Vector3(6, 0, 0), coin2.transform.position);
		Assert.NotNull(coin2.GetComponent<TutCoin2>());
		Assert.True(LocalDatalManager.Instance.IsNewUser);
		Host.Car.transform.position = new Vector3(6, 0.9f, 0);
		Host.Run("wait 0.1");
		// Reaching the second coin ends the new-player state and points the player to the door.
		Assert.False(LocalDatalManager.Instance.IsNewUser);
		Assert.Equal("Drive through the door to play", Host.Text("LabelTutTips"));
		Host.Car.transform.position = door.transform.position;
		Host.Run("wait 1.5");
		Assert.Equal(Status.GameOn, GameManager.Instance.GameStatus);
		// Once the run begins, the tip slides off past the right edge of the screen and its
		// background off past the left.
		Assert.True(Host.Ui("LabelTutTips").transform.position.x > Screen.width);
		Assert.True(Host.Ui("LabelTutTipsBg").transform.position.x < 0);
	}

	[Fact]
	public void TheLv0DoorBeginsTheRun()
	{
		Host.Play();
		Assert.Equal(Status.GameOn, GameManager.Instance.GameStatus);
		// Entering the run switches the music to a game_play0 clip and records the car's height as
		// the role's current height.
		Assert.StartsWith("game_play0", AudioManager.Instance.musicAudioSource.clip.name);
		Assert.Equal(Host.Car.transform.position.y, RoleManager.Instance.CurRolePosY, 2);
		Host.Run("wait 2");
		// Two seconds into the run, the door has sunk from 1.5 to -1.
		Assert.Equal(-1f, GameObject.Find("Lv0Door").transform.position.y, 3);

		Host.Start(true);
		Host.Ready();
		// A Lv1 piece is spawned far from the track at x 100; one short wait lets it run a frame
		// before the car is put on its Lv1Move object.
		GameObject piece = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Level/1/Lv1", typeof(GameObject)), new Vector3(100, 0, -4.5f), Quaternion.identity);
		Host.Run("wait 0.1");
		Host.Car.transform.position = GameObject.Find("Lv1Move").transform.position;
		Host.Run("wait 0.1");
		// Touching Lv1Move starts the run too and switches the music type to play.
		Assert.Equal(Status.GameOn, GameManager.Instance.GameStatus);
		Assert.Equal(MusicType.MusicPlay, AudioManager.Instance.MusicType);
	}

	[Fact]
	public void TheScoreCountsMetresTowardMinusX()
	{
		Host.Play();
		Host.Run("hold 2.5", "wait 2");
		float x = Host.Car.transform.position.x;
		Assert.True(x < -20);
		// The distance label shows whole metres toward -x, plus a size tag: at x -23.4 it reads
		// "23<size=35>m</size>".
		Assert.Equal(Mathf.FloorToInt(-x) + "<size=35>m</size>", Host.Text("LabelDistance"));
		Assert.Contains("LabelDistance: " + Mathf.FloorToInt(-x) + "<size=35>m</size>", Game.Show());
		GameManager.Instance.GameStatus = Status.GameReady;
		// Leaving GameOn clears the label by the next frame.
		Host.Run("wait 0.05");
		Assert.Equal("", Host.Text("LabelDistance"));
	}

	[Fact]
	public void PassingPiecesChainsNewOnes()
	{
		Host.Play();
		Level[] before = LevelManager.Instance.LevelList.ToArray();
		Host.Run("hold 1.2", "wait 1");
		// After 1.2 s of holding and a second of coasting, the car is between x -19 and -11.
		Assert.InRange(Host.Car.transform.position.x, -19, -11);
		Level[] now = LevelManager.Instance.LevelList.ToArray();
		// The list still holds seven pieces, now from -20 to -80 in steps of -10, so the three
		// pieces the car passed were dropped and three were added at the far end.
		Assert.Equal(7, now.Length);
		Assert.Equal(-20, now[0].transform.position.x);
		for (int i = 1; i < now.Length; i++) Assert.Equal(now[i - 1].transform.position.x - 10, now[i].transform.position.x);
		// The added pieces, indices 4 to 6 at -60, -70 and -80, are never the Lv0 start piece.
		Assert.DoesNotContain("Lv0(Clone)", now.Skip(4).Select(l => l.name));
		// The pieces that stood at 10, 0 and -10 are marked dead on both their listener and their
		// Level, yet their objects still exist.
		foreach (Level retired in before.Where(l => l.transform.position.x > -20))
		{
			Assert.True(retired.GetComponent<OnLevelTriggerListener>().IsDead);
			Assert.True(retired.IsDead);
			Assert.True(retired);
		}
		// The car has been on the Lv30 piece, but not yet on the piece now at -30.
		Assert.True(before.First(l => l.name == "Lv30(Clone)").GetComponent<OnLevelTriggerListener>().OnLevel);
		Assert.False(now[1].GetComponent<OnLevelTriggerListener>().OnLevel);
	}

	static GameObject Coin(Vector3 position)
	{
		// Spawns the coin prefab at a world position, with no rotation.
		return (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Tile/Coin", typeof(GameObject)), position, Quaternion.identity);
	}

	[Fact]
	public void CoinsPayAndSpin()
	{
		Host.Start(true);
		GameManager.Instance.GoldNum = 3;
		// Setting GoldNum updates the gold label straight away, even before Start is tapped.
		Assert.Equal("3", UIManager.Instance.PanelGameOn.GetComponent<PanelGameOn>().LabelGold.GetComponent<Text>().text);
		GameObject coin = Coin(new Vector3(4.5f, 0, 0));
		// A coin placed at the returning car's x 4.5 is collected within a frame; it pays one
		// gold, is destroyed and leaves its effect where it stood.
		Host.Run("wait 0.1");
		Assert.Equal(4, GameManager.Instance.GoldNum);
		Assert.False(coin);
		Assert.Equal(new Vector3(4.5f, 0, 0), GameObject.Find("CoinEffect(Clone)").transform.position);
		Host.Ready();
		Assert.Equal("4", Host.Text("LabelGold"));

		// A coin tagged CoinBox pays its CoinNum; the next test step shows it does not spin.
		GameObject box = Coin(new Vector3(40, 0, 0));
		box.tag = "CoinBox";
		box.GetComponent<Res>().CoinNum = 5;
		coin = Coin(new Vector3(60, 0, 0));
		GameObject spinner = new GameObject("GoldCoin");
		spinner.AddComponent<GoldCoin>();
		Host.Run("wait 0.25");
		// After 0.25 s the plain coin has turned 90 degrees about y, which is 360 degrees a
		// second; the spinner has turned 135 about z, which is 540 a second.
		Assert.Equal(90, coin.transform.eulerAngles.y, 1);
		Assert.Equal(0, box.transform.eulerAngles.y, 1);
		Assert.Equal(135, spinner.transform.eulerAngles.z, 1);
		Host.Car.transform.position = new Vector3(40, 0.9f, 0);
		Host.Run("wait 0.1");
		// The box pays 5, so the count goes from 4 to 9.
		Assert.Equal(9, GameManager.Instance.GoldNum);
		Assert.Equal("9", Host.Text("LabelGold"));
	}

	[Fact]
	public void FallingOffEndsTheGame()
	{
		Host.Play();
		Host.Run("hold 0.5");
		Host.Face(0);
		// Turning to +z drives the car off the side of the track, and it is dead within 0.8 s.
		Host.Run("hold 0.4", "wait 0.4");
		Assert.True(Host.Player.IsDead);
		GameObject car = Host.Car;
		// Death does not end the game at once; the switch to GameOver comes within the next 2 s.
		Assert.Equal(Status.GameOn, GameManager.Instance.GameStatus);
		Host.Run("wait 2");
		Assert.Equal(Status.GameOver, GameManager.Instance.GameStatus);
		Assert.False(Cam.GetComponent<SmoothFollow>().IsOpen);
		int score = GameManager.Instance.CurScore;
		Assert.True(score > 0);
		// This is the first run after a fresh start, so the score is also the new best, and the
		// over screen marks it with LabelNew.
		Assert.Equal(score, LocalDatalManager.Instance.BestScore);
		Assert.Null(Host.Ui("PanelGameOn"));
		Host.Run("wait 1");
		Assert.Equal(score + "<size=40>m</size>", Host.Text("LabelScore"));
		Assert.Equal(score + "<size=30>m</size>", Host.Text("LabelBest"));
		Assert.NotNull(Host.Ui("LabelNew"));
		// The dead car lives on briefly, until about 1.2 s more have passed.
		Assert.True(car);
		Host.Run("wait 1.2");
		Assert.False(car);
	}

	static void GameOver()
	{
		// Turns to +z right at the door and drives 0.4 s off the side; the 3 s wait lets the
		// delayed switch to GameOver arrive.
		Host.Play();
		Host.Face(0);
		Host.Run("hold 0.4", "wait 3");
		Assert.Equal(Status.GameOver, GameManager.Instance.GameStatus);
	}

	[Fact]
	public void RestartLoadsStraightIntoPlay()
	{
		GameOver();
		// The helper's run ends without a LabelNew.
		Assert.Null(Host.Ui("LabelNew"));
		GameObject car = Host.Car;
		Host.Run("click BtnRestart", "wait 0.1");
		Assert.Null(Host.Ui("PanelGameHome"));
		Assert.NotNull(Host.Ui("PanelGameOn"));
		Assert.Null(Host.Ui("PanelGameOver"));
		Assert.True(Cam.GetComponent<SmoothFollow>().IsOpen);
		// Restart skips the home screen: a new car is made and the follow camera targets it.
		Assert.True(Host.Car && Host.Car != car);
		Assert.Equal(Host.Car.transform, Cam.GetComponent<SmoothFollow>().Target);
	}

	[Fact]
	public void HomeReturnsToTheHomeScreen()
	{
		GameOver();
		Host.Run("click BtnHomeInOver", "wait 0.1");
		Assert.NotNull(Host.Ui("BtnStart"));
		Assert.Null(Host.Ui("PanelGameOn"));
		// Returning home from the over screen leaves time running at normal speed.
		Assert.Equal(1, Time.timeScale);

		GameOver();
		Host.Run("click BtnRestart", "wait 0.1", "click BtnPause", "click BtnHome", "wait 0.1");
		// Home from the pause panel restores timeScale to 1 too, even though pausing set it to 0.
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Host.Ui("BtnStart"));
		Assert.Null(Host.Ui("PanelGameOn"));
		Assert.Equal(Status.GameHome, GameManager.Instance.GameStatus);
		// On the home screen, holding does not drive the car.
		Host.Run("hold 1");
		Assert.Equal(4.5f, Host.Car.transform.position.x, 2);
	}

	[Fact]
	public void PauseStopsTimeAndShowsThePanel()
	{
		Host.Start(true);
		Host.Ready();
		Host.Run("click BtnPause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("paused", Host.Ui("BtnPause").GetComponent<Image>().overrideSprite.name);
		Assert.NotNull(Host.Ui("PanelPause"));
		Vector3 car = Host.Car.transform.position;
		Host.Run("hold 0.3");
		// With time stopped, holding does not move the car.
		Assert.Equal(car, Host.Car.transform.position);
		// The pause button keeps growing while timeScale is 0, so its pulse goes on with time
		// stopped; after resuming it settles back to scale one.
		Assert.True(Host.Ui("BtnPause").transform.localScale.x > 1.1f);
		Host.Run("click BtnPause");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Host.Ui("PanelPause"));
		Host.Run("wait 0.3");
		Assert.Equal(Vector3.one, Host.Ui("BtnPause").transform.localScale);
		// Resume closes the panel and restarts time, just as a second press of pause does.
		Host.Run("click BtnPause", "click BtnResume");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Host.Ui("PanelPause"));
	}

	[Fact]
	public void ViewSwitchStepsTheCamera()
	{
		Host.Start(true);
		Vector3[] places = { new Vector3(14.5f, 9.5f, 2.15f), new Vector3(9.5f, 16, 4.7f), new Vector3(12.32f, 14.51f, 10.81f) };
		for (int view = 0; view < 3; view++)
		{
			LocalDatalManager.Instance.ViewType = view;
			// Each stored view type puts the home camera at a fixed spot, applied by UpdatePos and
			// one short wait.
			Cam.GetComponent<MainCamera>().UpdatePos();
			Host.Run("wait 0.05");
			Assert.Equal(places[view], Cam.transform.position);
		}
		LocalDatalManager.Instance.ViewType = 1;
		Host.Ready();
		int[] views = { 2, 0, 1 };
		float[] angles = { 51, 35, 64 };
		float[] distances = { 10, 10, 5 };
		for (int i = 0; i < 3; i++)
		{
			// Starting from view 1, each click moves to the next view, 1 to 2 to 0 to 1, and saves
			// it in both the data manager and the prefs. It also sets the button's sprite, the
			// camera's pitch of 51, 35 or 64, the follow distance of 10, 10 or 5, and the overlook
			// flag, which is on for all but view 2.
			Host.Run("click BtnViewSwitch");
			Assert.Equal(views[i], LocalDatalManager.Instance.ViewType);
			Assert.Equal(views[i], PlayerPrefs.GetInt("DNHpOio3"));
			Assert.Equal("view" + views[i], Host.Ui("BtnViewSwitch").GetComponent<Image>().overrideSprite.name);
			Assert.Equal(angles[i], Cam.transform.eulerAngles.x, 2);
			Assert.Equal(distances[i], Cam.GetComponent<SmoothFollow>().Distance);
			Assert.Equal(views[i] != 2, Cam.GetComponent<SmoothFollow>().IsOverLook);
		}
	}

	[Fact]
	public void SoundToggleSilencesAndResumesMusic()
	{
		Host.Start(true);
		AudioSource music = AudioManager.Instance.musicAudioSource;
		Assert.True(music.isPlaying);
		Host.Run("toggle ToggleSound off", "wait 0.1");
		Assert.False(LocalDatalManager.Instance.EnableMusic);
		Assert.False(music.isPlaying);
		Host.Run("click BtnStart");
		// With sound off, the button click sound and other effects do not play either.
		Assert.False(AudioManager.Instance.BtnEffectSource.isPlaying);
		AudioManager.Instance.PlayEffect(Host.Player.m_fallEffectAS);
		Assert.False(Host.Player.m_fallEffectAS.isPlaying);
		Host.Run("toggle ToggleSound on", "wait 0.1");
		Assert.True(music.isPlaying);
		// Turning sound back on resumes the home music.
		Assert.Equal("bgm_home", music.clip.name);

		GameOver();
		// The toggle on the over screen changes the same music setting.
		Host.Run("toggle ToggleSoundInOver off");
		Assert.False(LocalDatalManager.Instance.EnableMusic);
	}

	static string Output(Action action)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		// Console.Out is restored even if the action throws, so a failing call does not swallow
		// the output of later tests.
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	[Fact]
	public void FacebookOpensThePageAndActivatesTheApp()
	{
		Host.Start();
		Assert.Contains("OpenURL: https://social.example/gamepage", Output(() => Host.Run("click BtnFB")));
		// Going to the background does not activate the app; coming back to the foreground does.
		Assert.DoesNotContain("ActivateApp", Output(() => Host.Run("background")));
		Assert.Contains("FB.ActivateApp", Output(() => Host.Run("foreground")));
		// A failed login logs a warning that carries the result's error text.
		Assert.Contains("Warning: login refused", Output(() => FacebookSDK.Instance.LogInCallBack(new FBResult("", "login refused"))));
		GameOver();
		Assert.Contains("OpenURL: https://social.example/gamepage", Output(() => Host.Run("click BtnFBInOver")));
	}

	static void AssertNewPlayerData(bool music)
	{
		// New-player defaults: new user, best 0, view 1; the music setting is passed in because a
		// data reset keeps it.
		Assert.True(LocalDatalManager.Instance.IsNewUser);
		Assert.Equal(0, LocalDatalManager.Instance.BestScore);
		Assert.Equal(1, LocalDatalManager.Instance.ViewType);
		Assert.Equal(music, LocalDatalManager.Instance.EnableMusic);
	}

	[Fact]
	public void FirstRunOrNewDataVersionSavesNewPlayerData()
	{
		Host.Start();
		AssertNewPlayerData(true);
		LocalDatalManager.Instance.EnableMusic = false;
		LocalDatalManager.Instance.BestScore = 9;
		LocalDatalManager.Instance.ViewType = 2;
		LocalDatalManager.Instance.IsNewUser = false;
		// A reboot keeps the prefs, so the changes made above survive it.
		Host.Reboot();
		Assert.False(LocalDatalManager.Instance.IsNewUser);
		Assert.Equal(9, LocalDatalManager.Instance.BestScore);
		FieldInfo version = typeof(LocalDatalManager).GetField("KDataVersion", BindingFlags.NonPublic | BindingFlags.Static);
		// A higher data version makes the next boot save new-player data again, though the music
		// setting stays off.
		version.SetValue(null, 2);
		try
		{
			Host.Reboot();
		}
		finally
		{
			// The field is static and outlives this test, so it is set back even if the reboot
			// throws.
			version.SetValue(null, 1);
		}
		AssertNewPlayerData(false);
	}

	[Fact]
	public void AiCarsPushTowardThePlayerOnlyInPlay()
	{
		Host.Start(true, 2);
		GameObject enemy = Engine.Objects.First(o => o.tag == "Enemy");
		Host.Run("wait 3");
		// On the home screen the enemy does not move for 3 s.
		Assert.Equal(0, enemy.GetComponent<Rigidbody>().velocity.magnitude, 3);

		Host.Play();
		enemy = Engine.Objects.First(o => o.tag == "Enemy");
		int pushes = 0;
		// pushEnd starts at -10, not -1, so a push on frame 0 counts as a new push rather than the
		// continuation of one.
		float pushEnd = -10, shortestRest = 10, fastest = 0;
		for (int frame = 0; frame < 600; frame++)
		{
			// Each frame the car is kept 4 m on the enemy's +x side, and a frame counts as pushing
			// when the enemy does not spin.
			Host.Car.transform.position = enemy.transform.position + new Vector3(4, 0, 0);
			Host.Run("wait 0.0167");
			bool pushing = enemy.GetComponent<Rigidbody>().angularVelocity.y == 0;
			if (pushing && pushEnd != frame - 1)
			{
				// A rest is the gap from the end of one push to the start of the next, in seconds
				// at 60 frames a second: a push ending on frame 100 and the next starting on frame
				// 190 gives 1.5 s. The first push has no rest before it.
				if (pushes++ > 0) shortestRest = Math.Min(shortestRest, (frame - pushEnd) / 60f);
			}
			if (pushing) pushEnd = frame;
			fastest = Math.Max(fastest, enemy.GetComponent<Rigidbody>().velocity.x);
		}
		// Over about 10 s of play the enemy must push at least twice, reach more than 1 m/s toward
		// +x, and rest at least 1.2 s between pushes.
		Assert.True(pushes >= 2);
		Assert.True(fastest > 1);
		Assert.True(shortestRest >= 1.2f);
	}

	[Fact]
	public void ThemeAndSkinsDressTheTrack()
	{
		Host.Start(true);
		Assert.True(ResManager.Instance.ThemeList[0].activeSelf);
		// Index 1 of the list is the Lv0 piece, whose first ground tile uses the theme's first
		// ground material.
		Level lv0 = LevelManager.Instance.LevelList[1];
		Assert.Equal(Theme.Instance.Ground[0], lv0.m_ground.transform.Cast<Transform>().First().GetComponent<MeshRenderer>().sharedMaterial);
		Assert.Equal("Door", GameObject.Find("Lv0Door").GetComponent<MeshRenderer>().sharedMaterial.name);
		Assert.Equal(3, Engine.Objects.Count(o => o.name == "TileSide(Clone)"));
		// There are three side tiles, each under a parent at local x 9.
		Assert.All(Engine.Objects.Where(o => o.name == "TileSide(Clone)"), t => Assert.Equal(9, t.transform.parent.localPosition.x));

		Material ball = new Material { name = "Ball" };
		// With only one ball material in the list, whichever index the skin picks gives that
		// material.
		Theme.Instance.Ball = new System.Collections.Generic.List<Material> { ball };
		GameObject go = new GameObject("Ball");
		go.tag = "Ball";
		go.AddComponent<MeshRenderer>();
		go.AddComponent<Skin>().MaterialName = "";
		Host.Run("wait 0.02");
		Assert.Equal(ball, go.GetComponent<MeshRenderer>().sharedMaterial);
	}

	[Fact]
	public void CarPosesAndCarChange()
	{
		Host.Start(true);
		Player player = Host.Player;
		// The battle pose faces 0 and shows the arrow; idle returns to 215 and hides it.
		player.OnStatusBattle();
		Assert.Equal(0, Host.Car.transform.eulerAngles.y, 2);
		Assert.True(player.m_arrow.activeSelf);
		player.OnStatusIdle();
		Assert.Equal(215, Host.Car.transform.eulerAngles.y, 2);
		Assert.False(player.m_arrow.activeSelf);

		Host.Play();
		// Picks the next role index, wrapping from 6 to 1: index 3 gives 4, and 6 gives 1.
		int other = RoleManager.Instance.CurRoleIndex % 6 + 1;
		GameObject old = Host.Car;
		RoleManager.Instance.ChangeP1(other);
		Host.Run("wait 0.1");
		// The old car is destroyed, and the role manager and the follow camera both move to the
		// new one.
		Assert.False(old);
		Assert.Equal("Player_" + other + "(Clone)", Host.Car.name);
		Assert.Equal(other, RoleManager.Instance.CurRoleIndex);
		Assert.Equal(Host.Car.transform, RoleManager.Instance.CurP1Transform);
		Assert.Equal(Host.Car.transform, Cam.GetComponent<SmoothFollow>().Target);
		Host.Car.transform.position = new Vector3(-7.5f, 0.9f, 0);
		Host.Run("wait 0.1");
		// At x -7.5 the score is 7, the whole metres toward -x.
		Assert.Equal(7, GameManager.Instance.CurScore);
		Host.Car.transform.position = new Vector3(-7.5f, -5, 10);
		Host.Run("wait 0.1");
		// Far below and beside the track, the new car dies within a frame.
		Assert.True(Host.Player.IsDead);
	}

	[Fact]
	public void EventListenersRunOnTheirEvent()
	{
		Host.Start();
		GameObject go = new GameObject("Target");
		int clicks = 0;
		// Adding a listener gives the object an event trigger, and asking again returns that same
		// trigger.
		go.GetEventTrigger().AddEventListener(EventTriggerType.PointerClick, data => clicks++);
		EventTrigger trigger = go.GetComponent<EventTrigger>();
		trigger.Execute(EventTriggerType.PointerDown, new BaseEventData(EventSystem.current));
		// A listener runs only for its own event type, so PointerDown leaves the count at 0.
		Assert.Equal(0, clicks);
		trigger.Execute(EventTriggerType.PointerClick, new BaseEventData(EventSystem.current));
		Assert.Equal(1, clicks);
		Assert.Same(trigger, go.GetEventTrigger());
	}
}
