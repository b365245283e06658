/*
 * Covers the edge cases the features depend on: repeated and overflowing journal entries, how
 * saved journal ids are parsed, the clock freezing and resuming from a saved time, when scores are
 * sent, overlapping subtitle lines, the help key, the fallback camera, light range and the loading
 * animation starting by itself. The scene helpers and hint texts come from FeatureTests, and some
 * cases build two scenes in turn.
 */
using AC;
using UnityEngine;
using Xunit;
using static FeatureTests;

/// <summary>The rules and branches the features rest on, related cases together.</summary>
public class RuleTests
{
	[Fact]
	public void Journal_IgnoresDuplicatesAndRefusesWhatOverflowsBothPages()
	{
		// A repeated id is ignored: the icon animation plays once and Hint0 appears once.
		using var g = Started();
		g["Journal"].SendMessage("AddJournalEntry", 0);
		g["Journal"].SendMessage("AddJournalEntry", 0);
		Assert.Single(g.Get<Animator>("JournalIcon").played);
		Assert.Equal(Hint0 + "\n\n", Page(g, 0));
		// Of ids 1 to 4, three fit: one joins page 0 and two fill page 1, and the remaining one
		// fits on neither page and is dropped.
		for (int id = 1; id <= 4; id++)
			g["Journal"].SendMessage("AddJournalEntry", id);
		Assert.Equal(Hint0 + "\n\nLooks like the janitor is keen on Schonberg.\n\n", Page(g, 0));
		Assert.Equal(Hint2 + "\n\nThe sap dries out quickly. I need to be fast using it.\n\n", Page(g, 1));
	}

	[Fact]
	public void Journal_LoadsTheFirstDigitOfEachItemAndRedrawsInTheLanguage()
	{
		using var g = Started();
		// With the scene's starting saved value, loading shows only Hint0.
		g["Journal"].SendMessage("LoadJournal");
		Assert.Equal(Hint0 + "\n\n", Page(g, 0));
		// Only the first character of each '|' item is read, so "27|0x" loads entry 2 and then
		// entry 0.
		GlobalVariables.SetStringValue(13, "27|0x");
		g["Journal"].SendMessage("LoadJournal");
		Assert.Equal(Hint2 + "\n\n" + Hint0 + "\n\n", Page(g, 0));
		// UpdateJornalEntries redraws the page in Portuguese in the loaded order and saves the
		// list again as "2|0".
		Options.optionsData.language = 2;
		g["Journal"].SendMessage("UpdateJornalEntries");
		Assert.StartsWith("O que posso fazer para que o encarregado abra a janela?\n\nPreciso de encontrar", Page(g, 0));
		Assert.Equal("2|0", GlobalVariables.GetStringValue(13));
	}

	[Fact]
	public void Clock_FreezesOutsideNormalPlayAndAdoptsTheSavedTime()
	{
		// Global 14 holds seconds: 3724 is 1 h 2 min 4 s, which the clock shows after its first
		// second.
		using var g = Started(s => GlobalVariables.SetIntegerValue(14, 3724));
		g.Wait(1);
		Assert.Equal("01:02:04", g.Get<TextMesh>("TimerText").text);
		// While global 10 is 1, the clock is hidden and does not count.
		GlobalVariables.SetIntegerValue(10, 1);
		g.Wait(2);
		Assert.False(g.Get<Renderer>("TimerText").enabled);
		Assert.Equal("01:02:04", g.Get<TextMesh>("TimerText").text);
		// Back at 0, one second counts again: 01:02:05 on screen and 3725 in global 14.
		GlobalVariables.SetIntegerValue(10, 0);
		g.Wait(1);
		Assert.True(g.Get<Renderer>("TimerText").enabled);
		Assert.Equal("01:02:05", g.Get<TextMesh>("TimerText").text);
		Assert.Equal(3725, GlobalVariables.GetIntegerValue(14));
	}

	[Fact]
	public void Score_IsSentOncePerPauseAndOnlyWithASession()
	{
		using (var g = Started())
		{
			// Opening the pause menu sends one score, and closing and reopening it sends a second.
			g.pauseMenu.TurnOn(false);
			g.Wait(0.5f);
			Assert.Single(Scores(g, 1));
			g.pauseMenu.TurnOff(false);
			g.Wait(0);
			g.pauseMenu.TurnOn(false);
			g.Wait(0);
			Assert.Equal(2, Scores(g, 2).Length);
		}
		// With this URL set before the first frame, global 15 ends at −1. Pointing the URL at the
		// service afterwards still sends nothing, from UpdateScore or from pausing, and global 16
		// stays 0.
		using (var g = Started(s => s.Get<TimerScript>("Timer").ScoreURL = "http://localhost:" + HighScores.HighScoreService.FreePort() + "/"))
		{
			Assert.Equal(-1, GlobalVariables.GetIntegerValue(15));
			g.Get<TimerScript>("Timer").ScoreURL = g.scores.Url;
			g["Timer"].SendMessage("UpdateScore");
			g.pauseMenu.TurnOn(false);
			g.Wait(0);
			Assert.Empty(Scores(g, 1));
			Assert.Equal(0, GlobalVariables.GetIntegerValue(16));
		}
	}

	[Fact]
	public void Subtitles_StayOffWhenTurnedOffAndAnOlderHideKeepsTheNewerLine()
	{
		using var g = Started();
		// With subtitles turned off in the options, the cue never shows.
		Options.optionsData.showSubtitles = false;
		g["Subtitles"].SendMessage("StartSubtitles");
		g.Wait(10);
		Assert.False(g.Get<Renderer>("SubtitleText").enabled);
		var subtitles = g.Get<VideoSubtitles>("Subtitles");
		// The older 2 s line would hide at 2 s, but the newer line set at 1 s stays up then and
		// hides by 3 s.
		subtitles.ShowSubTitle(2, "FFFFFFFF", "older");
		g.Wait(1);
		subtitles.ShowSubTitle(2, "FFFFFFFF", "newer");
		g.Wait(1);
		Assert.True(g.Get<Renderer>("SubtitleShadowU").enabled);
		Assert.Equal("newer", g.Get<TextMesh>("SubtitleShadowU").text);
		g.Wait(1);
		Assert.False(g.Get<Renderer>("SubtitleShadowU").enabled);
	}

	[Fact]
	public void Help_IgnoresTheKeyInTheFrameItOpens()
	{
		using var g = Started();
		// A key pressed in the same frame that opens help does not close it.
		g["Help"].SendMessage("TurnOnHelp");
		Input.PressKey();
		g.Wait(0);
		g.Wait(0);
		Assert.True(g.Get<Renderer>("HelpEN").enabled);
		Assert.Equal(GameState.Paused, KickStarter.stateHandler.gameState);
	}

	[Fact]
	public void Cameras_FallBackToTheMainCameraWithoutAcs()
	{
		using var g = Started();
		// With the AC camera off, a plain MainCamera at x = 20 takes its place: the tooltip,
		// loading and timer land at offsets of −8.13, +6.5 and +9.29 from it.
		g["Camera"].SetActive(false);
		var plain = new GameObject("PlainCamera") { tag = "MainCamera" };
		plain.AddComponent<Camera>();
		plain.transform.position = new Vector3(20, 0, 0);
		g.Wait(0);
		Assert.Equal(20 - 8.13f, g["Tooltip"].transform.position.x, 3);
		Assert.Equal(26.5f, g["Loading"].transform.position.x, 3);
		Assert.Equal(29.29f, g["Timer"].transform.position.x, 3);
	}

	[Fact]
	public void RoomLights_GoOutPastMaxDistanceAndStayAfterShutdown()
	{
		using var g = Started();
		// At (0, 3) the player is beyond the lights' reach, so both go to 0.
		g["Lights"].SendMessage("TurnLightOn");
		g["Player"].transform.position = new Vector3(0, 3, 0);
		g.Wait(0);
		Assert.Equal(0f, Light(g, "LightLeft").intensity);
		Assert.Equal(0f, Light(g, "LightRight").intensity);
		// After ShutdownLight, TurnLightOn no longer makes the lights follow: the left light stays
		// at −1 instead of moving to 4, one unit left of the player.
		g["Lights"].SendMessage("ShutdownLight");
		g["Lights"].SendMessage("TurnLightOn");
		g["Player"].transform.position = new Vector3(5, 0, 0);
		g.Wait(0);
		Assert.Equal(-1f, g["LightLeft"].transform.position.x, 3);
	}

	[Fact]
	public void Loading_StartsByItselfUnlessStartedFirst()
	{
		// Unprompted, the loading animation starts once within 3 s; if it is started first, it
		// does not start again within 4 s.
		using (var g = Started())
		{
			g.Wait(3);
			Assert.Equal(new[] { "LoadingAnimation" }, g.Get<Animator>("Loading").played);
		}
		using (var g = Started())
		{
			g["Loading"].SendMessage("StartLoadingAnimation");
			g.Wait(4);
			Assert.Single(g.Get<Animator>("Loading").played);
		}
	}
}
