// The start: builds the scene and runs frames.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Makes a GameObject at height 0 that starts hidden unless active is passed, so the panels and
	/// blood image begin off while the waypoints and player are on.
	/// </summary>
	static GameObject Place (float x = 0, float z = 0, bool active = false)
	{
		var g = new GameObject ();
		g.transform.position = new Vector3 (x, 0, z);
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Clears the behaviour list, then adds GameManager before the enemy so that its Awake fills
	/// GameManager.instance first; the enemy gets two waypoints at z 6, and the player starts far
	/// off at (20, -20).
	/// </summary>
	public static Enemy BuildScene ()
	{
		Engine.NewScene ();
		var manager = new GameObject ().AddComponent<GameManager> ();
		manager.rewardedVideoDialogue = Place ();
		manager.levelFailPanel = Place ();
		var body = new GameObject ();
		body.AddComponent<Animator> ();
		var enemy = body.AddComponent<Enemy> ();
		enemy.soundenemy = body.AddComponent<AudioSource> ();
		enemy.hitSound = new AudioClip ();
		enemy.Enemysound = new AudioClip ();
		enemy.head = new GameObject ().transform;
		enemy.bloodimg = Place ();
		enemy.waypoint = new[] { Place (0, 6, true), Place (6, 6, true) };
		enemy.player = Place (20, -20, true).transform;
		return enemy;
	}

	static void Main (string[] args)
	{
		var enemy = BuildScene ();
		// Each argument is one step. A pair such as 3,4 puts the player at (3, 0, 4), runs 2.5 s
		// and prints the state, and any other word must name a TJAds tag or Enum.Parse throws.
		foreach (var step in args) {
			if (step == "adOpen")
				TJCfg.adOpen = true;
			else if (step == "revive") {
				TJSDKBridge.ShowReward ();
				enemy.Revive ();
			} else if (step.Contains (',')) {
				var xz = step.Split (',');
				enemy.player.position = new Vector3 (float.Parse (xz [0]), 0, float.Parse (xz [1]));
				Engine.Run (2.5f);
				Console.WriteLine ($"{enemy.transform.position} {enemy.state} blood {enemy.bloodimg.activeSelf} dialogue {GameManager.instance.rewardedVideoDialogue.activeSelf} fail {GameManager.instance.levelFailPanel.activeSelf}");
			} else
				TJAds.tags.Add (Enum.Parse<TJAds.Tag> (step));
		}
		MenuCalls ();
	}

	public static void MenuCalls ()
	{
		TJSDKBridge.Event ("menu");
		TJSDKBridge.Event ("menu", "button", null);
		TJSDKBridge.LevelStart (1);
		TJSDKBridge.LevelFinish (1);
		TJSDKBridge.ShowBanner ();
		TJSDKBridge.ShowBanner ();
		TJSDKBridge.CloseBanner ();
		TJSDKBridge.ShowInsert ();
	}
}
