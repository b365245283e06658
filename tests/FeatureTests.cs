/*
 * Drives each feature of the example scene by name and checks what it leaves on screen, in audio,
 * in lights and in AC's globals. Every test builds a fresh scene with Started, sends messages to
 * named objects, advances time with Wait, and disposes the scene at the end of its using block.
 * Settings such as language are written straight into AC's static Options before the message that
 * reads them. The small static helpers here are also used by RuleTests through a static import.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using AC;
using UnityEngine;
using Xunit;

// The scene, the engine's clock and AC's options are one for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each feature of the game, run in the example's scene as the game runs it.</summary>
public class FeatureTests
{
	/// <summary>
	/// The English texts of journal entries 0 and 2, which the page text is compared against.
	/// </summary>
	public const string Hint0 = "I need to find a canvas and something to draw with.";
	public const string Hint2 = "How can I make the janitor open that window?";

	/// <summary>The example's scene after its first frame, so every Start has run.</summary>
	internal static GameScene Started(Action<GameScene> before = null)
	{
		var g = new GameScene();
		// before runs on the built scene ahead of the first Wait(0), so settings it changes, such
		// as MaxRange or a score URL, are already set when that frame runs.
		before?.Invoke(g);
		g.Wait(0);
		return g;
	}

	/// <summary>
	/// Moves the point the AC camera looks at; callers then Wait(0) so objects that track the
	/// camera can catch up in the next frame.
	/// </summary>
	internal static void MoveCamera(GameScene g, float x, float y) => g.camera.lookAtTransform.position = new Vector3(x, y, 0);

	/// <summary>
	/// Null until the animator has played anything, as the bug check relies on.
	/// </summary>
	internal static string State(GameScene g, string name) => g.Get<Animator>(name).state;

	/// <summary>The scores the service has received, once there are count of them or two seconds have passed.</summary>
	internal static HighScores.HighScoreService.Score[] Scores(GameScene g, int count)
	{
		// Scores reach the service asynchronously, so this polls for up to two seconds and then
		// returns whatever arrived. That also lets callers assert an empty result where no score
		// should be sent.
		SpinWait.SpinUntil(() => g.scores.Scores.Length >= count, TimeSpan.FromSeconds(2));
		return g.scores.Scores;
	}

	/// <summary>
	/// Clip names joined with commas in play order, so a single play reads as just that clip's
	/// name.
	/// </summary>
	internal static string Played(GameScene g, string name) => string.Join(",", g.Get<AudioSource>(name).played.Select(c => c.name));

	[Fact]
	public void Logo_GoToMenuCoversTheMovieAndLoadsTheMenu()
	{
		using var g = Started();
		Assert.False(g.Get<Renderer>("Black").enabled);
		g["Logo"].SendMessage("GoToMenu");
		Assert.True(g.Get<Renderer>("Black").enabled && g.Get<Renderer>("LoadingLayer").enabled);
		Assert.False(g.Get<Renderer>("Logo").enabled);
		Assert.False(g.Get<AudioSource>("Logo").isPlaying);
		// The level name is read straight after the message, so the load has to be started within
		// GoToMenu itself.
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Subtitles_ShowTheCueInTheLanguageThenHide()
	{
		using var g = Started();
		// Index 2 is Portuguese, as the expected line shows.
		Options.optionsData.language = 2;
		g["Subtitles"].SendMessage("StartSubtitles");
		// The text and all four shadow copies must carry the same cue ten seconds in.
		g.Wait(10);
		foreach (var part in new[] { "SubtitleText", "SubtitleShadowU", "SubtitleShadowR", "SubtitleShadowD", "SubtitleShadowL" })
		{
			Assert.Equal("Já tenho os documentos!", g.Get<TextMesh>(part).text);
			Assert.True(g.Get<Renderer>(part).enabled);
		}
		var color = g.Get<TextMesh>("SubtitleText").color;
		// Channels are compared as rounded 0–255 integers, so float error in the colour cannot
		// fail the check.
		Assert.Equal((191, 178, 127), ((int)Math.Round(color.r * 255), (int)Math.Round(color.g * 255), (int)Math.Round(color.b * 255)));
		// One more second must be enough for the cue to hide; the text and one shadow are checked
		// for all parts.
		g.Wait(1);
		Assert.False(g.Get<Renderer>("SubtitleText").enabled);
		Assert.False(g.Get<Renderer>("SubtitleShadowL").enabled);
	}

	[Fact]
	public void Title_ShowsTheChapterInPolish()
	{
		using var g = Started();
		Assert.False(g.Get<Renderer>("TitleText").enabled);
		// Index 4 is Polish.
		Options.optionsData.language = 4;
		// With IsVienna false, ShowTitle is expected to write the text checked below into both the
		// text and its shadow.
		g.Get<TitleScript>("Title").IsVienna = false;
		g["Title"].SendMessage("ShowTitle");
		Assert.Equal("Dzień egzaminu", g.Get<TextMesh>("TitleText").text);
		Assert.Equal("Dzień egzaminu", g.Get<TextMesh>("TitleShadow").text);
		Assert.True(g.Get<Renderer>("TitleShadow").enabled);
		Assert.Equal("TitleAnimation", State(g, "Title"));
	}

	[Fact]
	public void Tooltip_PlaysInPortugueseAtTheCameraOffset()
	{
		using var g = Started();
		Options.optionsData.language = 2;
		g["Tooltip"].SendMessage("PlayMenuTooltipAnimation");
		Assert.Equal("MenuTooltipPT", State(g, "Tooltip"));
		// With the camera at (10, 5) the tooltip is expected at x = 10 − 8.13 = 1.87 and y = 0.7,
		// compared to three decimals.
		MoveCamera(g, 10, 5);
		g.Wait(0);
		var p = g["Tooltip"].transform.position;
		Assert.Equal(10 - 8.13f, p.x, 3);
		Assert.Equal(0.7f, p.y, 3);
	}

	[Fact]
	public void Help_PausesUntilAKeyClosesIt()
	{
		using var g = Started();
		Options.optionsData.language = 2;
		// The pause menu is switched on first so that TurnOnHelp can be seen turning it off.
		g.pauseMenu.TurnOn(false);
		g["Help"].SendMessage("TurnOnHelp");
		Assert.False(g.pauseMenu.IsEnabled());
		// Two frames pass before the Portuguese page shows and the game is paused.
		g.Wait(0);
		g.Wait(0);
		Assert.True(g.Get<Renderer>("HelpPT").enabled);
		Assert.False(g.Get<Renderer>("HelpEN").enabled);
		Assert.Equal(GameState.Paused, KickStarter.stateHandler.gameState);
		// A key in a later frame closes help: the page hides on the next frame, and the state is
		// back to Normal one frame after that.
		Input.PressKey();
		g.Wait(0);
		Assert.False(g.Get<Renderer>("HelpPT").enabled);
		g.Wait(0);
		Assert.Equal(GameState.Normal, KickStarter.stateHandler.gameState);
		// Closing with TurnOffHelp instead of a key must also leave the game Normal.
		g["Help"].SendMessage("TurnOnHelp");
		g.Wait(0);
		g.Wait(0);
		g["Help"].SendMessage("TurnOffHelp");
		g.Wait(0);
		Assert.Equal(GameState.Normal, KickStarter.stateHandler.gameState);
	}

	/// <summary>
	/// First page text of the journal menu element at that index; elements 0 and 1 serve as the
	/// journal's two pages.
	/// </summary>
	internal static string Page(GameScene g, int page) => ((MenuJournal)g.journalMenu.elements[page]).pages[0].text;

	[Fact]
	public void Journal_AddsHintsAndLoadsThemBack()
	{
		using var g = Started();
		// Each entry is followed by a blank line, and the added ids are saved in global string 13
		// joined by '|'.
		g["Journal"].SendMessage("AddJournalEntry", 0);
		g["Journal"].SendMessage("AddJournalEntry", 2);
		Assert.Equal(Hint0 + "\n\n" + Hint2 + "\n\n", Page(g, 0));
		Assert.Equal("0|2", GlobalVariables.GetStringValue(13));
		// After the saved list is overwritten, LoadJournal rebuilds the page from it alone, so
		// entry 0 is gone.
		GlobalVariables.SetStringValue(13, "2");
		g["Journal"].SendMessage("LoadJournal");
		Assert.Equal(Hint2 + "\n\n", Page(g, 0));
	}

	[Fact]
	public void JournalIcon_ShowsWhenAnEntryIsAdded()
	{
		using var g = Started();
		Assert.False(g.Get<Renderer>("JournalIcon").enabled);
		g["Journal"].SendMessage("AddJournalEntry", 1);
		Assert.True(g.Get<Renderer>("JournalIcon").enabled);
		Assert.Equal("JournalEntryAdded", State(g, "JournalIcon"));
		// Camera at (4, 1) puts the icon at (−4.5, 4.7), that is 8.5 left of the camera and 3.7
		// above it.
		MoveCamera(g, 4, 1);
		g.Wait(0);
		Assert.Equal(-4.5f, g["JournalIcon"].transform.position.x, 3);
		Assert.Equal(4.7f, g["JournalIcon"].transform.position.y, 3);
	}

	[Fact]
	public void Clock_CountsAndTheScoreReachesTheService()
	{
		using var g = Started();
		// Global integer 15 is 1 after start here, against −1 in RuleTests when the URL set before
		// the first frame points at a free port.
		Assert.Equal(1, GlobalVariables.GetIntegerValue(15));
		// After one second the clock still reads zero, in hh:mm:ss form in both the text and its
		// shadow.
		g.Wait(1);
		Assert.Equal("00:00:00", g.Get<TextMesh>("TimerText").text);
		Assert.Equal("00:00:00", g.Get<TextMesh>("TimerShadow").text);
		Assert.True(g.Get<Renderer>("TimerText").enabled);
		g["Timer"].SendMessage("UpdateScore");
		// Exactly one score with these four values must reach the service.
		Assert.Equal(new HighScores.HighScoreService.Score(1, 10, 0, 1), Assert.Single(Scores(g, 1)));
		// A service that takes the request and never answers does not hold up the game.
		var silent = TcpListener.Create(0);
		// The listener takes connections on a port the system picks but never replies, so the next
		// UpdateScore talks to a server that stays silent.
		silent.Start();
		g.Get<TimerScript>("Timer").ScoreURL = "http://localhost:" + ((System.Net.IPEndPoint)silent.LocalEndpoint).Port + "/";
		var watch = Stopwatch.StartNew();
		g["Timer"].SendMessage("UpdateScore");
		// UpdateScore must return within two seconds, although no answer ever comes.
		Assert.True(watch.Elapsed < TimeSpan.FromSeconds(2), "the score held the game up " + watch.Elapsed);
		silent.Stop();
	}

	[Fact]
	public void SkipPrompt_ShowsOnAKeyWithTheBars()
	{
		using var g = Started();
		Assert.False(g.Get<Renderer>("Cutscene").enabled);
		// A key during play shows the skip prompt and starts both bar animations.
		Input.PressKey();
		g.Wait(0);
		Assert.True(g.Get<Renderer>("Cutscene").enabled);
		Assert.Equal("SkipCutsceneAnimation", State(g, "Cutscene"));
		Assert.Equal("BarUpAnimation", State(g, "BarUp"));
		Assert.Equal("BarDownAnimation", State(g, "BarDown"));
		// VisibilityOff hides the prompt and freezes both bars at speed 0; the next key sets them
		// back to 1.
		g["Cutscene"].SendMessage("VisibilityOff");
		Assert.False(g.Get<Renderer>("Cutscene").enabled);
		Assert.Equal((0f, 0f), (g.Get<Animator>("BarUp").speed, g.Get<Animator>("BarDown").speed));
		Input.PressKey();
		g.Wait(0);
		Assert.Equal((1f, 1f), (g.Get<Animator>("BarUp").speed, g.Get<Animator>("BarDown").speed));
	}

	[Fact]
	public void Loading_PlaysAtTheCameraOffset()
	{
		using var g = Started();
		g["Loading"].SendMessage("StartLoadingAnimation");
		Assert.Equal("LoadingAnimation", State(g, "Loading"));
		// Camera at (10, 2) puts the loading animation at (16.5, −1.4), that is 6.5 right of the
		// camera and 3.4 below it.
		MoveCamera(g, 10, 2);
		g.Wait(0);
		Assert.Equal(16.5f, g["Loading"].transform.position.x, 3);
		Assert.Equal(-1.4f, g["Loading"].transform.position.y, 3);
	}

	internal static Light Light(GameScene g, string name) => g.Get<Light>(name);

	[Fact]
	public void RoomLights_FollowThePlayerAndDimWithDistance()
	{
		using var g = Started();
		// The lights stay off until TurnLightOn is sent and a frame runs.
		Assert.False(Light(g, "LightLeft").enabled);
		g["Lights"].SendMessage("TurnLightOn");
		g.Wait(0);
		Assert.True(Light(g, "LightLeft").enabled);
		// With the player at the origin, the left light sits one unit left of it and is bright.
		Assert.Equal(-1f, g["LightLeft"].transform.position.x, 3);
		Assert.InRange(Light(g, "LightLeft").intensity, 2f, 4f);
		// With the player at x = 2, the right light moves to x = 3, one unit right of the player,
		// and the left light dims to about 1.
		g["Player"].transform.position = new Vector3(2, 0, 0);
		g.Wait(0);
		Assert.Equal(3f, g["LightRight"].transform.position.x, 3);
		Assert.InRange(Light(g, "LightLeft").intensity, 0.66f, 1.34f);
		// ShutdownLight deactivates the trigger and turns the light off at once, with no frame in
		// between.
		g["Lights"].SendMessage("ShutdownLight");
		Assert.False(g["LightTrigger"].activeSelf);
		Assert.False(Light(g, "LightLeft").enabled);
	}

	[Fact]
	public void WindowLights_FollowTheBandOfThePlayer()
	{
		using var g = Started();
		// With the player at x = 1, the right window light sits at x = 2 and both lights are at
		// 4.5.
		g["Player"].transform.position = new Vector3(1, 0, 0);
		g.Wait(0);
		Assert.Equal(2f, g["WindowLightRight"].transform.position.x, 3);
		Assert.Equal(4.5f, Light(g, "WindowLightLeft").intensity, 3);
		Assert.Equal(4.5f, Light(g, "WindowLightRight").intensity, 3);
		// At x = −3 the left light drops to 3.75.
		g["Player"].transform.position = new Vector3(-3, 0, 0);
		g.Wait(0);
		Assert.Equal(3.75f, Light(g, "WindowLightLeft").intensity, 3);
		// DisableLights with 1 brings both lights to 2.25 on the next frame.
		g["WindowLight"].SendMessage("DisableLights", 1);
		g.Wait(0);
		Assert.Equal(2.25f, Light(g, "WindowLightLeft").intensity, 3);
		Assert.Equal(2.25f, Light(g, "WindowLightRight").intensity, 3);
	}

	[Fact]
	public void Door_OpensShakesAndChangesLayer()
	{
		using var g = Started();
		g["Door"].SendMessage("PlayOpenAnimation");
		g["Door"].SendMessage("PlayOpenSound");
		g["Door"].SendMessage("PlayShake");
		Assert.Equal("DoorOpen", State(g, "Door"));
		Assert.Equal("DoorOpenSound", Played(g, "Door"));
		// Each shake is recorded as a tuple, here (0.3, 1, false).
		Assert.Equal((0.3f, 1f, false), Assert.Single(g.camera.shakes));
		// Once global boolean 11 is true, PlayShake records no further shake.
		GlobalVariables.SetBooleanValue(11, true);
		g["Door"].SendMessage("PlayShake");
		Assert.Single(g.camera.shakes);
		// The sent value becomes the renderer's sorting order.
		g["Door"].SendMessage("ChangeLayer", 5);
		Assert.Equal(5, g.Get<Renderer>("Door").sortingOrder);
	}

	[Fact]
	public void Janitor_SlipsThenMutesEverySound()
	{
		using var g = Started();
		g["Janitor"].SendMessage("PlaySlipsSound");
		Assert.Equal("JanitorSlipsSound", Played(g, "Janitor"));
		// StopSfx silences more than the janitor: the door, logo and keys sources drop to volume 0
		// as well.
		g["Janitor"].SendMessage("StopSfx");
		Assert.All(new[] { "Janitor", "Door", "Logo", "Keys" }, n => Assert.Equal(0f, g.Get<AudioSource>(n).volume));
	}

	[Fact]
	public void Sebastian_ThirdIdlePlaysTheLongIdle()
	{
		using var g = Started();
		// ReturnToIdle restarts the count: with D and L before it, U and R after it still leave
		// Locomotion, and only the third call after it, DR, plays the long idle.
		g["Sebastian"].SendMessage("CountIdle_D");
		g["Sebastian"].SendMessage("CountIdle_L");
		g["Sebastian"].SendMessage("ReturnToIdle");
		Assert.Equal("Locomotion", State(g, "Sebastian"));
		g["Sebastian"].SendMessage("CountIdle_U");
		g["Sebastian"].SendMessage("CountIdle_R");
		Assert.Equal("Locomotion", State(g, "Sebastian"));
		g["Sebastian"].SendMessage("CountIdle_DR");
		Assert.Equal("LongIdle", State(g, "Sebastian"));
	}

	[Fact]
	public void Schiele_IdlesThenDrawsAndSnaps()
	{
		// MaxRange is set to 1 before the first frame; with it, the idle and the draw that follows
		// are Idle_L and then SchieleDraw1.
		using var g = Started(s => s.Get<SchieleScript>("Schiele").MaxRange = 1);
		Assert.Equal("Idle_L", State(g, "Schiele"));
		g["Schiele"].SendMessage("ReturnToIdle");
		Assert.Equal("SchieleDraw1", State(g, "Schiele"));
		g["Schiele"].SendMessage("PlaySnapSound");
		Assert.Equal("SchieleSnapSound", Played(g, "Schiele"));
	}

	[Fact]
	public void Stephanie_DrawsThenStrokesHerMustache()
	{
		using var g = Started(s => s.Get<StephanieScript>("Stephanie").MaxRange = 1);
		Assert.Equal("StephanieDraw1", State(g, "Stephanie"));
		g["Stephanie"].SendMessage("ReturnToIdle");
		Assert.Equal("StephanieMustache", State(g, "Stephanie"));
	}

	[Fact]
	public void Model_TripsAndSneezesOnlyWhenAwake()
	{
		using var g = Started(s => s.Get<ModelScript>("Model").MaxRange = 1);
		Assert.Equal("ModeloIdle", State(g, "Model"));
		g["Model"].SendMessage("ReturnToIdle");
		Assert.Equal("ModeloTrip", State(g, "Model"));
		// While runtime variable 3 is not 1, the call leaves the model in ModeloIdle; once it is
		// set to 1, the sneeze plays.
		g["Model"].SendMessage("PlaySneezeAnimation");
		Assert.Equal("ModeloIdle", State(g, "Model"));
		RuntimeVariables.GetVariable(3).val = 1;
		g["Model"].SendMessage("PlaySneezeAnimation");
		Assert.Equal("ModeloSneeze", State(g, "Model"));
	}

	[Fact]
	public void Scholar_ReturnsToTheDownLeftIdle()
	{
		using var g = Started();
		g["Scholar"].SendMessage("PlayScratchBeard");
		Assert.Equal("ScholarScratchBeard", State(g, "Scholar"));
		g["Scholar"].SendMessage("ReturnToIdle");
		Assert.Equal("ScholarIdleDL", State(g, "Scholar"));
	}

	[Fact]
	public void BugAndLeaf_MoveAfterTheirFrequency()
	{
		using var g = Started(s =>
		{
			s.Get<BugScript>("Bug").MaxRange = 1;
			s.Get<LeafScript>("Leaf").MaxRange = 1;
		});
		// Nothing has played at 2.5 s, but both the bug and the leaf have moved by 3 s.
		g.Wait(2.5f);
		Assert.Null(State(g, "Bug"));
		g.Wait(0.5f);
		Assert.Equal("BugMove", State(g, "Bug"));
		Assert.Equal("LeafMove1", State(g, "Leaf"));
		g["Bug"].SendMessage("ReturnToIdle");
		Assert.Equal("Default", State(g, "Bug"));
	}

	[Fact]
	public void Vine_BlowsInTheWind()
	{
		using var g = Started();
		g["Vine"].SendMessage("StartWindAnimation");
		Assert.Equal("VineWind", State(g, "Vine"));
		g["Vine"].SendMessage("ReturnToIdle");
		Assert.Equal("VineIdle", State(g, "Vine"));
	}

	[Fact]
	public void Tap_RunsOnlyFromIdle()
	{
		using var g = Started();
		var anim = g.Get<Animator>("Tap");
		// A second StartRunning while already running plays nothing new; the State float marks
		// running as 1.
		g["Tap"].SendMessage("StartRunning");
		g["Tap"].SendMessage("StartRunning");
		Assert.Equal(new[] { "TapRunningAnimation" }, anim.played);
		Assert.Equal(1f, anim.GetFloat("State"));
		// ReturnToIdle sets State to 0 and plays the drip, after which StartRunning plays the run
		// again.
		g["Tap"].SendMessage("ReturnToIdle");
		Assert.Equal(0f, anim.GetFloat("State"));
		g["Tap"].SendMessage("StartRunning");
		Assert.Equal(new[] { "TapRunningAnimation", "TapDripAnimation", "TapRunningAnimation" }, anim.played);
	}

	[Fact]
	public void Smoke_HiddenAndPausedUntilStarted()
	{
		using var g = Started();
		// Until started, the particles are hidden and the animator is paused at speed 0.
		Assert.False(g.Get<Renderer>("SmokeParticles").enabled);
		Assert.Equal(0f, g.Get<Animator>("Smoke").speed);
		g["Smoke"].SendMessage("StartSmokeAnimation");
		Assert.True(g.Get<Renderer>("SmokeParticles").enabled);
		Assert.Equal(1f, g.Get<Animator>("Smoke").speed);
		Assert.Equal("SmokeAnimation", State(g, "Smoke"));
	}

	[Fact]
	public void SmokeSfx_PlaysOneOfFourSounds()
	{
		using var g = Started();
		g["SmokeSfx"].SendMessage("PlayAnimation");
		// The clip is one of four, so only the name pattern is checked.
		Assert.Matches("^SmokeSfx[1-4]$", State(g, "SmokeSfx"));
		// StopAnimation pauses by speed 0, and a later PlayAnimation resumes at 1.
		g["SmokeSfx"].SendMessage("StopAnimation");
		Assert.Equal(0f, g.Get<Animator>("SmokeSfx").speed);
		g["SmokeSfx"].SendMessage("PlayAnimation");
		Assert.Equal(1f, g.Get<Animator>("SmokeSfx").speed);
	}

	[Fact]
	public void Smoking_StartsAndQuitsInBothLayers()
	{
		using var g = Started();
		// The same two messages drive both smokers, each going to Init and End states named after
		// its object.
		foreach (var name in new[] { "Smoking", "SmokingBackground" })
		{
			g[name].SendMessage("StartSmoking");
			Assert.Equal(name + "Init", State(g, name));
			g[name].SendMessage("QuitSmoking");
			Assert.Equal(name + "End", State(g, name));
		}
	}

	[Fact]
	public void Keys_FlyWithTheirSound()
	{
		using var g = Started();
		// The animation and the sound are separate messages, and each is checked on its own
		// component.
		g["Keys"].SendMessage("PlayFlyAnimation");
		g["Keys"].SendMessage("PlayFlySound");
		Assert.Equal("KeysFly", State(g, "Keys"));
		Assert.Equal("KeysFlySound", Played(g, "Keys"));
	}
}
