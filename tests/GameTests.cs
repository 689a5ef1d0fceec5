/*
 * Drives the game only through Program's command interface and checks what it prints. The
 * constructor resets static game state, sends console output to a buffer and starts at the menu
 * scene. Helpers send commands to Program.Do, enter a mission by picking its button and pressing
 * begin_button, read an object's last printed state, and count whole printed lines. Tests check
 * both the screen map and the printed pref, sound, ad and scene lines.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job played as a player does: the example's commands, its scenes and the engine's frames.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Collects every console line written after SetOut, including the menu scene's first listing,
	/// and Count searches it.
	/// </summary>
	StringWriter output = new StringWriter ();

	public GameTests ()
	{
		// These statics outlive a test, so they are cleared before Start runs scene 0's first
		// frame.
		PlayerPrefs.DeleteAll ();
		Hit_Head.printheadshotbool = Hit_Body.printbodyshotbool = false;
		Player_Gun_Controller.headtextbool = Player_Gun_Controller.bodytextbool = false;
		Menu_control_script_buttons.playerlevel = Menu_control_script_buttons.energylevel = 0;
		// Redirected before Start, so the "scene 0" line and the menu's first screen lines are
		// captured too.
		Console.SetOut (output);
		Program.Start ();
	}

	/// <summary>
	/// Program.Do prints the changed screen lines after each command, so Screen reflects the state
	/// after the last one.
	/// </summary>
	void Do (params string[] commands)
	{
		foreach (string command in commands)
			Program.Do (command);
	}

	/// <summary>
	/// Picking lvl_N_btn and then pressing begin_button loads scene N inside Press; Show then
	/// prints "scene N" and the whole new screen after one frame.
	/// </summary>
	void Mission (int level, params string[] commands)
	{
		Do ("lvl_" + level + "_btn", "begin_button");
		Do (commands);
	}

	static string Screen (string name)
	{
		// Throws if the object has not been printed since its scene was shown; a value is "on" or
		// "off", plus quoted text for objects with a Text.
		return Program.screen[name];
	}

	int Count (string line)
	{
		// Anchoring with ^ and an optional \r before $ in multiline mode matches whole lines only,
		// with either newline style; for example "pref L2Lock = 0" does not match "pref L2Lock =
		// 01". Regex.Escape keeps dots and parentheses literal.
		return Regex.Matches (output.ToString (), "^" + Regex.Escape (line) + "\r?$", RegexOptions.Multiline).Count;
	}

	[Fact]
	public void Scene1StartsWithItsCoinsMoneyAndTime ()
	{
		Mission (1);
		Assert.Equal ("on \"240\"", Screen ("coin_count_S"));
		Assert.Equal ("on \"24\"", Screen ("money_count_S"));
		Assert.Equal ("on \"2:00\"", Screen ("gmply_timr"));
	}

	[Theory]
	[InlineData (1, "The Art of War : Clear Barrack by shooting 12 Enemies", "1", "2:00")]
	[InlineData (2, "Lone Survivor : Destroy atleast 6 Vehicles", "1", "2:00")]
	[InlineData (3, "Command Tactics : Get papers by shooting 12 Enemies", "1", "1:40")]
	[InlineData (4, "Old One's Army : Push Enemies back by shooting 12 Enemies", "4", "2:00")]
	public void StartScreenShowsTheMissionAndKeepsTheClockStill (int level, string text, string headShots, string time)
	{
		// Thirty seconds is 600 frames of 0.05 s, yet the timer must still read the mission's full
		// time.
		Mission (level, "wait 30");
		Assert.Equal ("on \"" + text + "\"", Screen ("lvl_detail_S"));
		Assert.Equal ("on \"" + headShots + "\"", Screen ("heashots_text_S"));
		Assert.Equal ("on \"" + time + "\"", Screen ("gmply_timr"));
	}

	[Fact]
	public void StartButtonShowsGameplayAndRunsTheClock ()
	{
		Mission (2, "Start_Button", "wait 1.5");
		Assert.Equal ("on \"Destroy 6 Vehicles (   / 6)\"", Screen ("gmply_lvl_dtl"));
		Assert.Equal ("off", Screen ("start_menu"));
		foreach (string name in new [] { "gameplay_menu", "zoom_button", "shoot_button", "FPSController" })
			Assert.Equal ("on", Screen (name));
		Assert.Equal ("on \"1:58\"", Screen ("gmply_timr"));
	}

	[Theory]
	[InlineData ("0", "on", "on", "1")]
	[InlineData ("65.5", "on", "off", "0")]
	[InlineData ("95.5", "off", "off", "0")]
	public void TwelveKillsOpenTheCompleteScreenOnceWithStarsByTimeLeft (string played, string star2, string star3, string bonus)
	{
		// The kill count is written straight into the static field through Program.Set. Between
		// the 1.9 s and later 5 s checks, the complete screen changes from off to on. The cast
		// truncates, so "65.5" expects "65".
		Mission (1, "Start_Button", "wait " + played, "set enemy_AI.counter_enemies 12", "wait 1.9");
		Assert.Equal ("off", Screen ("complete_menu"));
		Do ("wait 5");
		Assert.Equal ("on", Screen ("complete_menu"));
		Assert.Equal ("on \"" + (int) float.Parse (played) + "\"", Screen ("cmplt_time_count"));
		Assert.Equal ("on \"12\"", Screen ("animals_count"));
		Assert.Equal ("on \"The Art of War : Clear Barrack by shooting 12 Enemies\"", Screen ("lvl_detail_complt"));
		Assert.Equal ("on", Screen ("star1"));
		Assert.Equal (star2, Screen ("star2"));
		Assert.Equal (star3, Screen ("star3"));
		Assert.Equal ("on \"" + bonus + "\"", Screen ("bonus_count"));
		// A count of 1 shows the win is stored once, although Update runs on every frame.
		Assert.Equal (1, Count ("pref playerlevelpref = 1"));
		Assert.Equal (1, Count ("pref playerenergypref = 3"));
		Assert.Equal (1, Count ("pref L2Lock = 0"));
	}

	[Theory]
	[InlineData (2, "enemy_vehicle_AI.counter_vehicles 6", "pref L3Lock = 0")]
	[InlineData (3, "enemy_AI.counter_enemies 12", "pref L4Lock = 0")]
	[InlineData (4, "enemy_AI.counter_enemies 12", "")]
	public void EachMissionIsWonByItsTargetAndUnlocksTheNext (int level, string target, string unlock)
	{
		// For mission 2, twelve enemy kills alone must not win; the other missions get 11, one
		// short of their target.
		Mission (level, "Start_Button", "set enemy_AI.counter_enemies " + (level == 2 ? 12 : 11), "wait 3");
		Assert.Equal ("off", Screen ("complete_menu"));
		Do ("set " + target, "wait 3");
		Assert.Equal ("on", Screen ("complete_menu"));
		// Match returns an empty Value when no unlock line was printed, which is the expected
		// result for mission 4.
		Assert.Equal (unlock, Regex.Match (output.ToString (), "pref L.Lock = 0").Value);
	}

	[Fact]
	public void TimeRunningOutOpensTheFailScreenOnlyThenFreezes ()
	{
		// 100.1 s is just past mission 3's 1:40 limit.
		Mission (3, "Start_Button", "set enemy_AI.counter_enemies 5", "wait 100.1");
		Assert.Equal ("on", Screen ("fail_menu"));
		Assert.Equal ("on \"Command Tactics : Get papers by shooting 12 Enemies\"", Screen ("lvl_detail_f"));
		Assert.Equal ("on \"5\"", Screen ("animals_count_f"));
		Assert.Equal (-1, Menu_control_script_buttons.energylevel);
		// Kills after failing must not open the complete screen or change energy. The time scale
		// drops to 0 only after a further 0.5 s.
		Do ("set enemy_AI.counter_enemies 12", "wait 2.5");
		Assert.Equal ("off", Screen ("complete_menu"));
		Assert.Equal (-1, Menu_control_script_buttons.energylevel);
		Assert.Equal (1, Time.timeScale);
		Do ("wait 0.5");
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTheClockAndResumeRunsItAgain ()
	{
		// With Time.timeScale at 0, Engine.Frame adds no time, so scheduled waits cannot come due
		// while paused.
		Mission (1, "Start_Button", "wait 10.5", "Pause_Button", "Pause_Button", "wait 2.1");
		Assert.Equal ("on", Screen ("pause_menu"));
		Assert.Equal ("off", Screen ("gameplay_menu"));
		Assert.Equal ("on \"The Art of War : Clear Barrack by shooting 12 Enemies\"", Screen ("lvl_pause_txt"));
		Assert.Equal ("on \"1:49\"", Screen ("gmply_timr"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Count ("ad: interstitial shown"));
		Do ("Resume_Button", "wait 1");
		Assert.Equal ("off", Screen ("pause_menu"));
		Assert.Equal ("on", Screen ("gameplay_menu"));
		Assert.Equal ("on \"1:48\"", Screen ("gmply_timr"));
		Do ("Pause_Button");
		Assert.Equal (2, Count ("ad: interstitial shown"));
		Do ("Resume_Button", "wait 2.1");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void HitMarksShowForTwoSecondsAndGunTextsWhileSet ()
	{
		// 1.9 s and a further 0.2 s fall on either side of the two-second mark for the hit images.
		Mission (1, "Start_Button", "set Hit_Head.printheadshotbool true", "set Hit_Body.printbodyshotbool true", "set Player_Gun_Controller.headtextbool true", "wait 1.9");
		Assert.Equal ("on", Screen ("head_shot_img"));
		Assert.Equal ("on", Screen ("body_shot_img"));
		Assert.Equal ("on \"\"", Screen ("head_text"));
		Assert.Equal ("off \"\"", Screen ("body_text"));
		Do ("set Player_Gun_Controller.headtextbool false", "set Player_Gun_Controller.bodytextbool true", "wait 0.2");
		Assert.Equal ("off", Screen ("head_shot_img"));
		Assert.Equal ("off", Screen ("body_shot_img"));
		Assert.Equal ("off \"\"", Screen ("head_text"));
		Assert.Equal ("on \"\"", Screen ("body_text"));
	}

	[Fact]
	public void ZoomButtonsSwapTheZoomImages ()
	{
		Mission (1, "Start_Button", "zoom_btn_down");
		Assert.Equal ("on", Screen ("zoomup"));
		Assert.Equal ("off", Screen ("zoomdown"));
		Assert.True (game_level_control_script_buttons.zoompress);
		Do ("zoom_btn_up");
		Assert.Equal ("off", Screen ("zoomup"));
		Assert.Equal ("on", Screen ("zoomdown"));
		Assert.False (game_level_control_script_buttons.zoompress);
	}

	[Fact]
	public void MusicPlaysOnceWhenOnAndStopsWhenOff ()
	{
		// PlayerPrefs.GetInt returns 0 for an unset key, so this first run has music at 0 until
		// "pref music 1" sets it before the restart.
		Mission (3, "Start_Button", "Pause_Button", "wait 2.1", "Resume_Button", "wait 101");
		Assert.Equal ("on", Screen ("fail_menu"));
		Assert.Equal (1, Count ("sound played: bg_music"));
		Do ("pref music 1", "ReStart_Button", "Start_Button", "Pause_Button");
		Assert.Equal (2, Count ("sound played: bg_music"));
		Assert.Equal (1, Count ("sound stopped: game_level_control"));
	}

	[Fact]
	public void RestartNextAndMainMenuLoadTheirScenes ()
	{
		Mission (3, "ReStart_Button");
		// Show prints a scene line whenever Engine.objects is a new list, so reloading the same
		// index prints "scene 3" again.
		Assert.Equal (2, Count ("scene 3"));
		Do ("Next_Button");
		Assert.Equal (4, Application.loadedLevel);
		// Next from mission 4 keeps the scene. The coming-soon menu is on at 1.9 s and off 0.2 s
		// later.
		Do ("Next_Button", "wait 1.9");
		Assert.Equal (4, Application.loadedLevel);
		Assert.Equal ("on", Screen ("coming_soon_menu"));
		Do ("wait 0.2");
		Assert.Equal ("off", Screen ("coming_soon_menu"));
		Do ("Main_Menu_Button");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void PickerShowsTheFirstHintUntilAMissionIsPicked ()
	{
		Assert.Equal ("on", Screen ("hand2"));
		Assert.Equal ("off", Screen ("hand3"));
		Do ("lvl_1_btn", "begin_button", "Main_Menu_Button");
		Assert.Equal ("off", Screen ("hand2"));
		Assert.Equal ("off", Screen ("hand3"));
	}

	[Theory]
	[InlineData (1, "The Art of War : Clear barrack", "24", "240")]
	[InlineData (2, "Lone Survivor : Destroy Vehicles", "12", "120")]
	[InlineData (3, "Command Tactics : Get papers", "24", "240")]
	[InlineData (4, "Old One's Army : Push Enemies back", "24", "240")]
	public void PickingAMissionShowsItAndAnimatesOnlyItsButton (int level, string text, string money, string coins)
	{
		// Another mission is picked first, so the check covers a later pick replacing an earlier
		// one; each 0.05 wait runs one frame.
		Do ("lvl_" + (5 - level) + "_btn", "wait 0.05", "lvl_" + level + "_btn", "wait 0.05");
		Assert.Equal ("on \"" + text + "\"", Screen ("lvl_des"));
		Assert.Equal ("on \"" + money + "\"", Screen ("money_Lvl_txt"));
		Assert.Equal ("on \"" + coins + "\"", Screen ("coin_Lvl_txt"));
		for (int i = 0; i < 4; i++)
			Assert.Equal (i == level - 1 ? "on" : "off", Screen ("lvlbtns" + i));
	}

	[Fact]
	public void FirstMissionHidesTheFirstHintAndShowsTheNextUntilStored ()
	{
		Do ("lvl_1_btn");
		Assert.Equal ("off", Screen ("hand2"));
		Assert.Equal ("on", Screen ("hand3"));
		Assert.Equal (1, Count ("pref hand2 = 1"));
		Do ("pref hand3 1", "lvl_1_btn");
		Assert.Equal ("off", Screen ("hand3"));
	}

	[Fact]
	public void BeginLoadsTheMissionPickedLastAndNothingWithoutOne ()
	{
		// With no mission picked, begin_button leaves the menu scene loaded.
		Do ("begin_button");
		Assert.Equal (0, Application.loadedLevel);
		Do ("lvl_3_btn", "lvl_1_btn", "begin_button");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (2, Count ("pref hand3 = 1"));
	}

	[Fact]
	public void MissionTextIsTypedOneCharacterAFramePlusThePause ()
	{
		Mission (2, "wait 0.1");
		Assert.Equal ("on \"L\"", Screen ("lvl_detail_S"));
		Assert.Equal (1, Count ("sound played: typeSound1"));
		Do ("wait 30");
		Assert.Equal ("on \"Lone Survivor : Destroy atleast 6 Vehicles\"", Screen ("lvl_detail_S"));
		// The text has 42 characters, so one sound is played for each typed character.
		Assert.Equal (42, Count ("sound played: typeSound1"));
	}
}
