/*
 * Base class for host tests. The constructor sends console output into a private writer, starts
 * the host and empties two static score stores by reflection, so every test begins with empty
 * boards. Run feeds command lines to the host and returns only what they print. Menu, Drive, Fall
 * and Submit chain these commands into common setups. Console output and host state are
 * process-wide, so parallel test runs are turned off.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example host afresh, with empty score boards, and reads what the game prints.
/// </summary>
public abstract class HostTest
{
	readonly StringWriter output = new StringWriter();

	protected HostTest()
	{
		// Redirect before starting, so text printed during start also lands in output.
		Console.SetOut(output);
		Program.Start();
		Clear(typeof(com.shephertz.app42.paas.sdk.csharp.game.ScoreBoardService), "saved");
		Clear(typeof(GooglePlayGames.PlayGamesPlatform), "boards");
	}

	static void Clear(Type type, string field)
	{
		var store = type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		store.GetType().GetMethod("Clear").Invoke(store, null);
	}

	/// <summary>What the commands print.</summary>
	protected string Run(params string[] lines)
	{
		// Only text appended after this length is returned: with 120 characters already printed,
		// the result is Substring(120).
		int from = output.GetStringBuilder().Length;
		foreach (var line in lines) Program.Run(line);
		return output.ToString().Substring(from);
	}

	protected string Menu()
	{
		Engine.Load("menu");
		// The left operand is read before the wait runs, so start-up text and the wait's output
		// are each included once.
		return output.ToString() + Run("wait 0.02");
	}

	protected void Drive()
	{
		Menu();
		Run("click PlayAgain");
	}

	/// <summary>Moves the car off the road, so that it falls and the game ends.</summary>
	protected string Fall()
	{
		// x 10 lies outside the lanes -1 to 1, and y 0.35 is the ground height; z is kept.
		Player.position = new Vector3(10, 0.35f, Player.position.z);
		return Run("wait 1");
	}

	protected static GameObject Find(string name) => Program.Find(name);
	protected static Transform Player => Find("player").transform;
	protected static PlayerObjController Game => PlayerObjController.instance;
	protected static MyAdmob Ads => Find("ExampleWindow").GetComponent<MyAdmob>();
	protected static void StopCars() => Find("CarGenerate").GetComponent<CarGenerate>().enabled = false;

	protected void Submit(string link)
	{
		var icon = Path.GetTempFileName();
		File.WriteAllBytes(icon, new byte[] { 1, 2, 3 });
		Menu();
		Run("type LinkToGame " + link, "type LinkToIcon file://" + icon, "type Description A fine game", "click Submit");
		File.Delete(icon);
	}
}
