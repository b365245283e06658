/*
 * Shows an hh:mm:ss play-time clock on child TextMesh objects and reports the player's score and
 * time to a web service. Start fetches a session id over HTTP, then restores time, session id and
 * score from global variables 14, 15 and 16, which UpdateTimer and UpdateScore keep updated.
 * UpdateTimer ticks once a second while global variable 10 is 0. Scores are sent by UpdateScore,
 * on entering a pause menu and on quit. Update keeps the clock at a fixed x offset from the
 * camera.
 */
using System;
using System.IO;
using System.Net;
using UnityEngine;
using AC;

public class TimerScript : MonoBehaviour
{
	private bool isPaused = false;

	private int PlayerScore;

	public string ScoreURL = "http://localhost/highscores/index.php/highscores/";
	public int IdEvent = 1;
	public bool IsEnabled = true;

	private int loadedTime  = -1;
	private int currentTime = -1;

	private int PlayerSessionId = -1;

	/// <summary>The last score request, which quitting waits for.</summary>
	private IAsyncResult scoreRequest;

	void Start ()
	{
		// Blocks until the service answers; LoadGameTimer then replaces the id with global
		// variable 15, which this call sets only on success.
		GetSessionId();

		ToggleTimer(false);

		LoadGameTimer();

		if (IsEnabled)
			InvokeRepeating ("UpdateTimer", 1, 1);
	}
	
	void Update ()
	{
		if (!IsEnabled)
			return;

		// isPaused makes this send once per pause instead of on every frame the menu stays open.
		if (KickStarter.playerMenus.ArePauseMenusOn(null)) {
			if (!isPaused) {
				isPaused = true;
				SaveScore();
			}
		} else
			isPaused = false;

		Vector3 lookAtPos = Vector3.zero;

		if (!KickStarter.mainCamera) {
			lookAtPos = Camera.main.gameObject.transform.position;
		} else {
			lookAtPos = KickStarter.mainCamera.lookAtTransform.position;
		}

		Vector3 pos = transform.position;
		pos.x = lookAtPos.x + 9.29f;
		transform.position = pos;
	}

	private void LoadGameTimer()
	{
		loadedTime = GlobalVariables.GetIntegerValue(14);
		PlayerSessionId = GlobalVariables.GetIntegerValue(15);
		PlayerScore = GlobalVariables.GetIntegerValue(16);
	}

	private void UpdateTimer()
	{
		int gameState = GlobalVariables.GetIntegerValue(10);
		
		if (gameState != 0) {
			ToggleTimer (false);
			return;
		}

		// A restored time is shown unchanged on the first tick; after that each tick adds one
		// second and stores it in global 14.
		if (loadedTime != -1) {
			currentTime = loadedTime;
			loadedTime  = -1;
		} else {
			currentTime++;
			GlobalVariables.SetIntegerValue(14, currentTime);
		}

		// Integer division: 3725 seconds gives 1 hour, 62 - 60 = 2 minutes and 5 seconds, shown as
		// 01:02:05.
		int hourNum = Mathf.FloorToInt(currentTime / 3600);
		int minNum = Mathf.FloorToInt((currentTime / 60) - (hourNum * 60));
		int secNum = Mathf.FloorToInt(currentTime % 60);
		
		string finalTimeString = string.Format ("{0:00}:{1:00}:{2:00}", hourNum, minNum, secNum);
	
		UpdateTime(finalTimeString);
	}

	private void UpdateTime(string newTime)
	{
		TextMesh t = null;
		// Searches inactive children too, and writes the same text into every TextMesh found.
		foreach(Transform tt in GetComponentsInChildren<Transform>(true)){
			t = tt.gameObject.GetComponent<TextMesh>();
			if (t) {
				t.text = newTime;
			}
		}

		ToggleTimer(true);
	}

	private void ToggleTimer(bool State)
	{
		Renderer r = null;

		foreach(Transform tt in GetComponentsInChildren<Transform>(true)){
			r = tt.gameObject.GetComponent<Renderer>();
			if (r) {
				r.enabled = State;
			}
		}
	}

	public void ShowTimer()
	{	
		// Only resets the in-memory score; global variable 16 keeps its old value until
		// UpdateScore writes it.
		PlayerScore = 0;
	}

	public void UpdateScore()
	{
		if (PlayerSessionId == -1)
			return;

		PlayerScore += 10;

		GlobalVariables.SetIntegerValue(16, PlayerScore);

		SaveScore();
	}

	public void SaveScore()
	{
		if (PlayerSessionId == -1)
			return;

		// Before the first tick currentTime is -1, so 0 is sent instead.
		int timeToStore = currentTime < 0 ? 0 : currentTime;

		var url = ScoreURL + "set_score?id=" + PlayerSessionId + "&progress=" + PlayerScore + "&time=" + timeToStore + "&event=" + IdEvent;
		
		HttpWebResponse response = null;
		HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
		
		// Sent without waiting for the answer, so a slow or unreachable service does not hold up the
		// game. Any network or HTTP failure is swallowed; the score is simply not sent.
		scoreRequest = request.BeginGetResponse(result => {
			try {
				response = (HttpWebResponse)request.EndGetResponse(result);
			}catch(Exception) {
				response = null;	
			}
			
			if (response != null) {
				response.Close();
			}
		}, null);
	}

	public void GetSessionId()
	{
		if (!IsEnabled)
			return;

		string url = ScoreURL + "create_session";

		HttpWebResponse response = null;
		HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

		try {
			response = (HttpWebResponse)request.GetResponse();
		}catch(Exception) {
			response = null;	
		}

		if (response != null) {
			StreamReader sr = new StreamReader (response.GetResponseStream ());
			string content = sr.ReadToEnd ();

			sr.Close ();

			PlayerSessionId = int.Parse (content);

			GlobalVariables.SetIntegerValue(15, PlayerSessionId);
			
			response.Close();
		}
	}

	private void OnApplicationQuit()
	{
		SaveScore();
		// The game ends here, so the last score is waited for, or it could be lost.
		if (scoreRequest != null)
			scoreRequest.AsyncWaitHandle.WaitOne();
	}
}
