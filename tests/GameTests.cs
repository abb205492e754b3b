/*
 * Plays levels on the stub Engine and checks splash timing, spawning, track pieces, scoring and
 * the end of a run through object positions and static flags. Play rebuilds a level from
 * Program.Levels, sets the first object's PlayerController speed and runs it. Z lists the z
 * positions of objects whose names contain a text. Engine, PlayerPrefs and the ad flags are static
 * and shared between tests, so Splash and Spawning reset what they change.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GoogleMobileAdsScript;
using static UnityEngine.Engine;

public class GameTests
{
	static string Play(string level, float seconds, float speed = 10)
	{
		levels = Program.Levels;
		LoadLevel(level);
		// In the game level objects[0] is the player. In Splash the first object is the logo,
		// which has no PlayerController, so the assignment is skipped.
		objects[0].GetComponent<PlayerController>()?.speed = speed;
		Run(seconds);
		return Application.loadedLevelName;
	}

	/// <summary>
	/// Matches by substring, so Z("Way") takes both container kinds and Z("Obstacle") takes both
	/// obstacle kinds.
	/// </summary>
	static float[] Z(string name) => objects.Where(o => o.name.Contains(name)).Select(o => o.transform.position.z).ToArray();

	[Fact]
	public void Splash()
	{
		Assert.Equal("Splash", Play("Splash", 1.9f));
		Assert.Equal((1f, SleepTimeout.NeverSleep), (objects[0].GetComponent<Renderer>().material.color.a, Screen.sleepTimeout));
		Run(.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Input.held = KeyCode.Mouse0;
		Assert.Equal("MainMenu", Play("Splash", .1f));
		Input.held = KeyCode.Escape;
		Play("Splash", 1);
		Assert.True(quit);
		quit = false;
		Input.held = null;
	}

	[Fact]
	public void Spawning()
	{
		PlayerPrefs.SetInt("2XMultiplier", 2);
		Play("MainMenu", 10.1f, 0);
		PlayerPrefs.SetInt("2XMultiplier", 0);
		var game = GameController.Static;
		game.isGamePaused = true;
		Run(5);
		Assert.Equal((2, false), (game.CoinMultipler, bannerShown));
		Assert.Equal([0, 70, 140, 110, 110, 110, 100], Z("Obstacle").Concat(Z("Coin")).Concat(Z("Magnet")));
		game.isGamePaused = false;
		Object.Destroy(game.gameObject, 0);
		Run(10);
		Assert.Equal(3, Z("Obstacle").Length);
	}

	[Fact]
	public void Track()
	{
		Play("MainMenu", 7, 30);
		Assert.Equal([100, 200, 300], Z("Way"));
		foreach (var way in objects.Where(o => o.name.Contains("Way")))
			Assert.Equal(way.name.Contains('1'), GameController.Static.containerTextures.Contains(way.GetComponent<Renderer>().material.mainTexture));
	}

	[Fact]
	public void ScoreAndRunEnd()
	{
		RequestInterstitial();
		var shown = interstitialsShown;
		Play("MainMenu", 9.1f);
		Assert.Equal(20, InGameUIController.Static.inGameScoreCount);
		Assert.Equal([70], Z("Obstacle"));
		Run(10.5f);
		Assert.Equal((true, true, shown + 1), (PlayerController.isPlayerDead, bannerShown, interstitialsShown));
		Run(4.5f);
		GameController.Static.ON_GAME_END();
		Run(3.5f);
		Assert.Equal([140, 210], Z("Obstacle"));
		Assert.Equal((true, true, shown + 1), (bannerShown, interstitialLoaded, interstitialsShown));
	}
}
