// Plain stand-in for the ad and analytics SDK: it keeps and prints each call.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class SDKCalls
{
	public static readonly List<string> kept = new ();
	protected static void Add (object arg = null, [CallerMemberName] string call = null)
	{
		kept.Add (call + " " + arg);
		System.Console.WriteLine ("SDK " + kept [^1]);
	}
}

public class TJGsa : SDKCalls
{
	public class Param
	{
		public string id;
		public Dictionary<string, string> dic = new ();
		public override string ToString () => id + " " + string.Join (" ", dic);
	}
	public static void Event (Param p) => Add (p);
	public static void LevelStart (Param p) => Add (p);
	public static void LevelFinish (Param p) => Add (p);
}

public class TJAds : SDKCalls
{
	public enum Tag { channel, gdt, ttad }
	public enum Place { ALL }
	public class Param { public Place place; }
	public static readonly List<Tag> tags = new ();
	public static void ShowBanner (Param p) => Add (p.place);
	public static void RemoveBanner () => Add ();
	public static void ShowNormal () => Add ();
	public static void ShowReward () => Add ();
}

public static class TJCfg { public static bool adOpen; }
