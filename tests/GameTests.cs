/*
 * Checks the enemy's chase, catch, ad dialogue, revive and zero time scale, and the SDK records
 * the bridge leaves, by driving Program.BuildScene through the stub Engine. xUnit creates an
 * instance per test, so the field rebuilds the scene and the constructor resets the static time
 * scale and ad tags each time.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	readonly Enemy enemy = Program.BuildScene ();
	bool blood => enemy.bloodimg.activeSelf;
	bool dialogue => GameManager.instance.rewardedVideoDialogue.activeSelf;
	bool failPanel => GameManager.instance.levelFailPanel.activeSelf;

	public GameTests ()
	{
		Time.timeScale = 1;
		TJAds.tags.Clear ();
	}

	void MovePlayer (float z, float seconds)
	{
		enemy.player.position = new Vector3 (0, 0, z);
		Engine.Run (seconds);
	}

	[Fact]
	public void PatrolLoopsItsWaypoints ()
	{
		Engine.Run (6);
		Assert.True (enemy.transform.position.x > 1);
	}

	[Fact]
	public void ChaseAndCatchFailTheLevelWithoutAds ()
	{
		// About twelve frames from the origin toward z 4 must move the enemy 0.3 to 0.4 along z.
		MovePlayer (4, 0.2f);
		Assert.InRange (enemy.transform.position.z, 0.3f, 0.4f);
		MovePlayer (1, 1.05f);
		Assert.True (enemy.GetComponent<Animator> ().GetBool ("isAttacking"));
		Assert.True (blood);
		Assert.Equal (new[] { enemy.Enemysound, enemy.hitSound }, enemy.soundenemy.played);
		// The fail panel may appear only between 0.4 and 0.5 s after the catch, and with no ad tag
		// the dialogue never shows.
		Engine.Run (0.4f);
		Assert.False (failPanel);
		Engine.Run (0.1f);
		Assert.True (failPanel && !dialogue);
		GameManager.instance.levelFailPanel.SetActive (false);
		Engine.Run (0.5f);
		Assert.False (failPanel);
	}

	[Fact]
	public void AdsOfferTheDialogueOnceAndReviveDropsQueuedCalls ()
	{
		TJAds.tags.Add (TJAds.Tag.channel);
		MovePlayer (1, 1.6f);
		Assert.True (dialogue);
		GameManager.instance.rewardedVideoDialogue.SetActive (false);
		Engine.Run (0.5f);
		Assert.False (dialogue || failPanel);
		enemy.Revive ();
		MovePlayer (-20, 2);
		Assert.False (blood || dialogue);
	}

	[Fact]
	public void ZeroTimeScaleFreezesTheEnemyAndItsQueuedCalls ()
	{
		MovePlayer (1, 0.1f);
		// With timeScale 0, deltaTime is 0/60 and Time.time stands still, so neither movement nor
		// queued calls advance.
		Time.timeScale = 0;
		var at = enemy.transform.position;
		MovePlayer (4, 2);
		Assert.Equal (at, enemy.transform.position);
		Assert.False (blood);
	}

	[Fact]
	public void BridgeChecksAdsAndReachesTheSdk ()
	{
		TJAds.tags.Add (TJAds.Tag.gdt);
		Assert.False (TJSDKBridge.HasChannelAD () || TJSDKBridge.HasSelfAD ());
		TJCfg.adOpen = true;
		Assert.True (TJSDKBridge.HasSelfAD ());
		Program.MenuCalls ();
		TJSDKBridge.ShowReward ();
		// Each record is the method name, a space and the argument, so a null argument leaves a
		// trailing space.
		Assert.Equal (new[] { "Event menu ", "Event menu [button, ]", "LevelStart level1 ", "LevelFinish level1 ",
			"ShowBanner ALL", "RemoveBanner ", "ShowNormal ", "ShowReward " }, SDKCalls.kept);
	}
}
