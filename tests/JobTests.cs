using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void StartShowsTheHomeScreen()
	{
		Host.Start();
		Assert.Equal(GameManager.GameStatusType.GameHome, GameManager.Instance.GameStatus);
		string screen = Game.Show();
		Assert.Contains("music bgm_home", screen);
		Assert.Contains("levels: Home1 10, Lv0 0, Lv30 -10, Simple1 -20, Simple1 -30, ", screen);
		Assert.Contains("BtnStart", screen);
		Assert.Contains("ToggleSound: on", screen);
		Assert.Null(Host.Ui("PanelGameOn"));
		Assert.Null(Host.Ui("PanelGameOver"));
		Assert.Equal(7, LevelManager.Instance.LevelList.Count);
		Assert.Equal(new Vector3(13, 2, 0), Host.Car.transform.position);
		Assert.Equal(90, Host.Car.transform.eulerAngles.y, 2);
	}
}
