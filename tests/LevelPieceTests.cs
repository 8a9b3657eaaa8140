/*
 * Runs level prefabs and bare level parts through their lifetime and checks what their scripts do.
 * The first test spawns every listed piece at x = -1000 - 100k, far from the car's reset point at
 * x 4.5, so bullets can be told apart by their x column. It then waits, fires each piece's trigger
 * check, touches each switch and finally retires all pieces, asserting on bullets, tween end
 * points, velocities and destroyed objects at each stage. The second test builds an emitter,
 * colour switch, cave and ground by hand. Pieces is static state filled by the first test and read
 * through X and Script.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What each level script does when its piece is reached, touched or retired.</summary>
public class LevelPieceTests
{
	/// <summary>
	/// Piece numbers loaded from Level/1/Lv&lt;n&gt;; the index k sets the spawn x, so piece 1 sits
	/// at -1000 and piece 35, at index 24, at -3400.
	/// </summary>
	static readonly int[] Numbers = { 1, 2, 3, 6, 7, 8, 9, 10, 13, 14, 15, 19, 20, 21, 22, 23, 25, 26, 27, 28, 30, 32, 33, 34, 35 };
	/// <summary>
	/// Maps piece number to its spawned instance; it is cleared and refilled at the start of the
	/// first test, so the helpers only work after that loop.
	/// </summary>
	static readonly Dictionary<int, GameObject> Pieces = new Dictionary<int, GameObject>();

	static float X(int n) { return Pieces[n].transform.position.x; }

	/// <summary>
	/// Looks for T on the piece root first and otherwise on the direct child named after the type,
	/// e.g. Script&lt;Lv33Switch&gt;(33) reads the child "Lv33Switch".
	/// </summary>
	static T Script<T>(int n) where T : Component
	{
		return Pieces[n].GetComponent<T>() ?? Part(Pieces[n], typeof(T).Name).GetComponent<T>();
	}

	/// <summary>
	/// Searches direct children only, by exact name; First throws when nothing matches, which fails
	/// the test.
	/// </summary>
	static GameObject Part(GameObject parent, string name)
	{
		return parent.transform.Cast<Transform>().First(t => t.name == name).gameObject;
	}

	/// <summary>
	/// The x window is widened by 0.01 each side, so Bullets(x, x) picks bullets on exactly that
	/// column; ToList fixes the result before later waits move things.
	/// </summary>
	static IEnumerable<GameObject> Bullets(float from, float to)
	{
		return Engine.Objects.Where(o => o.name == "Bullet(Clone)" && o.transform.position.x >= from - 0.01f && o.transform.position.x <= to + 0.01f).ToList();
	}

	/// <summary>
	/// The car is placed on the box's centre and one short wait lets the box's trigger react.
	/// </summary>
	static void Touch(GameObject box)
	{
		Host.Car.transform.position = box.transform.position;
		Host.Run("wait 0.05");
	}

	[Fact]
	public void LevelPiecesMoveShootSpinDropAndClear()
	{
		Host.Start(true);
		Pieces.Clear();
		for (int k = 0; k < Numbers.Length; k++)
			Pieces[Numbers[k]] = (GameObject)Object.Instantiate(Resources.Load("Level/1/Lv" + Numbers[k], typeof(GameObject)), new Vector3(-1000 - 100 * k, 0, -4.5f), Quaternion.identity);
		Object.Destroy(Part(Pieces[1], "Lv1Move"));
		Host.Run("wait 2");

		// Emitters that need no signal shoot at their intervals; the others wait.
		Assert.Equal(3, Bullets(X(2), X(2)).Count());
		Assert.Single(Bullets(X(2) + 1, X(2) + 1));
		Assert.Single(Bullets(X(23), X(23)));
		Assert.Single(Bullets(X(27) + 1, X(27) + 50));
		// Pieces 26 and 35 have fired nothing yet, since they wait for a signal.
		Assert.Empty(Bullets(X(26), X(26)));
		Assert.Empty(Bullets(X(35) + 1, X(35) + 50));
		Lv33Switch fans = Script<Lv33Switch>(33);
		Assert.Equal(Vector3.zero, fans.m_wind1.GetComponent<Rigidbody>().angularVelocity);

		// Each piece is handed its own transform, so every piece acts as reached in the same step.
		foreach (int n in Numbers) Pieces[n].GetComponent<Level>().CheckTriggerLevel(Pieces[n].transform);
		Host.Run("wait 0.05");
		Assert.Single(Bullets(X(28) + 0.1f, X(28) + 10));
		Vector3 fanPlace = fans.m_wind1.transform.position;
		int[] switches = { 1, 13, 19, 33, 34, 35 };
		string[] boxes = { "Lv1Switch", "Lv13BridgeSwitch", "Lv19Door", "Lv33Switch", "Lv34Switch", "Lv35Switch" };
		// switches and boxes are parallel arrays pairing a piece number with the name of its
		// switch child.
		for (int i = 0; i < switches.Length; i++) Touch(Part(Pieces[switches[i]], boxes[i]));
		// Moving the car back to x 4.5 keeps it off every switch box during the 2.5-second wait.
		Host.Car.transform.position = new Vector3(4.5f, 1, 0);
		Host.Run("wait 2.5");

		// Tweens end on their targets.
		Assert.All(Script<Lv1Trigger>(1).m_tileList, go => Assert.Equal(0, go.transform.position.z, 3));
		Assert.Equal(-1.5f, Script<Lv9Trigger>(9).m_leftWall[0].transform.position.z, 3);
		Assert.Equal(-7.5f, Script<Lv9Trigger>(9).m_rightWall[1].transform.position.z, 3);
		Assert.Equal(1, Script<Lv14Trigger>(14).m_bounceList[0].transform.position.y, 3);
		Assert.Equal(-0.75f, Script<Lv15Trigger>(15).m_switch.transform.position.z, 3);
		Assert.Equal(-0.75f, Script<Lv20Trigger>(20).m_switch.position.z, 3);
		Lv19Trigger lv19 = Script<Lv19Trigger>(19);
		Assert.Equal(0.51f, lv19.m_door.localScale.y, 3);
		Assert.All(lv19.m_rightWalls.Cast<Transform>(), t => Assert.Equal(1, (t.rotation * Vector3.up).y, 3));
		Assert.All(lv19.m_leftWalls.Cast<Transform>(), t => Assert.Equal(-1, (t.rotation * Vector3.up).y, 3));
		Assert.Equal(-1, Part(Pieces[19], "Lv19Door").transform.position.y, 3);
		Lv1Switch lv1 = Script<Lv1Switch>(1);
		Assert.Equal(-4.5f, lv1.m_moveGoList1_1.Cast<Transform>().First().position.z, 3);
		Assert.Equal(0.5f, lv1.m_moveGoList5_2.Cast<Transform>().Last().position.z, 3);
		foreach (GameObject lever in new[] { lv1.m_control, Script<Lv13BridgeSwitch>(13).m_control, Script<Lv34Switch>(34).m_control })
			Assert.Equal(330, lever.transform.eulerAngles.x, 2);
		Assert.Equal(3.75f, Script<Lv34Switch>(34).m_switch.transform.position.z, 3);
		Assert.Equal(X(35) - 1.5f, Script<Lv35Switch>(35).m_door.transform.position.x, 3);

		// Emitters that wait for the piece or its switch shoot now.
		Assert.Equal(12, Bullets(X(26), X(26)).Count());
		Assert.Single(Bullets(X(35) + 1, X(35) + 50));

		// Moving and spinning parts.
		GameObject[] bridges = Pieces[6].transform.Cast<Transform>().Where(t => t.name == "m_movinBridge(Clone)").Select(t => t.gameObject).ToArray();
		Assert.Equal(2, bridges.Length);
		Assert.All(bridges, b => Assert.Equal(-2, b.GetComponent<Rigidbody>().velocity.z));
		Assert.True(bridges[0].transform.position.z < 5.5f - 4);
		Assert.All(Script<Lv7Trigger>(7).m_windList, w => Assert.NotEqual(0, w.transform.eulerAngles.y));
		Rigidbody tile = Script<Lv32Trigger>(32).m_tile.GetComponent<Rigidbody>();
		Assert.Equal(4, Mathf.Abs(tile.velocity.z));
		// Piece 32's tile moves at 4 units per second along z in either direction and stays within
		// local z -7.2 to 0.2.
		Assert.InRange(tile.transform.localPosition.z, -7.2f, 0.2f);
		Assert.Equal(4, fans.m_wind1.GetComponent<Rigidbody>().angularVelocity.y);
		Assert.Equal(-4, fans.m_wind2.GetComponent<Rigidbody>().angularVelocity.y);
		Assert.NotEqual(0, fans.m_wind1.transform.eulerAngles.y);
		// The fan's position matches the one taken before the switches, so it spins in place.
		Assert.Equal(fanPlace, fans.m_wind1.transform.position);

		// The cave's blocks fall.
		Transform cave = Script<Lv3Trigger>(3).m_cave;
		Assert.All(cave.Cast<Transform>(), block => Assert.True(block.position.y < -5));

		// Retiring stops the emitters of the dead pieces, clears the balls and stops the bridges.
		List<GameObject> before = Bullets(-5000, 5000).ToList();
		foreach (int n in Numbers) Pieces[n].GetComponent<Level>().DestroySelf();
		Host.Run("wait 0.1");
		before.AddRange(Bullets(-5000, 5000));
		Host.Run("wait 1.1");
		// A destroyed Unity object tests false, so the balls of pieces 8 and 10 are gone within
		// 1.2 s while piece 21's first ball still exists then.
		Assert.All(Script<Lv8Trigger>(8).m_balls.Concat(Script<Lv10Trigger>(10).m_balls), b => Assert.False(b));
		Assert.True(Script<Lv21Trigger>(21).m_balls[0]);
		Assert.Equal(Vector3.zero, tile.velocity);
		Host.Run("wait 2.5");
		List<GameObject> after = Bullets(-5000, 5000).Except(before).ToList();
		// New bullets on the columns of pieces 2, 23 and 26 would mean those emitters kept firing;
		// the emitter one unit right of piece 2 still fires.
		Assert.DoesNotContain(after, b => b.transform.position.x == X(2) || b.transform.position.x == X(23) || b.transform.position.x == X(26));
		Assert.Contains(after, b => b.transform.position.x == X(2) + 1);
		Host.Run("wait 1.5");
		GameObject[][] balls = { Script<Lv15Trigger>(15).m_balls, Script<Lv20Trigger>(20).m_balls, Script<Lv21Trigger>(21).m_balls,
			Script<Lv22Trigger>(22).m_balls, Script<Lv25Trigger>(25).m_balls, Script<Lv26Trigger>(26).m_balls,
			Script<Lv28Trigger>(28).m_balls, Script<Lv30Trigger>(30).m_balls, Script<Lv34Trigger>(34).m_balls };
		Assert.All(balls.SelectMany(b => b), b => Assert.False(b));
		Assert.All(bridges, b => Assert.False(b));
		// The cave transform of piece 3 has been destroyed with its piece.
		Assert.False(cave);
	}

	[Fact]
	public void StandalonePartsShootSwitchFallAndSpawn()
	{
		Host.Start(true);
		GameObject emitter = new GameObject("Emitter");
		emitter.transform.position = new Vector3(3000, 0, 0);
		// The emitter at x 3000 borrows the bullet prefab from piece 2's trigger script.
		emitter.AddComponent<Emitter>().m_bullet = ((GameObject)Resources.Load("Level/1/Lv2", typeof(GameObject))).GetComponent<Lv2Trigger>().m_bullet;
		GameObject ball = new GameObject("ColorBall");
		ball.AddComponent<MeshRenderer>();
		GameObject colour = new GameObject("Switch");
		colour.transform.position = new Vector3(2000, 0, 0);
		colour.AddComponent<BoxCollider>().isTrigger = true;
		colour.AddComponent<Switch>().ColorBall = ball;
		GameObject cave = new GameObject("Cave");
		cave.transform.position = new Vector3(2010, 0, 0);
		cave.AddComponent<BoxCollider>().isTrigger = true;
		cave.AddComponent<Cave>();
		GameObject ground = new GameObject("Ground");
		ground.transform.position = new Vector3(2020, 0, 0);
		ground.AddComponent<BoxCollider>().isTrigger = true;
		ground.AddComponent<Ground>();

		Host.Run("wait 0.75");
		// No bullet appears in the first 0.75 s; one exists by 1.1 s, moving at 10 units per
		// second along z.
		Assert.Empty(Bullets(2999, 3100));
		Host.Run("wait 0.35");
		GameObject bullet = Bullets(2999, 3100).Single();
		Assert.Equal(new Vector3(0, 0, 10), bullet.GetComponent<Rigidbody>().velocity);
		// The ball is green at 1.1 s and blue one second later.
		Assert.Equal(Color.green, ball.GetComponent<MeshRenderer>().material.color);
		Host.Run("wait 1");
		Assert.Equal(Color.blue, ball.GetComponent<MeshRenderer>().material.color);
		Host.Run("wait 1.5");
		// By 3.6 s the emitter has made four bullets in all.
		Assert.Equal(4, Bullets(2999, 3100).Count());

		// Touching the switch turns the ball gray.
		Touch(colour);
		Assert.Equal(Color.gray, ball.GetComponent<MeshRenderer>().material.color);
		Touch(cave);
		// Each ground touch adds a piece 10 units beyond the current last, toward smaller x.
		float last = LevelManager.Instance.LevelList.Last().transform.position.x;
		Touch(ground);
		Assert.Equal(last - 10, LevelManager.Instance.LevelList.Last().transform.position.x);
		// The car leaves the ground and comes back, so the second touch is a new entry and adds
		// another piece at last - 20.
		Host.Car.transform.position = new Vector3(4.5f, 1, 0);
		Host.Run("wait 0.1");
		Touch(ground);
		Assert.Equal(last - 20, LevelManager.Instance.LevelList.Last().transform.position.x);
		Host.Run("wait 2");
		// The ball stays gray two seconds after the switch touch, and the cave object is destroyed
		// by then.
		Assert.Equal(Color.gray, ball.GetComponent<MeshRenderer>().material.color);
		Assert.False(cave);
	}
}
