// The console player: the host's part. It builds the menu (build index 0) and the game (1) in code,
// runs frames with the keys read from standard input and prints what the screen shows.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Player {

	/// <summary>
	/// Fills the builder table that SceneManager.Build calls by index, so it has to run before any
	/// Build; indices 0 and 1 are the only ones given a builder.
	/// </summary>
	public static void Register () {
		SceneManager.builders[0] = Menu;
		SceneManager.builders[1] = Game;
	}

	static void Menu () {
		// The title starts 600 units left of the origin.
		new GameObject ("Title", typeof (RectTransform), typeof (ScrollTitle)).GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-600, 0);
		Label ("PressSpace", "press space", typeof (ButtonsStarter));
		var highScore = Label ("HighScore", "");
		new GameObject ("Menu", typeof (Inizio), typeof (Resetear)).GetComponent<Inizio> ().txt = highScore.GetComponent<Text> ();
	}

	static void Game () {
		new GameObject ("Background", typeof (Rigidbody2D), typeof (Move));
		// Both characters sit at x -5, Person1 at y 3.5 and Person2 at -3.5; only Person1 gets an
		// AudioSource, and the tests expect a hit to play one sound.
		Person ("Person1", 3.5f, typeof (AudioSource), typeof (Salto1));
		Person ("Person2", -3.5f, typeof (Salto2));
		var enemies = new GameObject ("Enemies", typeof (PoolEnemies)).GetComponent<PoolEnemies> ();
		enemies.Enemy1Prefab = Enemy ("Enemy1", typeof (Enemy1), typeof (CollEnemy1));
		enemies.Enemy2Prefab = Enemy ("Enemy2", typeof (Enemy2), typeof (CollEnemy2));
		var obstacles = new GameObject ("Obstacles", typeof (PoolObs)).GetComponent<PoolObs> ();
		obstacles.ObsFull1Prefab = Obstacle ("ObsFull1", 2, 0.4f, typeof (PlaySoundS));
		obstacles.ObsFull2Prefab = Obstacle ("ObsFull2", 2, 0.4f, typeof (PlaySoundI));
		new GameObject ("Columns", typeof (Pool)).GetComponent<Pool> ().columnPrefab = Obstacle ("Column", 1, 4, typeof (PlaySoundM));
		var scoreText2 = Label ("ScoreText2", "0");
		Label ("HighScore", "", typeof (ReturnHighScore));
		Label ("GameOver", "game over", typeof (GameOverText));
		Label ("ShowHS", "new high score", typeof (ShowHS));
		var scoreText = Label ("ScoreText", "");
		var restart = Label ("RestartTB", "restart");
		var back = Label ("BackButton", "back", typeof (ReturnMenu));
		var newHighScore = Label ("NewHighScore", "new high score!");
		// These four start inactive, so Show, Click and the frame loop skip them until they are
		// turned on; the tests see them become active after a hit.
		foreach (var hidden in new[] { scoreText, restart, back, newHighScore }) {
			hidden.SetActive (false);
		}
		var game = new GameObject ("GameController", typeof (GameController)).GetComponent<GameController> ();
		game.scoreText2 = scoreText2.GetComponent<Text> ();
		game.ScoreText2 = scoreText2;
		game.scoreTextFinale = game.scoreText = scoreText.GetComponent<Text> ();
		game.ScoreText = scoreText;
		game.RestartTB = restart;
		game.BackButton = back;
		game.NewHighScore = newHighScore;
	}

	/// <summary>
	/// Text is always the first component, so GetComponent&lt;Text&gt; returns the label's own text
	/// even when a type passed in is also a Text.
	/// </summary>
	static GameObject Label (string name, string text, params Type[] types) {
		var label = new GameObject (name, new[] { typeof (Text) }.Concat (types).ToArray ());
		label.GetComponent<Text> ().text = text;
		return label;
	}

	static void Person (string name, float y, params Type[] types) {
		// Scale comes after the given types. The tag is the name, which is what makes Show print
		// the character's position.
		var person = new GameObject (name, new[] { typeof (Rigidbody2D), typeof (Collider2D), typeof (Animator) }.Concat (types).Append (typeof (Scale)).ToArray ());
		person.tag = name;
		person.transform.position = new Vector2 (-5, y);
	}

	// A prefab is kept out of the scene: it neither updates nor collides.
	static GameObject Prefab (string name, params Type[] types) {
		var prefab = new GameObject (name, types);
		// The constructor adds every GameObject to the scene list. Removing it here keeps the
		// prefab away from Frame, Step, Click and Show, while Instantiate can still copy its
		// components.
		SceneManager.objects.Remove (prefab);
		return prefab;
	}

	// The trigger reaches the character only after the body has passed it.
	static GameObject Enemy (string tag, Type move, Type scorer) {
		var enemy = Prefab (tag, typeof (Rigidbody2D), typeof (Collider2D), move, scorer);
		enemy.tag = tag;
		// A second box on the same enemy, 0.5 wide and 10 tall, centred 1.5 right of the body. For
		// a character at x -5, the body box overlaps it while body x is between -6 and -4, and the
		// trigger meets it while body x is between -7.25 and -5.75. From an enemy at y 1.5 the
		// trigger's height reaches both y 3.5 and y -3.5.
		var trigger = enemy.AddComponent<Collider2D> ();
		trigger.size = new Vector2 (0.5f, 10);
		trigger.offset = new Vector2 (1.5f, 0);
		trigger.isTrigger = true;
		return enemy;
	}

	static GameObject Obstacle (string name, float width, float height, Type sound) {
		var obstacle = Prefab (name, typeof (Rigidbody2D), typeof (Collider2D), typeof (AudioSource), typeof (ScrollingObject), sound);
		obstacle.GetComponent<Collider2D> ().size = new Vector2 (width, height);
		return obstacle;
	}

	// Presses a UI button: calls METHOD on an active behaviour that has it, then runs one frame.
	public static void Click (string method) {
		// Active objects are searched in scene order and their behaviours in the order they were
		// added; disabled behaviours count too. DeclaredOnly leaves out methods inherited from a
		// base class. When nothing matches, FirstOrDefault gives a default tuple whose press is
		// null.
		var button = SceneManager.objects.Where (g => g.activeSelf).SelectMany (g => g.GetComponents<MonoBehaviour> ())
			.Select (b => (behaviour: b, press: b.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
			.FirstOrDefault (b => b.press != null);
		if (button.press == null) {
			Console.WriteLine ("no button does " + method);
			return;
		}
		button.press.Invoke (button.behaviour, null);
		// The frame lets the pressed method take effect, such as a scene load, which Frame carries
		// out at its end.
		SceneManager.Frame ();
	}

	static void Show () {
		Console.WriteLine ("scene " + SceneManager.GetActiveScene ().buildIndex + ", time " + Time.time.ToString ("0.00"));
		foreach (var g in SceneManager.objects.Where (g => g.activeSelf)) {
			var text = g.GetComponent<Text> ();
			var animator = g.GetComponent<Animator> ();
			// An enabled label prints its text. Otherwise only a tagged object prints, with its
			// position and last animator trigger, as in "Person1 (-5.00, 3.50)". A disabled label
			// with no tag prints nothing.
			if (text != null && text.enabled) {
				Console.WriteLine (g.name + ": " + text.text);
			} else if (g.tag != "Untagged") {
				Console.WriteLine (g.name + " (" + g.transform.position.x.ToString ("0.00") + ", " + g.transform.position.y.ToString ("0.00") + ")" + (animator == null || animator.trigger == null ? "" : " " + animator.trigger));
			}
		}
	}

	public static void Main () {
		Register ();
		SceneManager.Build (0);
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			int frames;
			KeyCode key;
			if (words.Length == 2 && words[0] == "click") {
				Click (words[1]);
			} else if (words.Length > 0 && int.TryParse (words[0], out frames) && words.Skip (1).All (k => Enum.TryParse (k, out key))) {
				var keys = words.Skip (1).Select (Enum.Parse<KeyCode>).ToArray ();
				for (int i = 0; i < frames && !Application.quit; i++) {
					SceneManager.Frame (keys);
				}
			} else {
				Console.WriteLine ("usage: N [Space|Escape|R|Mouse0 ...] | click METHOD");
				continue;
			}
			Show ();
		}
		if (Application.quit) {
			Console.WriteLine ("quit");
		}
	}
}
