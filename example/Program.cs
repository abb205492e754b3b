// The start: lays out the levels that Unity's scenes would hold and plays them from Splash.
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Engine.levels = Levels;
		Engine.LoadLevel("Splash");
		// Plays thirty one-second slices, printing the level, score, ad counters and objects after
		// each.
		for (var second = 0; second < 30; second++)
		{
			Engine.Run(1);
			var objects = Engine.objects.Select(o => $"{o.name} {o.transform.position.z:0.#} {o.GetComponent<Renderer>()?.material.mainTexture?.name}");
			System.Console.WriteLine($"{Time.time:0} s {Application.loadedLevelName} score {InGameUIController.Static?.inGameScoreCount} banner {GoogleMobileAdsScript.bannerShown} interstitials {GoogleMobileAdsScript.interstitialsShown}: {string.Join(", ", objects)}");
		}
	}

	/// <summary>
	/// Builds new objects on each call: Splash gets the logo and splash screen, and any other name,
	/// MainMenu included, gets the game level.
	/// </summary>
	public static GameObject[] Levels(string name)
	{
		if (name == "Splash")
		{
			var logo = new GameObject("Logo");
			logo.AddComponent<Renderer>();
			var splash = new GameObject("Splash");
			splash.AddComponent<SpalshScreen>().logo = logo;
			return [logo, splash];
		}
		// Reseeding on each load makes the Random.Range draws repeat, and so do the spawn
		// positions the tests check.
		Random.seed = 12;
		var player = new GameObject("Player");
		player.transform.position = new Vector3(0, 0, -50);
		player.AddComponent<PlayerController>();
		// The player's camera is what Engine tests visibility against.
		player.AddComponent<Camera>();
		var game = new GameObject("Game");
		game.AddComponent<InGameUIController>();
		var controller = game.AddComponent<GameController>();
		controller.playerObj = player;
		// Only the second prefab has the Obstacle tag, which its clones keep, so only its copies
		// stop the player.
		controller.obscales = [Prefab("Obstacle"), Prefab("DeadlyObstacle", "Obstacle")];
		controller.coins = [Prefab("Coin")];
		controller.Powerups = [Prefab("Magnet")];
		controller.NewWay = [Prefab("ContainerWay1"), Prefab("ContainerWay")];
		controller.NewWayDistance = 100;
		controller.containerTextures = [new Texture { name = "Red" }, new Texture { name = "Blue" }];
		return [player, game];
	}

	/// <summary>
	/// Prefabs never enter Engine.objects, so they get no Update or Start; only copies from
	/// Instantiate join the level.
	/// </summary>
	static GameObject Prefab(string name, string tag = null)
	{
		var prefab = new GameObject(name) { tag = tag };
		prefab.AddComponent<Renderer>();
		prefab.AddComponent<Destroyer>();
		return prefab;
	}
}
