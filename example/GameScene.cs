/*
 * Builds one running scene from scratch: it empties the engine's shared object list and resets the
 * options. It then creates named objects with the components, child objects and field links the
 * game's scripts expect, plus a journal menu, a pause menu and starting global variables. Callers
 * reach every object through objects, where it is kept under its name. No script's Start runs
 * here; that waits for the first frame Wait steps.
 */
using System;
using System.Collections.Generic;
using AC;
using HighScores;
using UnityEngine;

/// <summary>
/// Plays the part of Unity and Adventure Creator: one scene with every script of src/ on an object,
/// the parts their fields and GetComponent calls expect, AC's menus and variables, and the
/// high-score stand-in that TimerScript reports to.
/// </summary>
public class GameScene : IDisposable
{
	/// <summary>Seconds a frame lasts; a power of two, so the clock adds up exactly.</summary>
	public const float FrameTime = 1f / 32;

	/// <summary>
	/// Filled only by Add. A name used twice replaces the entry here, but the earlier object stays
	/// in the scene and still runs.
	/// </summary>
	public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	/// <summary>
	/// Field initializers run before the constructor body, so the listener is already listening on
	/// FreePort's port before Scene.Clear. Its Url is later handed to TimerScript.
	/// </summary>
	public readonly HighScoreService scores = new HighScoreService(HighScoreService.FreePort());
	public readonly MainCamera camera;
	public readonly Menu journalMenu, pauseMenu;

	public GameScene()
	{
		// Must come first: every new GameObject adds itself to the scene's list. Without this,
		// objects from an earlier GameScene would still be stepped, and KickStarter could still
		// find them. It also resets the clock, the input and the loaded level.
		Scene.Clear();
		Options.optionsData = new OptionsData();

		var cameraObject = Add("Camera");
		// Camera.main looks for an active object with this tag that has a Camera.
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>();
		camera = cameraObject.AddComponent<MainCamera>();
		// LookAt is a child, so its world position moves with the camera object's.
		camera.lookAtTransform = Add("LookAt", cameraObject).transform;
		Add("Player").tag = "PlayerAnimator";

		// KickStarter and RuntimeVariables take the first component of each type on an active
		// object, so this object holds one of each and must stay active.
		var engine = Add("GameEngine");
		engine.AddComponent<StateHandler>();
		engine.AddComponent<SceneSettings>();
		engine.AddComponent<RuntimeVariables>();
		var menus = engine.AddComponent<PlayerMenus>();
		journalMenu = new Menu { id = 15, title = "Journal" };
		for (int page = 0; page < 2; page++)
		{
			var journal = new MenuJournal { ID = page, uiText = new UnityEngine.UI.Text(), pageRect = new RectTransform() };
			// With the default font size of 14 the page is 70 units tall, so a page fits five
			// lines: "a\nb\nc\nd\ne" gives 5 × 14 = 70, and a sixth line gives 84.
			journal.pageRect.rect.height = 5 * journal.uiText.fontSize;
			journal.pages.Add(new JournalPage());
			journalMenu.elements.Add(journal);
		}
		// pausesGame makes TurnOn set the game state to Paused, and TurnOff sets it back to
		// Normal.
		pauseMenu = new Menu { id = 1, title = "Pause", pausesGame = true };
		menus.menus.AddRange(new[] { journalMenu, pauseMenu });
		// These go through the RuntimeVariables component on GameEngine, so they must follow its
		// creation above; each variable is made on first use.
		GlobalVariables.SetIntegerValue(10, 0);
		GlobalVariables.SetBooleanValue(11, false);
		GlobalVariables.SetBooleanValue(12, false);
		GlobalVariables.SetStringValue(13, "");
		GlobalVariables.SetIntegerValue(14, -1);
		GlobalVariables.SetIntegerValue(15, -1);
		GlobalVariables.SetIntegerValue(16, 0);
		RuntimeVariables.GetVariable(3).val = 0;

		var logo = Script<LogoScript>("Logo");
		Sound(logo).isPlaying = true;
		logo.blackLayer = Shown("Black", logo.gameObject);
		logo.loadingLayer = Shown("LoadingLayer", logo.gameObject);

		var subtitles = Script<VideoSubtitles>("Subtitles");
		subtitles.SubTitleText = Text("SubtitleText", subtitles.gameObject);
		subtitles.SubTitleShadowU = Text("SubtitleShadowU", subtitles.gameObject);
		subtitles.SubTitleShadowR = Text("SubtitleShadowR", subtitles.gameObject);
		subtitles.SubTitleShadowD = Text("SubtitleShadowD", subtitles.gameObject);
		subtitles.SubTitleShadowL = Text("SubtitleShadowL", subtitles.gameObject);

		var title = Script<TitleScript>("Title");
		title.TitleText = Text("TitleText", title.gameObject);
		title.TitleShadow = Text("TitleShadow", title.gameObject);

		Script<MenuTooltipScript>("Tooltip").gameObject.AddComponent<MenuTooltipUpdateScript>();

		var help = Script<HelpScript>("Help");
		help._helpPt = Shown("HelpPT", help.gameObject);
		help._helpEn = Shown("HelpEN", help.gameObject);
		// Called here rather than on a frame, and only after both help layers are assigned.
		help.InitHelp();

		Script<JournalScript>("Journal").JournalUpdateObject = Script<JournalUpdateScript>("JournalIcon").gameObject;

		var timer = Script<TimerScript>("Timer");
		timer.ScoreURL = scores.Url;
		// Made as children of Timer, though no field of TimerScript is set to them.
		Text("TimerText", timer.gameObject);
		Text("TimerShadow", timer.gameObject);

		var cutscene = Script<CutsceneScript>("Cutscene");
		cutscene.AlwaysVisible = false;
		cutscene.BarUp = Script<BarUpScript>("BarUp", cutscene.gameObject).gameObject;
		cutscene.BarDown = Script<BarDownScript>("BarDown", cutscene.gameObject).gameObject;

		Script<LoadingScript>("Loading");

		var lights = Script<LightComponent>("Lights");
		lights.LightObjectLeft = Add("LightLeft", lights.gameObject).AddComponent<Light>();
		lights.LightObjectRight = Add("LightRight", lights.gameObject).AddComponent<Light>();
		lights.LightTrigger = Add("LightTrigger", lights.gameObject);
		var window = Script<WindowLightComponent>("WindowLight");
		window.LightObjectLeft = Add("WindowLightLeft", window.gameObject).AddComponent<Light>();
		window.LightObjectRight = Add("WindowLightRight", window.gameObject).AddComponent<Light>();

		var door = Script<DoorScript>("Door");
		door.movieAudio = Sound(door);
		door.audioOpen = Clip("DoorOpenSound");
		door.audioClose = Clip("DoorCloseSound");
		var janitor = Script<JanitorScript>("Janitor");
		janitor.movieAudio = Sound(janitor);
		janitor.audioSlips = Clip("JanitorSlipsSound");
		janitor.audioFalls = Clip("JanitorFallsSound");
		janitor.audioUp = Clip("JanitorUpSound");
		Script<SebastianScript>("Sebastian");
		var schiele = Script<SchieleScript>("Schiele");
		schiele.movieAudio = Sound(schiele);
		schiele.audioSnap = Clip("SchieleSnapSound");
		Script<StephanieScript>("Stephanie");
		Script<ModelScript>("Model");
		Script<ScholarScript>("Scholar");
		Script<BugScript>("Bug");
		Script<LeafScript>("Leaf");
		Script<VineScript>("Vine");
		Script<TapScript>("Tap");
		// Smoke is built by hand: it gets an Animator and SmokeScript but no Renderer of its own,
		// since its Renderer sits on the SmokeParticles child.
		var smoke = Add("Smoke");
		smoke.AddComponent<Animator>();
		smoke.AddComponent<SmokeScript>();
		Add("SmokeParticles", smoke).AddComponent<Renderer>();
		Script<SmokeSfxScript>("SmokeSfx");
		Script<SmokingScript>("Smoking");
		Script<SmokingBackgroundScript>("SmokingBackground");
		var keys = Script<KeysFlyScript>("Keys");
		keys.movieAudio = Sound(keys);
		keys.audioFly = Clip("KeysFlySound");
	}

	public GameObject this[string name] => objects[name];

	public T Get<T>(string name) => objects[name].GetComponent<T>();

	/// <summary>Runs frames for that many seconds, one frame at the least.</summary>
	public void Wait(float seconds)
	{
		// The frame count is max(1, round(seconds / FrameTime)). Wait(1) runs 32 frames, and
		// Wait(0) and Wait(0.01) run one each. Wait(0.046875) is 1.5 frames, which Math.Round
		// takes to the even 2.
		for (int frame = 0; frame < Math.Max(1, Math.Round(seconds / FrameTime)); frame++)
			Scene.Step(FrameTime);
	}

	GameObject Add(string name, GameObject parent = null)
	{
		var g = new GameObject(name);
		// A null parent converts to false, so the object stays at the top of the scene; SetParent
		// keeps its world position.
		if (parent)
			g.transform.SetParent(parent.transform);
		return objects[name] = g;
	}

	/// <summary>A script on its own object, with the Animator and Renderer that scripts look for.</summary>
	T Script<T>(string name, GameObject parent = null) where T : MonoBehaviour, new()
	{
		var g = Add(name, parent);
		// Every script object gets an Animator and a Renderer, whether or not its script uses
		// them.
		g.AddComponent<Animator>();
		g.AddComponent<Renderer>();
		return g.AddComponent<T>();
	}

	static AudioSource Sound(MonoBehaviour script) => script.gameObject.AddComponent<AudioSource>();

	GameObject Shown(string name, GameObject parent = null)
	{
		var g = Add(name, parent);
		g.AddComponent<Renderer>();
		return g;
	}

	GameObject Text(string name, GameObject parent)
	{
		var g = Shown(name, parent);
		// Any name containing Shadow gets opaque black text and the rest opaque white, which Show
		// prints as #000000 and #FFFFFF.
		g.AddComponent<TextMesh>().color = name.Contains("Shadow") ? new Color(0, 0, 0, 1) : new Color(1, 1, 1, 1);
		return g;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// Closing the listener ends its serving thread.
	/// </summary>
	public void Dispose() => scores.Dispose();
}
