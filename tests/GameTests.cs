/*
 * xUnit tests drive the game through the example's Player the way the console does. Begin names a
 * level, builds it and runs one frame; each test then sends messages or frame counts and reads
 * positions, labels, statics and PlayerPrefs. Because frames last a fixed 0.02 seconds, expected
 * positions are speed times frame count. Sharing is checked through the Android stub, whose
 * lastStarted keeps the calls made on the last intent started.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the scripts keep state in statics, so the tests run in turn.
public class GameTests {
	const string Send = "setAction android.content.Intent.ACTION_SEND";
	const string Extra = "putExtra android.content.Intent.EXTRA_";

	static void Begin (string scene) {
		Application.LoadLevel (scene);
		Player.Load ();
		// One frame lets every script's Start run before the test acts.
		Player.Run ("1");
	}

	static GameObject Get (string name) {
		// Returns only the first match, since names repeat, as the two duongbien walls do, and
		// null when no object has the name.
		return Engine.objects.Find (o => o.name == name);
	}

	static string Label (string name) {
		return Get (name).GetComponent<Text> ().text;
	}

	[Fact]
	public void PlayStartsAtZeroAndTheBallFalls () {
		Begin ("Play");
		Player.Run ("10");
		Assert.Equal ("0", Label ("txtDiem"));
		// Eleven frames, Begin's one and these ten, at 2 units a second from y=4 give 4 - 0.44 =
		// 3.56.
		Assert.Equal (4 - 11 * 2 * 0.02f, Get ("ball").transform.position.y, 3);
	}

	[Fact]
	public void FirstPressPicksTheSideLaterPressesSwitchIt () {
		Begin ("Play");
		Player.Run ("right");
		Player.Run ("5");
		// Five frames at 2 units a second give 0.2. After the second press, five more frames bring
		// x back to 0, so the direction reversed.
		Assert.Equal (5 * 2 * 0.02f, Get ("ball").transform.position.x, 3);
		Player.Run ("right");
		Player.Run ("5");
		Assert.Equal (0, Get ("ball").transform.position.x, 3);
		Player.Run ("left");
		Assert.Equal (1, Ball.run);
	}

	[Fact]
	public void ShotSpeedsTheBallTowardTheGoal () {
		Begin ("Play");
		Player.Run ("shot");
		float y = Get ("ball").transform.position.y;
		Player.Run ("1");
		// One frame after the shot is expected to move the ball 7 * 0.02 = 0.14 down.
		Assert.Equal (y - 7 * 0.02f, Get ("ball").transform.position.y, 3);
	}

	[Fact]
	public void GoalScoresPutsTheBallBackAndShowsTheNextLayout () {
		Begin ("Play");
		// Runs at most 300 frames and stops at the first change of the score label.
		for (int i = 0; i < 300 && Label ("txtDiem") == "0"; i++) Player.Run ("1");
		Assert.Equal ("1", Label ("txtDiem"));
		Assert.Equal (4, Get ("ball").transform.position.y);
		Assert.True (Get ("le1-1").activeSelf);
		Assert.False (Get ("le1-0").activeSelf);
	}

	/// <summary>
	/// Each row gives the score before one goal and the shot speed and level expected after it;
	/// e.g. score 4 expects level 1, while score 5 expects level 2 and speed 3.5.
	/// </summary>
	[Theory]
	[InlineData (0, 1.5f, 1)]
	[InlineData (4, 3.5f, 1)]
	[InlineData (5, 3.5f, 2)]
	[InlineData (6, 4f, 2)]
	[InlineData (7, 2.5f, 2)]
	[InlineData (14, 2.5f, 3)]
	public void GoalStepsSpeedAndLevel (int score, float speed, int level) {
		Begin ("Play");
		Quanlydiem.DIEM = score;
		Get ("ball").GetComponent<Ball> ().Goal ();
		Assert.Equal (speed, Ball.speedShot);
		Assert.Equal (level, Quanlydiem.LEVEL);
	}

	[Fact]
	public void PastTenTheObstaclesMoveBackAndForth () {
		Begin ("Play");
		GameObject standing = Get ("le2-0"), moving = Get ("le2-1");
		standing.SetActive (true);
		Player.Run ("10");
		Assert.Equal (0, standing.transform.position.x);
		Quanlydiem.DIEM = 10;
		Get ("ball").GetComponent<Ball> ().Goal ();
		Assert.True (Get ("o2").activeSelf && !Get ("o1").activeSelf && moving.activeSelf);
		// A hidden ball gets no updates or collisions in Engine.Frame, so the scene stays put
		// while the obstacle is sampled for 200 frames.
		Get ("ball").SetActive (false);
		Player.Run ("1");
		moving.GetComponent<imped> ().setSpeed (1.5f);
		float min = 0, max = 0;
		for (int i = 0; i < 200; i++) {
			Player.Run ("1");
			min = Math.Min (min, moving.transform.position.x);
			max = Math.Max (max, moving.transform.position.x);
		}
		Assert.InRange (min, -2.05f, -1.95f);
		Assert.InRange (max, 0.95f, 1.05f);
	}

	[Fact]
	public void TouchLineEndsTheGameKeepingTheScore () {
		Begin ("Play");
		Quanlydiem.DIEM = 3;
		Player.Run ("left");
		// The test expects these 100 frames moving left to end the game and store the score 3
		// under diem.
		Player.Run ("100");
		Assert.Equal ("Gameover", Application.loadedLevelName);
		Assert.Equal (3, PlayerPrefs.GetInt ("diem"));
	}

	[Fact]
	public void GameoverShowsTheScoreAndKeepsTheBest () {
		// PlayerPrefs is shared by all tests, so the best score is reset first. Playing 5 and then
		// 2 checks that a lower score leaves the best at 5.
		PlayerPrefs.SetInt ("diem_ky_luc", 0);
		PlayerPrefs.SetInt ("diem", 5);
		Begin ("Gameover");
		PlayerPrefs.SetInt ("diem", 2);
		Begin ("Gameover");
		Assert.Equal ("2", Label ("txtDiem"));
		Assert.Equal ("5", Label ("txtDiemKyLuc"));
		Assert.Null (Label ("t2"));
	}

	[Fact]
	public void TwentyOneGoalsWin () {
		Begin ("Play");
		Quanlydiem.DIEM = 20;
		Player.Run ("200");
		Assert.Equal ("21", Label ("txtDiem"));
		Assert.Equal ("WIN GAME !!!", Label ("t2"));
	}

	[Fact]
	public void PlayAgainStartsPlayAtZero () {
		Begin ("Gameover");
		Player.Run ("clcikPlay");
		Player.Run ("1");
		Assert.Equal ("0", Label ("txtDiem"));
		Assert.NotNull (Get ("ball"));
	}

	[Fact]
	public void ButtonShareSharesTheScreenshotAsPngOnceAtATime () {
		Begin ("Gameover");
		Image button = Get ("buttonShare").GetComponent<Image> ();
		IEnumerator sharing = Get ("gameover").GetComponent<Share> ().ShareScreenshot ();
		// The stub's StartCoroutine runs a routine to its end, so the coroutine is stepped by hand
		// here to see the button between its steps.
		sharing.MoveNext ();
		Player.Run ("ButtonShare");
		Assert.False (button.enabled);
		sharing.MoveNext ();
		Assert.True (button.enabled);
		Player.Run ("ButtonShare");
		string[] calls = AndroidJavaObject.lastStarted.calls.ToArray ();
		Assert.Equal (new[] {
			Send,
			"setType image/*",
			Extra + "SUBJECT Media Sharing ",
			Extra + "TITLE Media Sharing ",
			Extra + "TEXT Media Sharing Android Demo"
		}, calls[0..5]);
		string path = calls[5].Replace (Extra + "STREAM file://", "");
		Assert.Matches ("^" + Application.persistentDataPath + @"/img\d{4}-\d\d-\d\d-\d{6}\.png$", path);
		byte[] png = File.ReadAllBytes (path);
		File.Delete (path);
		Assert.Equal (new byte[] { 137, 80, 78, 71 }, png[0..4]);
		// 2 * 256 + 208 = 720 and 5 * 256 = 1280: the IHDR width and height, stored big-endian
		// right after the IHDR chunk type.
		Assert.Equal (new byte[] { 0, 0, 2, 208, 0, 0, 5, 0 }, png[16..24]); // 720 x 1280, Screen's size
	}

	[Fact]
	public void ShareTextSharesTheStoreLink () {
		Begin ("Gameover");
		Player.Run ("shareText");
		Assert.Equal (new[] {
			Send,
			"setType text/plain",
			Extra + "SUBJECT Game GOALBALL",
			Extra + "TEXT https://play.google.com/store/apps/details?id=com.valrelix"
		}, AndroidJavaObject.lastStarted.calls);
	}
}
