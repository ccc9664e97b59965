// Drives the game as a player would, through the start's own commands: each test launches the
// app with a fresh saved-progress file and reads what the screen shows.
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {

	protected const string Bottom = "UI Root/Panel Popup Items/Popup bottom decoration/";
	protected const string Guards = "UI Root/Menu - Guards/Panel/Grid/Guard Button(Clone)";
	protected const string Upgrades = "UI Root/Menu - Upgrades/Panel/";

	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	readonly TextWriter original = Console.Out;
	readonly StringWriter console = new StringWriter();

	protected GameTest() {
		Environment.SetEnvironmentVariable("PLAYER_PREFS", prefs);
		Console.SetOut(console);
		FrameRunner.Reset();
	}

	public void Dispose() {
		Console.SetOut(original);
		File.Delete(prefs);
		Assert.Empty(FrameRunner.exceptions);
	}

	// Runs commands of the start; gives what they printed.
	protected string Do(params string[] commands) {
		int start = console.GetStringBuilder().Length;
		foreach (string command in commands) {
			Program.Run(command, Console.Out);
		}
		return console.ToString().Substring(start);
	}

	// A text in the current language as show prints it.
	protected static string Text(string key) {
		return Localization.Localize(key).Replace("\n", " ");
	}

	protected string Show(string path) {
		return Do("show " + path);
	}

	// A launch of the app, past the splash to the main scene.
	protected void Launch() {
		Program.Launch();
		Do("wait 2.5");
	}

	// A player who has played before: the first launch's defaults are saved, the tutorial seen
	// and the day's free spin taken.
	protected void Returning() {
		Launch();
		PlayerPrefs.SetString("DateRoullete", DateTime.Now.ToString());
		Launch();
	}

	// The coins that a coin label on the screen shows.
	protected int Coins() {
		return int.Parse(Regex.Match(Show("UI Root"), @"Label Coins: (\d+)").Groups[1].Value);
	}

	// The stars as UI Root/Stars shows them: "Star1: star, Star2: star (11%)".
	protected string Stars() {
		return Show("UI Root/Stars").Replace("UI Root/Stars/", "").TrimEnd().Replace("\n", ", ");
	}

	// Taps a robber that is out of a door, if one is; gives whether one was.
	protected bool TapRobber() {
		Match robber = Regex.Match(Show("Hotel"), @"(Hotel/Floor\d/Door\d/Guest): (Thief|Burglar|Cruella)_Front");
		if (robber.Success) {
			Do("tap " + robber.Groups[1].Value);
		}
		return robber.Success;
	}

	// Plays as a careful player, tapping each robber that comes out, until done holds (a minute
	// at most).
	protected void PlayUntil(Func<bool> done) {
		for (int i = 0; i < 300 && !done(); i++) {
			if (!TapRobber()) {
				Do("wait 0.2");
			}
		}
		Assert.True(done());
	}
}
