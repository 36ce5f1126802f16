/*
 * Forwards analytics events and level start/finish reports to TJGsa, and reports which ad sources
 * TJAds has. It also shows or removes ads through TJAds, requesting a banner only after a cooldown
 * held in shared static state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Net.Sockets;
using System.Linq;

public class TJSDKBridge
{
	/// <summary>
	/// Ticks of the last allowed banner request. It starts at zero, so the first ShowBanner call
	/// always passes the cooldown.
	/// </summary>
	static long timeTick;

	public static void Event (string eventId, string dicKey = null, string dicValue = null)
	{
		TJGsa.Param gsaParam = new TJGsa.Param ();
		gsaParam.id = eventId;
		if (dicKey != null) {
			gsaParam.dic [dicKey] = dicValue;
		}
		TJGsa.Event (gsaParam);
	}

	public static void LevelStart (int levelIndex)
	{
		Debug.Log (" ###### LevelStart ######   " + levelIndex);
		// Level 3 is sent as id "level3", the same id LevelFinish builds.
		TJGsa.LevelStart (new TJGsa.Param {
			id = "level" + levelIndex
		});
	}

	public static void LevelFinish (int levelIndex)
	{
		Debug.Log (" ###### LevelFinish ######   " + levelIndex);
		TJGsa.LevelFinish (new TJGsa.Param {
			id = "level" + levelIndex
		});
	}

	public static bool HasChannelAD ()
	{
		return TJAds.tags.Contains (TJAds.Tag.channel);
	}

	public static bool HasSelfAD ()
	{
		return TJCfg.adOpen && (TJAds.tags.Contains (TJAds.Tag.gdt) || TJAds.tags.Contains (TJAds.Tag.ttad));
	}

	static int cdTime = 60;

	static bool CheckBannerCDTime ()
	{
		// The comparison is strictly greater, so with cdTime 60 a call made exactly 60 seconds
		// later is still refused.
		if (new TimeSpan (DateTime.Now.Ticks - timeTick).TotalSeconds > cdTime) {
			timeTick = DateTime.Now.Ticks;
			return true;
		}
		return false;
	}

	public static void ShowBanner ()
	{
		if (CheckBannerCDTime ()) {
			TJAds.ShowBanner (new TJAds.Param {
				place = TJAds.Place.ALL
			});
		}
	}

	public static void CloseBanner ()
	{
		TJAds.RemoveBanner ();
	}

	public static void ShowInsert ()
	{
		TJAds.ShowNormal ();
	}

	public static void ShowReward ()
	{
		TJAds.ShowReward ();
	}
}
