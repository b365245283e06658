/*
 * Times and draws subtitles for a video. Start builds one fixed list of timed lines per language,
 * caches the renderer and TextMesh of a main text and four shadow copies, hides them and starts a
 * half-second tick. StartSubtitles picks the list for the current language and reads the subtitle
 * option; until it runs, the tick does nothing. Each tick then advances an internal clock by 0.5
 * seconds, and a line whose start time equals the clock is shown on all five text objects and
 * hidden after its duration. The currentId and nextId counters keep an early hide from clearing a
 * newer line.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using AC;

public class VideoSubtitles : MonoBehaviour
{
	public GameObject SubTitleText;
	private Renderer SubTitleTextRenderer;
	private TextMesh SubTitleTextMesh; 

	public GameObject SubTitleShadowU;
	private Renderer SubTitleShadowURenderer;
	private TextMesh SubTitleShadowUMesh; 

	public GameObject SubTitleShadowR;
	private Renderer SubTitleShadowRRenderer;
	private TextMesh SubTitleShadowRMesh; 

	public GameObject SubTitleShadowD;
	private Renderer SubTitleShadowDRenderer;
	private TextMesh SubTitleShadowDMesh; 

	public GameObject SubTitleShadowL;
	private Renderer SubTitleShadowLRenderer;
	private TextMesh SubTitleShadowLMesh;

	/// <summary>
	/// Points at one of the four language lists once StartSubtitles runs; null until then, which
	/// keeps UpdateTimer idle.
	/// </summary>
	List<VideoSubtitlesEntry> videoSubtitlesEntry;
	List<VideoSubtitlesEntry> videoSubtitlesEntryEN;
	List<VideoSubtitlesEntry> videoSubtitlesEntryPT;
	List<VideoSubtitlesEntry> videoSubtitlesEntryIT;
	List<VideoSubtitlesEntry> videoSubtitlesEntryPL;

	/// <summary>
	/// Seconds since StartSubtitles, in steps of 0.5; it is never reset, so a second StartSubtitles
	/// call continues the count.
	/// </summary>
	private float currentTime = 0;
	/// <summary>
	/// Count of lines shown so far; HideSubTitle compares it with nextId to tell whether a newer
	/// line replaced the one it was scheduled for.
	/// </summary>
	private int currentId = 0;
	private int nextId = 0;
	public bool IsEnabled = true;
	/// <summary>
	/// Copied from the options only in StartSubtitles, so a later change of the option does not
	/// reach a running video.
	/// </summary>
	private bool ShowSubtitles;

	void Start ()
	{
		if (!IsEnabled)
			return;

		// Any missing object stops setup before the tick is scheduled, so no subtitle is ever
		// shown.
		if (!SubTitleText ||
		    !SubTitleShadowU ||
		    !SubTitleShadowR ||
		    !SubTitleShadowD ||
		    !SubTitleShadowL)
			return;

		// Each entry holds start second, duration, a name, colour as hex text and the line; starts
		// must be multiples of 0.5 to match the clock exactly, and all four lists share the same
		// timings.
		videoSubtitlesEntryEN = new List<VideoSubtitlesEntry>();
		videoSubtitlesEntryEN.Add(new VideoSubtitlesEntry(
				 9.5f, 1.0f, "Sebastian", "BFB27FFF", "I have the documents!"));
		videoSubtitlesEntryEN.Add(new VideoSubtitlesEntry(
				11.0f, 1.0f, "Stephanie", "7F99BFFF", "Really?! That’s great!"));
		videoSubtitlesEntryEN.Add(new VideoSubtitlesEntry(
				20.0f, 2.0f, "Stephanie", "7F99BFFF", "Couldn’t you find a better looking man?"));
		videoSubtitlesEntryEN.Add(new VideoSubtitlesEntry(
				22.5f, 4.0f, "Sebastian", "BFB27FFF", "If he was as good looking as you,\n" +
		                          			        "you would not be able to be unnoticed in the Academy."));
		videoSubtitlesEntryEN.Add(new VideoSubtitlesEntry(
				27.0f, 4.0f, "Sebastian", "BFB27FFF", "I can not imagine what they would do\n" +
		                          			        "if they discover that a woman is attending their classes."));
		videoSubtitlesEntryEN.Add(new VideoSubtitlesEntry(
				31.5f, 1.5f, "Stephanie", "7F99BFFF", "They will never discover."));
		videoSubtitlesEntryEN.Add(new VideoSubtitlesEntry(
				34.0f, 2.5f, "Stephanie", "7F99BFFF", "I will be admitted as you will.\n" +
		                          			       "We will both graduate and fulfill our dreams."));
		videoSubtitlesEntryEN.Add(new VideoSubtitlesEntry(
				38.0f, 1.0f, "Sebastian", "BFB27FFF", "We have to believe it."));
		videoSubtitlesEntryEN.Add(new VideoSubtitlesEntry(
				41.0f, 3.0f, "Sebastian", "BFB27FFF", "But the most important part is that we always stay together!"));

		videoSubtitlesEntryPT = new List<VideoSubtitlesEntry>();
		videoSubtitlesEntryPT.Add(new VideoSubtitlesEntry(
				9.5f, 1.0f, "Sebastian", "BFB27FFF", "Já tenho os documentos!"));
		videoSubtitlesEntryPT.Add(new VideoSubtitlesEntry(
				11.0f, 1.0f, "Stephanie", "7F99BFFF", "A sério?! Isso é ótimo!"));
		videoSubtitlesEntryPT.Add(new VideoSubtitlesEntry(
				20.0f, 2.0f, "Stephanie", "7F99BFFF", "Não conseguiste arranjar um homem mais bonitinho?"));
		videoSubtitlesEntryPT.Add(new VideoSubtitlesEntry(
				22.5f, 4.0f, "Sebastian", "BFB27FFF", "Se fosse tão bonito quanto tu,\n" +
		                           			        "não conseguirias passar despercebida na Academia."));
		videoSubtitlesEntryPT.Add(new VideoSubtitlesEntry(
				27.0f, 4.0f, "Sebastian", "BFB27FFF", "Nem consigo imaginar o que eles fariam\n" +
		                           			        "se descobrissem que uma mulher estava a participar nas suas aulas."));
		videoSubtitlesEntryPT.Add(new VideoSubtitlesEntry(
				31.5f, 1.5f, "Stephanie", "7F99BFFF", "Eles nunca vão descobrir."));
		videoSubtitlesEntryPT.Add(new VideoSubtitlesEntry(
				34.0f, 2.5f, "Stephanie", "7F99BFFF", "Eu vou ser admitida e tu também.\n" +
		                           			       "Ambos vamos graduar-nos e realizar os nossos sonhos."));
		videoSubtitlesEntryPT.Add(new VideoSubtitlesEntry(
				38.0f, 1.0f, "Sebastian", "BFB27FFF", "Temos de acreditar."));
		videoSubtitlesEntryPT.Add(new VideoSubtitlesEntry(
				41.0f, 3.0f, "Sebastian", "BFB27FFF", "Mas, o mais importante é que estejamos sempre juntos!"));
		
		videoSubtitlesEntryIT = new List<VideoSubtitlesEntry>();
		videoSubtitlesEntryIT.Add(new VideoSubtitlesEntry(
				9.5f, 1.0f, "Sebastian", "BFB27FFF", "Ho portato i documenti!"));
		videoSubtitlesEntryIT.Add(new VideoSubtitlesEntry(
				11.0f, 1.0f, "Stephanie", "7F99BFFF", "Davvero? Eccellente!"));
		videoSubtitlesEntryIT.Add(new VideoSubtitlesEntry(
				20.0f, 2.0f, "Stephanie", "7F99BFFF", "Non sei riuscito a trovare un uomo un po' più bello?"));
		videoSubtitlesEntryIT.Add(new VideoSubtitlesEntry(
				22.5f, 4.0f, "Sebastian", "BFB27FFF", "Se fosse bello come te non saresti riuscita a passare inosservata nell'Accademia."));
		videoSubtitlesEntryIT.Add(new VideoSubtitlesEntry(
				27.0f, 4.0f, "Sebastian", "BFB27FFF", "Non riesco neanche ad immaginare cosa succederebbe\n" +
		                          			        "se scoprissero che una donna sta frequentando le loro lezioni."));
		videoSubtitlesEntryIT.Add(new VideoSubtitlesEntry(
				31.5f, 1.5f, "Stephanie", "7F99BFFF", "Non lo scopriranno mai."));
		videoSubtitlesEntryIT.Add(new VideoSubtitlesEntry(
				34.0f, 2.5f, "Stephanie", "7F99BFFF", "Io sarò ammessa e anche tu.\n" +
		                          			       "Ci diplomeremo e realizzeremo i nostri sogni."));
		videoSubtitlesEntryIT.Add(new VideoSubtitlesEntry(
				38.0f, 1.0f, "Sebastian", "BFB27FFF", "Dobbiamo crederci."));
		videoSubtitlesEntryIT.Add(new VideoSubtitlesEntry(
				41.0f, 3.0f, "Sebastian", "BFB27FFF", "Ma la cosa più importante è che staremo sempre insieme!"));

		videoSubtitlesEntryPL = new List<VideoSubtitlesEntry>();
		videoSubtitlesEntryPL.Add(new VideoSubtitlesEntry(
			9.5f, 1.0f, "Sebastian", "BFB27FFF", "Mam dokumenty!"));
		videoSubtitlesEntryPL.Add(new VideoSubtitlesEntry(
			11.0f, 1.0f, "Stephanie", "7F99BFFF", "Na prawdę?! To świetnie!"));
		videoSubtitlesEntryPL.Add(new VideoSubtitlesEntry(
			20.0f, 2.0f, "Stephanie", "7F99BFFF", "Nie mogłeś znaleźć jakiegoś przystojniejszego faceta?"));
		videoSubtitlesEntryPL.Add(new VideoSubtitlesEntry(
			22.5f, 4.0f, "Sebastian", "BFB27FFF", "Gdyby był tak przystojny jak ty,\n" +
				"nie udałoby ci się pozostać niezauważoną w Akademii."));
		videoSubtitlesEntryPL.Add(new VideoSubtitlesEntry(
			27.0f, 4.0f, "Sebastian", "BFB27FFF", "Nie potrafię sobie wyobrazić co by zrobili,\n" +
				"gdyby odkryli że kobieta uczęszcza na ich zajęcia."));
		videoSubtitlesEntryPL.Add(new VideoSubtitlesEntry(
			31.5f, 1.5f, "Stephanie", "7F99BFFF", "Nigdy tego nie odkryją."));
		videoSubtitlesEntryPL.Add(new VideoSubtitlesEntry(
			34.0f, 2.5f, "Stephanie", "7F99BFFF", "Dostanę się tam, tak jak i ty.\n" +
				"Oboje skończymy studia i spełnimy nasze marzenia."));
		videoSubtitlesEntryPL.Add(new VideoSubtitlesEntry(
			38.0f, 1.0f, "Sebastian", "BFB27FFF", "Musimy w to wierzyć."));
		videoSubtitlesEntryPL.Add(new VideoSubtitlesEntry(
			41.0f, 3.0f, "Sebastian", "BFB27FFF", "Ale co najważniejsze,zawsze będziemy razem!"));

		// Each object must carry both a Renderer and a TextMesh; a missing one makes ShowSubTitle
		// return without showing anything.
		SubTitleTextRenderer = SubTitleText.GetComponent<Renderer>();
		SubTitleTextMesh = SubTitleText.GetComponent<TextMesh>();

		SubTitleShadowURenderer = SubTitleShadowU.GetComponent<Renderer>();
		SubTitleShadowUMesh = SubTitleShadowU.GetComponent<TextMesh>();

		SubTitleShadowRRenderer = SubTitleShadowR.GetComponent<Renderer>();
		SubTitleShadowRMesh = SubTitleShadowR.GetComponent<TextMesh>();

		SubTitleShadowDRenderer = SubTitleShadowD.GetComponent<Renderer>();
		SubTitleShadowDMesh = SubTitleShadowD.GetComponent<TextMesh>();

		SubTitleShadowLRenderer = SubTitleShadowL.GetComponent<Renderer>();
		SubTitleShadowLMesh = SubTitleShadowL.GetComponent<TextMesh>();

		// Besides hiding, this raises nextId from 0 to 1, so the first shown line, which makes
		// currentId 1, is hidden by its own scheduled call.
		HideSubTitle();

		// The tick first runs one second after Start and then every 0.5 seconds, matching the 0.5
		// added per tick.
		InvokeRepeating ("UpdateTimer", 1, 0.5f);
	}

	public void StartSubtitles()
	{
		ShowSubtitles = Options.optionsData.showSubtitles;

		int Language = Options.GetLanguage();

		// Codes 2, 3 and 4 select the Portuguese, Italian and Polish lists; every other code gets
		// the English list.
		if (Language == 2) {
			videoSubtitlesEntry = videoSubtitlesEntryPT;
		} else if (Language == 3) {
			videoSubtitlesEntry = videoSubtitlesEntryIT;
		} else if (Language == 4) {
			videoSubtitlesEntry = videoSubtitlesEntryPL;
		} else {
			videoSubtitlesEntry = videoSubtitlesEntryEN;
		}
	}

	private void UpdateTimer()
	{	
		// Checked on each tick, so clearing IsEnabled later stops the clock.
		if (!IsEnabled)
			return;
	
		if (videoSubtitlesEntry == null)
			return;
		
		// Advanced before the ShowSubtitles check, so the clock keeps counting while subtitles are
		// off.
		currentTime += 0.5f;
	
		if (!ShowSubtitles)
			return;
	
		// Exact comparison works because 0.5 steps are exact in binary: the 19th tick gives 9.5
		// and shows the first entry. At most one entry is shown per tick.
		for (int Line = 0; Line < videoSubtitlesEntry.Count; Line++) {
			if (currentTime == videoSubtitlesEntry[Line].Sec) {
				ShowSubTitle(videoSubtitlesEntry[Line].Duration, videoSubtitlesEntry[Line].Color, videoSubtitlesEntry[Line].Text);
				return;
			}
		}
	}

	/// <summary>
	/// Needs all ten cached components; if any is missing, nothing is shown and currentId does not
	/// change.
	/// </summary>
	public void ShowSubTitle(float _Duration, string _Color, string _Line)
	{
		if (!SubTitleTextRenderer || !SubTitleTextMesh)
			return;

		if (!SubTitleShadowURenderer || !SubTitleShadowUMesh)
			return;

		if (!SubTitleShadowRRenderer || !SubTitleShadowRMesh)
			return;

		if (!SubTitleShadowDRenderer || !SubTitleShadowDMesh)
			return;

		if (!SubTitleShadowLRenderer || !SubTitleShadowLMesh)
			return;

		SubTitleTextMesh.text = _Line;
		// Only the main text is coloured; the four shadow copies keep their own colour.
		SubTitleTextMesh.color = HexToColor(_Color);
		
		SubTitleTextRenderer.enabled = true;

		SubTitleShadowUMesh.text = _Line;
		SubTitleShadowURenderer.enabled = true;
		
		SubTitleShadowRMesh.text = _Line;
		SubTitleShadowRRenderer.enabled = true;

		SubTitleShadowDMesh.text = _Line;
		SubTitleShadowDRenderer.enabled = true;
		
		SubTitleShadowLMesh.text = _Line;
		SubTitleShadowLRenderer.enabled = true;

		// Each shown line raises currentId, so the hide scheduled by an earlier line can tell it
		// is stale.
		currentId++;
	
		// Schedules HideSubTitle after the line's duration; an earlier pending hide is not
		// cancelled, which currentId and nextId account for.
		InvokeRepeating("HideSubTitle", _Duration, 0.0f);
	}

	public void HideSubTitle()
	{
		// Returns before touching the counters if any renderer is missing.
		if (!SubTitleTextRenderer)
			return;

		if (!SubTitleShadowURenderer)
			return;

		if (!SubTitleShadowRRenderer)
			return;

		if (!SubTitleShadowDRenderer)
			return;

		if (!SubTitleShadowLRenderer)
			return;

		// A stale hide only catches nextId up. Trace: after Start nextId is 1; line A makes
		// currentId 1, line B before A ends makes it 2; A's hide sees 2 and 1 and sets nextId to 2
		// without hiding; B's hide sees 2 and 2, sets nextId to 3 and hides.
		if (currentId != nextId) {
			nextId = currentId;
			return;
		}

		nextId++;

		SubTitleTextRenderer.enabled = false;

		SubTitleShadowURenderer.enabled = false;

		SubTitleShadowRRenderer.enabled = false;

		SubTitleShadowDRenderer.enabled = false;

		SubTitleShadowLRenderer.enabled = false;
	}

	/// <summary>
	/// Parses the first six hex digits as red, green and blue; alpha is always 255, so any further
	/// digits are ignored, and a string under six characters makes Substring throw. For example
	/// A0B0C0FF gives 160, 176, 192.
	/// </summary>
	private Color HexToColor(string hex) 
	{
		byte r = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);
		
		return new Color32(r, g, b, 255);
	}
}

/// <summary>
/// Plain holder for one subtitle line; the parameterless constructor fills zeros and empty strings.
/// </summary>
public class VideoSubtitlesEntry
{
	private float _sec;
	private float _duration;
	private string _char;
	private string _color;
	private string _text;

	public VideoSubtitlesEntry()
	{
		_sec = 0.0f;
		_duration = 0.0f;
		_char = string.Empty;
		_color = string.Empty;
		_text = string.Empty;
	}
		
	/// <summary>
	/// Values are stored as given, without checks; Sec and Duration are in seconds as
	/// VideoSubtitles uses them.
	/// </summary>
	public VideoSubtitlesEntry(float pSec, float pDuration, string pChar, string pColor, string pText)
	{
		_sec = pSec;
		_duration = pDuration;
		_char = pChar;
		_color = pColor;
		_text = pText;
	}
	
	public float Sec
	{
		get {return _sec;}
		set {_sec = value;}
	}
	
	public float Duration
	{
		get {return _duration;}
		set {_duration = value;}
	}
	
	public string Char
	{
		get {return _char;}
		set {_char = value;}
	}
	
	public string Color
	{
		get {return _color;}
		set {_color = value;}
	}
	
	public string Text
	{
		get {return _text;}
		set {_text = value;}
	}
	
}
