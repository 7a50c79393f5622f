// A test for each thing the scripts do, each through the player's scenes and the stand-in's frame loop.
// The scripts share static state, so all tests stand in this one class and run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests : IDisposable {
	/// <summary>
	/// Console.SetOut redirects the process-wide console to this writer, so sound lines from
	/// AudioSource.Play and the player's messages are captured for each test.
	/// </summary>
	StringWriter output = new StringWriter ();

	public GameTests () {
		// A fresh prefs file for each test keeps records from leaking between tests; Dispose
		// deletes it.
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".txt");
		// Build resets the scene, coroutines and contacts but not these statics, so each test sets
		// them back itself.
		Application.quit = false;
		Time.time = 0;
		Input.last = new KeyCode[0];
		Console.SetOut (output);
		Player.Register ();
	}

	public void Dispose () {
		File.Delete (PlayerPrefs.path);
	}

	static void Run (int frames, params KeyCode[] keys) {
		for (int i = 0; i < frames; i++) {
			SceneManager.Frame (keys);
		}
	}

	// Runs frames until done, for at most a thousand.
	static int Until (Func<bool> done) {
		int frames = 0;
		for (; !done () && frames < 1000; frames++) {
			SceneManager.Frame ();
		}
		return frames;
	}

	/// <summary>
	/// Pool clones share the prefab's name, so i picks the i-th one in scene order; ElementAt
	/// throws if there are fewer.
	/// </summary>
	static GameObject Find (string name, int i = 0) { return SceneManager.objects.Where (g => g.name == name).ElementAt (i); }
	static Text Label (string name) { return Find (name).GetComponent<Text> (); }
	static Vector2 At (string name, int i = 0) { return Find (name, i).transform.position; }
	static void Place (string name, int i, float x, float y) { Find (name, i).transform.position = new Vector2 (x, y); }
	static int Scene { get { return SceneManager.GetActiveScene ().buildIndex; } }

	[Fact]
	public void PlayerRunsTheCommandsAndPrintsTheScreen () {
		// 80 frames bring the time to 1.60 at 0.02 a frame. "fly" prints the usage and no screen.
		// Space loads the game at the end of the next frame, which shows at 1.62. The bare "1"
		// between the two Escapes releases the key, so the second Escape is a new press.
		Console.SetIn (new StringReader ("80\nfly\nclick Back\n1 Space\n1\n1 Escape\n1\n1 Escape\n1\n"));
		Player.Main ();
		var screen = output.ToString ();
		Assert.Contains ("scene 0, time 1.60\nPressSpace: press space\nHighScore: high score: 0\n", screen);
		Assert.Contains ("usage: ", screen);
		Assert.Contains ("no button does Back", screen);
		Assert.Contains ("scene 1, time 1.62\nPerson1 (-5.00, 3.50)\nPerson2 (-5.00, -3.50)\nScoreText2: 0\n", screen);
		Assert.EndsWith ("scene 0, time 1.68\nHighScore: high score: 0\nscene 0, time 1.70\nHighScore: high score: 0\nquit\n", screen);
	}

	[Fact]
	public void MenuCreatesTheRecordShowsItStartsAndQuits () {
		SceneManager.Build (0);
		// Building the menu alone writes a record of 0.
		Assert.True (PlayerPrefs.HasKey ("High Score"));
		Assert.Equal ("high score: 0", Label ("HighScore").text);
		PlayerPrefs.SetInt ("High Score", 7);
		SceneManager.Build (0);
		Assert.Equal ("high score: 7", Label ("HighScore").text);
		Run (1, KeyCode.Space);
		Assert.Equal (1, Scene);
		SceneManager.Build (0);
		Run (1, KeyCode.Escape);
		Assert.True (Application.quit);
	}

	[Fact]
	public void PromptShowsOnceTheTitleHasSlidIn () {
		SceneManager.Build (0);
		Run (30);
		Assert.False (Label ("PressSpace").enabled);
		Run (40);
		Assert.True (Label ("PressSpace").enabled);
	}

	[Fact]
	public void HoldingRInTheMenuDeletesTheRecord () {
		PlayerPrefs.SetInt ("High Score", 5);
		SceneManager.Build (0);
		Run (1);
		Assert.True (PlayerPrefs.HasKey ("High Score"));
		Run (1, KeyCode.R);
		Assert.False (PlayerPrefs.HasKey ("High Score"));
	}

	[Fact]
	public void HoldingMovesTheCharactersApartAndReleaseBringsThemBack () {
		SceneManager.Build (1);
		foreach (var key in new[] { KeyCode.Space, KeyCode.Mouse0 }) {
			// Mouse0 is checked as well as Space; GetMouseButton(0) reads KeyCode.Mouse0.
			Run (10, key);
			Assert.True (At ("Person1").y < 3 && At ("Person2").y > -3);
			Run (20);
			Assert.Equal (3.5f, At ("Person1").y, 3);
			Assert.Equal (-3.5f, At ("Person2").y, 3);
			Assert.True (Find ("Person1").GetComponent<Rigidbody2D> ().velocity == Vector2.zero && Find ("Person2").GetComponent<Rigidbody2D> ().velocity == Vector2.zero);
		}
		// Let go where the steps do not land on the start point, each still stops there.
		Place ("Person1", 0, -5, 3.45f);
		Place ("Person2", 0, -5, -3.45f);
		Run (5);
		Assert.True (At ("Person1") == new Vector2 (-5, 3.5f) && At ("Person2") == new Vector2 (-5, -3.5f));
	}

	[Fact]
	public void EnemiesComeInPairsEvery1Point8SecondsAndAreReused () {
		SceneManager.Build (1);
		// About 90 frames, or 1.8 s, pass before the first pair is beyond x 5.
		Assert.InRange (Until (() => At ("Enemy1").x > 5), 89, 91);
		Vector2 upper = At ("Enemy1"), lower = At ("Enemy2");
		Assert.InRange (upper.x, 10, 14);
		Assert.InRange (upper.y, 1, 4);
		Assert.InRange (lower.x, 10, 14);
		Assert.InRange (lower.y, -4, -1);
		Run (1);
		Assert.Equal (upper.x - 0.1f, At ("Enemy1").x, 3);
		Assert.Equal (lower.x - 0.1f, At ("Enemy2").x, 3);
		Run (90);
		// The first clone comes back at about frame 450, five 90-frame periods after the first
		// spawn.
		Assert.InRange (91 + Until (() => At ("Enemy1").x > 5), 448, 456);
		Assert.InRange (At ("Enemy2").x, 10, 14);
	}

	[Fact]
	public void ObstaclesComeEvery1Point3SecondsInOneOfTwoLayouts () {
		SceneManager.Build (1);
		var seen = new bool[2];
		// The layout is drawn at random: pairs come until both layouts have.
		for (int i = 0; i < 40 && !(seen[0] && seen[1]); i++) {
			Run (1);
			// The i-th pair is expected on clone i % 6, with pairs about 64 frames, or 1.3 s,
			// apart.
			Assert.InRange (Until (() => At ("ObsFull1", i % 6).x >= 12), 63, 66);
			Quaternion upper = Find ("ObsFull1", i % 6).transform.rotation, lower = Find ("ObsFull2", i % 6).transform.rotation;
			bool turned = upper.x == 1;
			// A rotation with x 1 is a half turn about x, as AngleAxis(180, right) gives x = sin
			// 90° = 1. A turned pair has ObsFull1 at y 4.8 and ObsFull2 at -0.21; an unturned pair
			// has ObsFull1 at 0.21 and ObsFull2 at -4.8.
			Assert.Equal (turned ? (1f, 1f, 4.8f, -0.21f) : (0f, 0f, 0.21f, -4.8f), (upper.x, lower.x, At ("ObsFull1", i % 6).y, At ("ObsFull2", i % 6).y));
			Assert.Equal (12, At ("ObsFull2", i % 6).x);
			seen[turned ? 1 : 0] = true;
		}
		Assert.True (seen[0] && seen[1]);
	}

	[Fact]
	public void ColumnsComeEvery3SecondsAndTheBackgroundLoops () {
		SceneManager.Build (1);
		int spawned = Until (() => At ("Column").x > 0);
		// The first column comes at frame 150 (3 s), at x 5 and y 0 to 5.
		Assert.InRange (spawned, 149, 151);
		Assert.Equal (5, At ("Column").x);
		Assert.InRange (At ("Column").y, 0, 5);
		int frames = Until (() => At ("Background").x > 0);
		Assert.InRange (spawned + frames, 192, 194);
		Assert.InRange (At ("Background").x, 18.9f, 19.1f);
		// The column moves 0.06 a frame, and the background wraps to x 19 near frame 193; the next
		// column comes near frame 300.
		Assert.Equal (5 - 0.06f * frames, At ("Column").x, 3);
		Assert.InRange (spawned + frames + Until (() => At ("Column", 1).x > 0), 298, 302);
	}

	[Fact]
	public void AnEnemyPassingUntouchedScoresUntilAHit () {
		SceneManager.Build (1);
		// Placed at x -1, each enemy moves 6 units in 60 frames to x -7. It passes the characters
		// at x -5 without its body touching them, and each pass scores 1, giving 2.
		Place ("Enemy1", 0, -1, 1.5f);
		Place ("Enemy2", 0, -1, -1.5f);
		Run (60);
		Assert.Equal (2, GameController.score);
		Assert.Equal ("2", Label ("ScoreText2").text);
		// The second Enemy1 clone is set on Person1 and ends the round, so Enemy2's pass no longer
		// scores.
		Place ("Enemy1", 1, -5, 3.5f);
		Place ("Enemy2", 1, -1, -1.5f);
		Run (60);
		Assert.Equal (2, GameController.score);
	}

	[Fact]
	public void AHitOnEitherCharacterEndsTheRound () {
		foreach (var (enemy, y) in new[] { ("Enemy1", 3.5f), ("Enemy2", -3.5f) }) {
			SceneManager.Build (1);
			// Clearing the output leaves only this round's sounds to compare.
			output.GetStringBuilder ().Clear ();
			Assert.False (Label ("GameOver").enabled);
			Place (enemy, 0, -5, y);
			Run (2);
			Assert.Equal ("Pop1", Find ("Person1").GetComponent<Animator> ().trigger);
			Assert.Equal ("Pop2", Find ("Person2").GetComponent<Animator> ().trigger);
			Assert.True (Label ("GameOver").enabled);
			Run (10);
			Assert.False (Find ("ScoreText").activeSelf);
			Run (20);
			Assert.Equal ("Score: 0", Label ("ScoreText").text);
			Assert.True (Find ("ScoreText").activeSelf && Find ("RestartTB").activeSelf && Find ("BackButton").activeSelf);
			Assert.False (Find ("ScoreText2").activeSelf);
			Assert.Equal ("sound: Person1 pitch 1\n", output.ToString ());
		}
	}

	[Fact]
	public void ARoundThatBeatsTheRecordSavesAndShowsIt () {
		foreach (var record in new[] { 0, 5 }) {
			// One untouched pass scores 1, which beats a record of 0 but not one of 5.
			PlayerPrefs.SetInt ("High Score", record);
			SceneManager.Build (1);
			Assert.Equal ("high score: " + record, Label ("HighScore").text);
			Place ("Enemy1", 0, -1, 1.5f);
			Run (60);
			Place ("Enemy1", 1, -5, 3.5f);
			Run (1);
			bool beaten = record == 0;
			Assert.Equal (beaten, Label ("ShowHS").enabled);
			Assert.False (Find ("NewHighScore").activeSelf);
			Run (30);
			Assert.Equal (beaten, Find ("NewHighScore").activeSelf);
			Assert.Equal (beaten ? 1 : record, PlayerPrefs.GetInt ("High Score"));
		}
	}

	[Fact]
	public void RoundKeysAndTheBackButtonLeaveOrRestartTheRound () {
		SceneManager.Build (1);
		// Escape is held for two frames. The second frame runs in the menu with Escape already
		// held, and the test checks that this does not quit.
		Run (2, KeyCode.Escape);
		Assert.Equal (0, Scene);
		Assert.False (Application.quit);
		SceneManager.Build (1);
		Place ("Enemy1", 0, -5, 3.5f);
		Run (1);
		// The score is set to 3 so that the check after R shows the restart zeroed it.
		GameController.score = 3;
		Run (1, KeyCode.R);
		Assert.Equal (1, Scene);
		Assert.True (GameController.score == 0 && Salto1.state1 && Salto2.state2);
		// Click searches active objects only. BackButton is still inactive, so nothing has
		// GoToMenu until after a hit and 30 frames.
		Player.Click ("GoToMenu");
		Assert.EndsWith ("no button does GoToMenu\n", output.ToString ());
		Place ("Enemy1", 0, -5, 3.5f);
		Run (30);
		Player.Click ("GoToMenu");
		Assert.Equal (0, Scene);
	}

	[Fact]
	public void Person2TouchingAnObstaclePlaysItsSoundOnceIn5Seconds () {
		SceneManager.Build (1);
		Run (1);
		foreach (var obstacle in new[] { "ObsFull1", "ObsFull2", "Column" }) {
			Place (obstacle, 0, -5, 3.5f);
			Run (1);
			// Each touch moves the obstacle off Person2 to x 0 and back onto it at x -5, so the
			// pair starts a new contact. Two touches a few frames apart give one sound.
			for (int touch = 0; touch < 2; touch++) {
				Place (obstacle, 0, 0, -3.5f);
				Run (1);
				Place (obstacle, 0, -5, -3.5f);
				Run (1);
			}
		}
		Assert.Equal ("sound: ObsFull1 pitch 1.5\nsound: ObsFull2 pitch 0.6666667\nsound: Column pitch 1\n", output.ToString ());
	}

	[Fact]
	public void BothCharactersAreScaledTo0Point75 () {
		SceneManager.Build (1);
		foreach (var person in new[] { "Person1", "Person2" }) {
			var scale = Find (person).transform.localScale;
			Assert.Equal ((0.75f, 0.75f, 0f), (scale.x, scale.y, scale.z));
		}
	}
}
