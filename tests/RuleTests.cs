/*
 * Checks single rules the game depends on: a best score that only rises, one chain per passed
 * piece, side tile placement on piece 5, freeze and death guards on the player, and coins paid
 * once and only to the player. Each test begins with Host.Start or Host.Play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void BestScoreIsKeptOnlyWhenBeaten()
	{
		Host.Start();
		LocalDatalManager data = LocalDatalManager.Instance;
		// Setting 5 raises the best and flags OverBest; setting 5 again clears the flag, and 3
		// neither lowers the best nor flags it.
		data.BestScore = 5;
		Assert.Equal(5, data.BestScore);
		Assert.True(GameManager.Instance.OverBest);
		data.BestScore = 5;
		Assert.False(GameManager.Instance.OverBest);
		data.BestScore = 3;
		Assert.False(GameManager.Instance.OverBest);
		Assert.Equal(5, data.BestScore);
	}

	[Fact]
	public void EachPassedPieceChainsOnlyOnce()
	{
		Host.Play();
		// After a 0.4 s hold and a 3 s wait the car is between x -9 and -2 and the last piece is
		// at -70; two more seconds leave it unchanged.
		Host.Run("hold 0.4", "wait 3");
		Assert.InRange(Host.Car.transform.position.x, -9, -2);
		Assert.Equal(-70, LevelManager.Instance.LevelList.Last().transform.position.x);
		Host.Run("wait 2");
		Assert.Equal(-70, LevelManager.Instance.LevelList.Last().transform.position.x);
	}

	[Fact]
	public void SideTilesGoOnOpenFacesInsideThePiece()
	{
		Host.Start(true);
		Material front = new Material { name = "front" }, raised = new Material { name = "raised" };
		Theme.Instance.TileSide1 = new System.Collections.Generic.List<Material> { front };
		Theme.Instance.TileSide2 = new System.Collections.Generic.List<Material> { raised };
		GameObject piece = (GameObject)Object.Instantiate(Resources.Load("Level/1/Lv5", typeof(GameObject)), new Vector3(500, 0, -4.5f), Quaternion.identity);
		Transform[] blocks = piece.GetComponent<Level>().m_ground.transform.Cast<Transform>().ToArray();
		// Raising the block at local x 5 to y 1 exposes the +x face of the block at x 4.
		blocks.First(b => b.localPosition == new Vector3(5, 0, 0)).localPosition = new Vector3(5, 1, 0);
		Host.Run("wait 0.05");
		Transform[] tiles = blocks.SelectMany(b => b.Cast<Transform>()).ToArray();
		// Two tiles are expected: a front tile on the block at x 4, 0.51 units out along +x,
		// turned 270 degrees, with no MeshCollider, and a raised tile on the lifted block.
		Assert.Equal(2, tiles.Length);
		Assert.Equal(new Vector3(4, 0, 0), tiles[0].parent.localPosition);
		Assert.Equal(front, tiles[0].GetComponent<MeshRenderer>().sharedMaterial);
		Assert.Equal(tiles[0].parent.position + new Vector3(0.51f, 0, 0), tiles[0].position);
		Assert.Equal(270, tiles[0].eulerAngles.y, 2);
		Assert.Null(tiles[0].GetComponent<MeshCollider>());
		Assert.Equal(new Vector3(5, 1, 0), tiles[1].parent.localPosition);
		Assert.Equal(raised, tiles[1].GetComponent<MeshRenderer>().sharedMaterial);
	}

	[Fact]
	public void FrozenAndDeadCarsCannotPush()
	{
		Host.Start(true);
		Host.Ready();
		Player player = Host.Player;
		// A negative freeze time is clamped to zero.
		player.FreezeMoveTime = -1;
		Assert.Equal(0, player.FreezeMoveTime);
		Host.Face(270);
		player.FreezeMoveTime = 0.2f;
		// With a 0.2 s freeze, a 0.15 s hold leaves the car still; after another 0.2 s it moves
		// left faster than 1 unit per second and the freeze has run out.
		Host.Run("hold 0.15");
		Assert.Equal(0, Host.Car.GetComponent<Rigidbody>().velocity.x, 3);
		Host.Run("hold 0.2");
		Assert.True(Host.Car.GetComponent<Rigidbody>().velocity.x < -1);
		Assert.Equal(0, player.FreezeMoveTime);

		// KillSelf does nothing while CurRolePosY is below the car; at 100 it kills and makes the
		// body kinematic.
		RoleManager.Instance.CurRolePosY = Host.Car.transform.position.y - 1;
		player.KillSelf();
		Assert.False(player.IsDead);
		RoleManager.Instance.CurRolePosY = 100;
		player.KillSelf();
		Assert.True(player.IsDead);
		Assert.True(Host.Car.GetComponent<Rigidbody>().isKinematic);
		player.DoEndMove();
		// Once dead, the arrow stays active through both DoEndMove and DoBeginMove.
		Assert.True(player.m_arrow.activeSelf);
		player.DoBeginMove();
		Assert.True(player.m_arrow.activeSelf);
	}

	[Fact]
	public void CoinsPayOnceAndOnlyThePlayer()
	{
		Host.Start(true);
		GameObject box = (GameObject)Object.Instantiate(Resources.Load("Tile/Coin", typeof(GameObject)), new Vector3(200, 0, 0), Quaternion.identity);
		box.tag = "CoinBox";
		GameObject enemy = Engine.Objects.First(o => o.tag == "Enemy");
		// An enemy standing on the coin pays nothing; the car entering twice pays once and the box
		// stays.
		enemy.transform.position = new Vector3(200, 1, 0);
		Host.Run("wait 0.1");
		Assert.Equal(0, GameManager.Instance.GoldNum);
		for (int i = 0; i < 2; i++)
		{
			Host.Car.transform.position = new Vector3(200, 1, 0);
			Host.Run("wait 0.05");
			Host.Car.transform.position = new Vector3(4.5f, 1, 0);
			Host.Run("wait 0.05");
		}
		Assert.Equal(1, GameManager.Instance.GoldNum);
		Assert.True(box);
	}
}
