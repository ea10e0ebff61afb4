/*
 * Starts the example host as a separate dotnet process, writes player commands to its input, and
 * checks what it prints and the prefs file it leaves. Run fails on any error line, Events keeps
 * the scene, sound, ad and quit lines in order, and Pref reads one value back from the file. Prefs
 * persist across the Runs of one test, so counters grow from run to run. One test also drives
 * Engine in this process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives the example host as a player does: its commands in, its printed lines out, on a
// fresh prefs file.
public class GameTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own empty temporary file,
	/// which all the Runs in that test share.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();

	string Run (string commands, string args = "") {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll") + " " + args) { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["PLAYERPREFS"] = prefs;
		using Process game = Process.Start(start);
		game.StandardInput.Write(commands);
		// Closing input makes the host's ReadLine give null, which ends its loop after the last
		// command.
		game.StandardInput.Close();
		string output = game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		// Catches Debug.LogError lines and failed commands alike, since both print a line starting
		// with error.
		Assert.DoesNotContain("error", output);
		return output;
	}

	// The printed lines but the screens: scenes, sounds, ads and quit.
	static string Events (string output) {
		return string.Join("\n", output.Split('\n').Where(line => line != "" && !line.StartsWith("label") && !line.StartsWith("button")));
	}

	string Pref (string key) {
		// Gives null when the key is absent; the line Currency=200 gives "200" for the key
		// Currency.
		return File.ReadAllLines(prefs).Where(line => line.StartsWith(key + "=")).Select(line => line.Substring(key.Length + 1)).FirstOrDefault();
	}

	[Fact]
	public void LaunchCountsStartsAndPlaysAnAdEveryThirdStart () {
		Assert.Equal("scene Menu", Events(Run("")));
		Assert.Equal("1", Pref("NumberOfTimesPlayed"));
		Assert.Equal("scene Menu", Events(Run("")));
		// The third start plays the launch ad, matching the Menu scene's AdFrequency of 3.
		Assert.Equal("scene Menu\nad Heyzap video default", Events(Run("")));
		Assert.Equal("3", Pref("NumberOfTimesPlayed"));
		Assert.Equal("0", Pref("UnityPro"));
		Assert.Equal("1", Pref("MobileDevice"));
		Run("", "pro");
		Assert.Equal("1", Pref("UnityPro"));
		// An AdFrequency of 0 plays no launch ad.
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Engine.AddScene("Launch", () => new GameObject("LaunchController").AddComponent<LaunchController>());
		Application.LoadLevel("Launch");
		Engine.Frame();
		Assert.Equal("scene Launch\n", log.ToString());
	}

	[Fact]
	public void MenuButtonsPlayAdsAndLoadScenesAndEscapeQuits () {
		Assert.Equal("scene Menu\nsound ButtonClicked\nad Vungle video\nsound ButtonClicked\nad Heyzap video default\nsound ButtonClicked\nad Heyzap video default\nscene Credits\nad Vungle video",
			Events(Run("click FreeAd\nclick AdLeft\nclick AdRight\nclick Credits\n")));
		Assert.Equal("scene Menu\nscene LevelSelect\nscene Menu\nad Heyzap video default\nscene LevelSelect\nscene Menu\nquit",
			Events(Run("click Title\nload Menu\nclick Play\nload Menu\nkey Escape\n")));
		Assert.Equal("0", Pref("touch"));
		Assert.Equal("3", Pref("Sensitivity"));
		Assert.Equal("0", Pref("Pro"));
	}

	[Fact]
	public void LevelSelectLoadsTheTouchedLevelAndEscapeGoesToMenu () {
		Assert.Equal("scene Menu\nscene LevelSelect\nscene Level1\nscene LevelSelect\nscene Menu",
			Events(Run("click Play\ntouch Level1\nkey Escape\nkey Escape\n")));
	}

	[Fact]
	public void ScoreGoesToNextLevelStoreOrLevelSelect () {
		// Seeds the prefs before the host starts, since PlayerPrefs reads the file only once, at
		// first use.
		File.WriteAllText(prefs, "Killed=3\nNextLevel=8\n");
		string output = Run("load Score\nclick NextLevel\nload Score\nclick Store\nload Score\nkey Escape\n");
		Assert.Contains("label You Killed 3 Enemies", output);
		Assert.Equal("scene Menu\nscene Score\nsound ButtonClicked\nscene Level2\nscene Score\nsound ButtonClicked\nscene Store\nscene Score\nscene LevelSelect", Events(output));
	}

	[Fact]
	public void StoreBuysAGunOnlyWithTheGoldLeft () {
		File.WriteAllText(prefs, "Currency=300\n");
		// With 300 gold, the Pistol at 100 sells and leaves 200, which is too little for the
		// Shotgun at 250, so that touch plays FailSound.
		string output = Run("load Store\ntouch Pistol\ntouch Shotgun\n");
		Assert.Contains("label 100\nlabel 250\n", output);
		Assert.Equal("scene Menu\nscene Store\nsound GunClicked\nsound CashRegister\nsound GunClicked\nsound FailSound", Events(output));
		Assert.Equal("200", Pref("Currency"));
		Assert.Equal("1", Pref("Pistol"));
		Assert.Null(Pref("Shotgun"));
		Assert.EndsWith("label Owned\nlabel 250\n", Run("load Store\n"));
	}

	[Fact]
	public void CreditsShowTheNamesAndOneAd () {
		string output = Run("load Credits\nkey Escape\n");
		Assert.Equal("scene Menu\nscene Credits\nad Vungle video\nscene Menu", Events(output));
		Assert.Contains("label Project Manager     -   Ann Lee\nlabel Designer     -   Bo Park\nlabel Programmer    -   Cy Diaz\n", output);
	}

	[Fact]
	public void SettingsGoBackToMenu () {
		Assert.Equal("scene Menu\nscene Settings\nscene Menu", Events(Run("load Settings\nclick Back To Menu\n")));
	}

	[Fact]
	public void GameOverShowsRetryAndEscapeGoesToLevelSelect () {
		string output = Run("load GameOver\nkey Escape\n");
		Assert.Contains("label GameOverBanner\nbutton Retry\n", output);
		Assert.EndsWith("scene LevelSelect", Events(output));
	}

	[Fact]
	public void WithUnityProTheLoadingObjectLoadsLevels () {
		// With pro, killing all three enemies of Level1 reaches Score, and NextLevel there loads
		// Level2 through LevelLoader.
		Assert.Equal("scene Menu\nscene LevelSelect\nscene Level1\nscene Score\nsound ButtonClicked\nscene Level2",
			Events(Run("click Play\ntouch Level1\nsend Enemy1 Die\nsend Enemy2 Die\nsend Enemy3 Die\nclick NextLevel\n", "pro")));
		Assert.Equal("1", Pref("Pro"));
	}

	[Fact]
	public void LevelCountsEnemiesUntilScoreAndEscapeGoesToLevelSelect () {
		// An enemy entering DeathZone counts like a kill, so Enemy1, Enemy2 and Enemy3 bring the
		// count down until Score loads.
		string output = Run("load Level2\nkey Escape\nload Level1\nsend Enemy1 Die\nenter DeathZone Enemy2\nsend Enemy3 Die\n");
		Assert.Contains("scene Level1\nlabel Enemies x 3\nlabel Enemies x 2\nlabel Enemies x 1\nscene Score\n", output);
		Assert.Contains("label You Killed 3 Enemies", output);
		Assert.Equal("scene Menu\nscene Level2\nscene LevelSelect\nscene Level1\nscene Score", Events(output));
		Assert.Equal("3", Pref("Killed"));
		Assert.Equal("8", Pref("NextLevel"));
		Assert.Equal("Level1", Pref("CurrentLevel"));
	}

	[Fact]
	public void LowHealthOffersHealthForAnAdByTheDeathsParity () {
		// 80 damage leaves the player 20 of 100 hit points, which brings up the health offer.
		string output = Run("load Level1\nsend Player ApplyDamage 80\nclick Yes\n");
		Assert.Contains("label You're About to Die\nlabel Want to earn Health by viewing an Ad?\nbutton Yes\nbutton No\n", output);
		Assert.EndsWith("ad Heyzap incentivized default\nlabel Enemies x 3\n", output);
		Assert.Equal("1", Pref("Deaths"));
		// No closes the offer until hit points recover.
		Assert.EndsWith("ad Vungle incentivized death\nlabel Enemies x 3\n", Run("load Level1\nsend Player ApplyDamage 80\nclick No\n"));
		// The first death played a Heyzap ad and the second, an even count, a Vungle ad.
		Assert.Equal("2", Pref("Deaths"));
	}

	[Fact]
	public void DeathZoneOffersRescueAndRetryReloadsTheLevel () {
		// Yes rescues the first fall; after the second, No leads to GameOver, whose Retry loads
		// Level1 again, and each fall adds a death.
		string output = Run("load Level1\nenter DeathZone Player\nclick Yes\nenter DeathZone Player\nclick No\nclick Retry\n");
		Assert.Contains("label You Are Falling\nlabel Want to be saved by viewing an Ad?\nbutton Yes\nbutton No\n", output);
		Assert.Contains("ad Heyzap incentivized default\nlabel Enemies x 3\nlabel Enemies x 3\nlabel You Are Falling", output);
		Assert.Equal("scene Menu\nscene Level1\nad Heyzap incentivized default\nad Vungle incentivized death\nscene GameOver\nscene Level1", Events(output));
		Assert.Equal("2", Pref("Deaths"));
	}
}
