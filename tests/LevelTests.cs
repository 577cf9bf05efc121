/*
 * G holds shared scripts and helpers for every test class: Run feeds a script to a fresh host
 * process, RunHere runs Program.Main in this process so state set beforehand is seen, Count counts
 * literal matches and Has asserts each substring. LevelTests plays levels from the select screen
 * and checks timing, boarding, rewards, failures, pause and navigation from the printed output.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

static class G
{
	/// <summary>
	/// L opens level 1: the select scene, a click on the icon, then one second to load.
	/// </summary>
	public const string L = "scene LevelSelect;call LevelIcon OnClick;wait 1;";
	public const string Stops = "drive GetOnMission1;wait 10;drive GetOnMission2;wait 10;";
	public static string Run(string s) => HostRun.Run(s.Replace(';', '\n') + "\n");
	public static int Count(string o, string s) => Regex.Matches(o, Regex.Escape(s)).Count;
	// Runs the host in this process, so a test may set the game's state first.
	public static string RunHere(string s)
	{
		TextReader i = Console.In;
		TextWriter w = Console.Out;
		StringWriter o = new StringWriter();
		try
		{
			Console.SetIn(new StringReader(s.Replace(';', '\n')));
			Console.SetOut(o);
			Program.Main(new string[0]);
		}
		finally
		{
			// Both streams are restored in finally, so a Main that throws does not leave later
			// tests on the swapped console.
			Console.SetIn(i);
			Console.SetOut(w);
		}
		return o.ToString();
	}
	public static void Has(string o, params string[] s)
	{
		foreach (string x in s)
			Assert.Contains(x, o);
	}
}

public class LevelTests
{
	const string Rule = "call CarParkGameRule ";

	[Fact]
	public void SelectShowsSceneLevelsOpensOnlyUnlocked()
	{
		string o = G.Run("scene LevelSelect;get LevelSelect levelDataList.Count;get LevelIcon#2 lockObj.activeSelf;show;call LevelIcon#2 OnClick;wait 1;call LevelSelect Back;wait 1;" + G.L + "get CarParkGameRule level");
		G.Has(o, "levelDataList.Count = 10", "lockObj.activeSelf = True", "Number: 1\n  shown", "[scene] scene1", "level = 1");
		// A locked icon prints nothing, so the echo of wait 1 must follow OnClick directly, and
		// Back passes through Loading to Garage.
		Assert.Matches(@"OnClick\n> wait 1\n> call LevelSelect Back\n\[scene\] Loading\n\[scene\] Garage\n", o);
	}

	[Fact]
	public void StartBuildsLayoutTimeHiddenFinalTipMusicSkins()
	{
		string o = G.Run(G.L + "wait 2;get CarParkGameRule time;get CarParkGameRule levelCreator.motorGetOnAreaList.1.transform.parent.position;get CarParkGameRule levelCreator.finalPoint.activeSelf;get RCCCarControllerV2 transform.position;show;get CarParkGameRule peoples.0.mainTexture;get CarParkGameRule peoples.1.mainTexture;get CarParkGameRule peoples.2.mainTexture");
		// Level 1 allows 120 seconds, so the one-second wait in L plus two more leaves 117.
		G.Has(o, "time = 117", "position = (0.0, 0.0, 40.0)", "activeSelf = False", "transform.position = (3.0, 0.0, 0.0)", "Goods: 0/2\n  shown: Tip1", "[music] InGame");
		Assert.Equal(3, Regex.Matches(o, "mainTexture = Skin.").Select(m => m.Value).Distinct().Count());
	}

	[Fact]
	public void StopBoardsThenControlBackAndLastShowsFinal()
	{
		// Boarding at the first stop takes control and switches to Camera2 until it ends within
		// ten seconds; the test expects the two BusParkMission calls alone to bring Goods to 2/2
		// and show the final point.
		string o = G.Run(G.L + "drive GetOnMission1;wait 2;show;get SmoothFollow nowCamera;get RCCCarControllerV2 canControl;wait 8;show;get RCCCarControllerV2 canControl;call BusParkMission Over;call BusParkMission NextPeople;wait 3;get DancePeople people.gameObject.activeSelf;show;get CarParkGameRule levelCreator.finalPoint.activeSelf");
		G.Has(o, "shown: Door, Stretcher", "nowCamera = Camera2", "canControl = False", "Goods: 1/2", "canControl = True",
			"people.gameObject.activeSelf = False", "Goods: 2/2", "finalPoint.activeSelf = True");
	}

	[Fact]
	public void FinishWinsStarsCoinsSavesBestUnlocksNext()
	{
		string o = G.Run(G.L + G.Stops + "drive FinalPoint;wait 6;show;get CarParkGameRule followCamera.target;scene LevelSelect;get LevelIcon#1 stars.2.enabled;get LevelIcon#2 lockObj.activeSelf");
		// Three stars at 50 give 150 and two goods at 100 give 200, so 1350 coins means the run
		// began with 1000.
		G.Has(o, "coins: 1350", "StarsReward: 150\n  GoodsReward: 200\n  Stars: x3    x50\n  GoodsCount: x2    x100",
			"shown: WinPanel, winOver, winOverButton, Star1, Star2, Star3",
			"target = FinalView", "stars.2.enabled = True", "lockObj.activeSelf = False");
	}

	[Fact]
	public void WinningLastLevelStillPays()
	{
		PlayerPrefs.DeleteAll();
		// nowlevel is set in this process before RunHere, so the run starts with it.
		Main.Sington().GetUserData().nowlevel = 40;
		string o = G.RunHere("scene scene4;wait 1;" + G.Stops + "drive FinalPoint;wait 6;show");
		G.Has(o, "coins: 1350", "shown: WinPanel, winOver, winOverButton, Star1, Star2, Star3");
	}

	[Fact]
	public void WinPaysOnlyStarsBeyondBest()
	{
		string o = G.Run(G.L + G.Stops + "wait 50;drive FinalPoint;wait 6;show;" + Rule + "OnReset;wait 1;" + G.Stops + "drive FinalPoint;wait 6;show");
		// Fifty extra seconds cost a star, paying 2 × 50 = 100; the three-star replay pays only
		// the one star past the best, 50, so 1000 + 100 + 200 + 50 + 200 = 1550.
		G.Has(o, "StarsReward: 100\n  GoodsReward: 200\n  Stars: x2    x50", "shown: WinPanel, winOver, winOverButton, Star1, Star2, Tip1",
			"StarsReward: 50\n  GoodsReward: 200\n  Stars: x1    x50", "coins: 1550");
	}

	[Fact]
	public void TimeOutFailsOnce()
	{
		string o = G.Run(G.L + "wait 120;crash;wait 5;show");
		G.Has(o, "Info: Time Out!", "shown: FailPanel");
		Assert.Equal(1, G.Count(o, "[sound] TimeOut"));
	}

	[Fact]
	public void CrashFailsOnceEvenAsTimeRunsOut()
	{
		// The crash comes with one second left and the limit passes during wait 6, yet only one
		// failure and one TimeOut sound may appear.
		string o = G.Run(G.L + "wait 118;crash;crash;wait 6;show;get SmoothFollow nowCamera");
		G.Has(o, "Info: Your vehicle crashed!", "shown: FailPanel", "nowCamera = Dead");
		Assert.Equal(1, G.Count(o, "[sound] TimeOut"));
	}

	[Fact]
	public void PauseResumeAndCameraCycleNeedControl()
	{
		// While paused the clock must not move; once boarding has taken control, CameraNextChange
		// keeps Camera2 and ShowPause opens nothing.
		string o = G.Run(G.L + Rule + "ShowPause;get CarParkGameRule time;wait 3;get CarParkGameRule time;show;" + Rule + "HidePause;show;" + Rule + "CameraNextChange;get SmoothFollow nowCamera;" + Rule + "CameraNextChange;get SmoothFollow nowCamera;drive GetOnMission1;wait 1;" + Rule + "CameraNextChange;" + Rule + "ShowPause;get SmoothFollow nowCamera;get CarParkUICtrl pausePanel.activeSelf");
		MatchCollection t = Regex.Matches(o, "time = .*");
		Assert.Equal(t[0].Value, t[1].Value);
		G.Has(o, "time scale: 0\n  Goods: 0/2\n  shown: PausePanel\n", "time scale: 1\n  Goods: 0/2\n  shown: \n", "pausePanel.activeSelf = False");
		Assert.Matches("= Camera3\n(.|\n)*= Camera1\n(.|\n)*= Camera2\n", o);
	}

	[Fact]
	public void MenuSelectResetAndNextLevelWithoutFinalSpot()
	{
		// The next level shows 0/3 with Tip3, and after its third stop the win rewards appear with
		// no drive to a final point.
		string o = G.Run(G.L + Rule + "OnMenu;wait 1;" + G.L + Rule + "OnLevelSelect;wait 1;" + G.L + "wait 5;" + Rule + "ShowPause;" + Rule + "OnReset;wait 1;show;get CarParkGameRule time;" + Rule + "OnNextLevel;wait 1;scene scene1;wait 3;show;" + G.Stops + "drive GetOnMission3;wait 13;show");
		Assert.Matches(@"OnMenu\n\[scene\] Loading\n\[scene\] Cover", o);
		Assert.Matches(@"OnLevelSelect\n\[scene\] Loading\n\[scene\] Garage", o);
		Assert.Matches(@"OnNextLevel\n\[scene\] Loading\n\[scene\] Garage", o);
		G.Has(o, "time scale: 1\n  Goods: 0/2", "time = 119", "Goods: 0/3\n  shown: Tip3", "Goods: 3/3\n  StarsReward: 150");
	}
}
