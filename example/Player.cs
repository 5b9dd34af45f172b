/*
 * Runs the game as text, one console line per frame. Main sets Build as the scene builder and asks
 * for scene 0, so the menu is built at the end of the first frame. After that, Step turns each
 * console line into one of three things: a collision, a menu click or a set of held keys. It then
 * runs one frame and returns a summary line of the texts, the positions and the ball velocity. All
 * of this works through the engine's static state (GameObject.Live, Input, Time), so calls must
 * come one after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity player's part: builds the scenes, feeds keys, contacts and clicks, and runs the frames.
/// </summary>
public static class Player
{
	static void Main()
	{
		SceneManager.Builder = Build;
		SceneManager.LoadScene(0);
		// This frame only performs the pending load at its end, so the menu's behaviours get Awake
		// and Start on the first Step.
		MonoBehaviour.Frame();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			string view = Step(line);
			// An empty view is what a menu scene gives, since it has no Text and none of the
			// tracked objects, so nothing is printed for it.
			if (!Application.hasQuit && view != "")
			{
				Console.WriteLine(view);
			}
		}
	}

	// Builds the scene of an index: 1 is the game, the others a menu.
	public static void Build(int index)
	{
		// Every index other than 1 gets the same single Menu object, which carries all three menu
		// behaviours.
		if (index != 1)
		{
			var menu = new GameObject("Menu");
			menu.AddComponent<ChangeScene>();
			menu.AddComponent<Restart>();
			menu.AddComponent<ExitGame>();
			return;
		}
		Place(new GameObject("Main Camera") { tag = "MainCamera" }, 0, -100).AddComponent<Camera>();
		var ui = new GameObject("UI") { tag = "UI" };
		ui.AddComponent<UIManager>().ScoreText = Label(ui, "Score: 0");
		var paddle = Place(new GameObject("Paddle"), -4, 0);
		paddle.AddComponent<PaddleScript>().speed = 10;

		// The ball prefab is an asset, kept out of the live scene.
		var ball = new GameObject("Ball") { tag = "Ball" };
		// Without Live membership, Frame never runs this object's behaviours and Find cannot
		// return it; only copies made by Instantiate, whose constructor adds them to Live, take
		// part in play.
		GameObject.Live.Remove(ball);
		ball.AddComponent<Rigidbody2D>().isKinematic = true;
		var ballScript = ball.AddComponent<BallScript>();
		ballScript.force = 3000;
		ballScript.ballAudioSource = ball.AddComponent<AudioSource>();
		ballScript.bleep = new AudioClip { name = "bleep" };
		ball.AddComponent<CameraShake>();
		paddle.AddComponent<BallRestart>().Ball = ball.GetComponent<Rigidbody2D>();

		foreach (var name in new[] { "Brick1", "Brick2", "Brick3" })
		{
			new GameObject(name) { tag = "Brick" }.AddComponent<BrickScript>();
		}
		foreach (var name in new[] { "LeftWall", "RightWall", "TopWall" })
		{
			var wall = new GameObject(name) { tag = "Wall" }.AddComponent<WallScript>();
			wall.wallAudioSource = wall.gameObject.AddComponent<AudioSource>();
			wall.wallsound = new AudioClip { name = "wall" };
		}
		var killBox = new GameObject("KillBox").AddComponent<KillBox>();
		killBox.LivesText = Label(killBox.gameObject, "Lives: 3");
		killBox.killboxAudioSource = killBox.gameObject.AddComponent<AudioSource>();
		killBox.bass = new AudioClip { name = "bass" };
	}

	static GameObject Place(GameObject g, float y, float z)
	{
		g.transform.position = new Vector3(0, y, z);
		return g;
	}

	static Text Label(GameObject g, string text)
	{
		var label = g.AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Gives the first live object with that name, or null, so the ball prefab is never found.
	/// </summary>
	public static GameObject Find(string name) => GameObject.Live.Find(g => g.name == name);

	// Runs one input line, then one frame, and returns what a player would see.
	public static string Step(string line)
	{
		// An empty line gives no words and falls through to the key branch with an empty list,
		// which releases every key.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var keys = new List<KeyCode>();
		// Object a gets the message first, so "hit Ball TopWall" prints the ball's sound before
		// the wall's; each side receives a collision naming the other.
		if (words.Length == 3 && words[0] == "hit")
		{
			GameObject a = Find(words[1]), b = Find(words[2]);
			if (a != null && b != null)
			{
				a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
				b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
			}
		}
		else if (words.Length == 2 && words[0] == "click")
		{
			// In the game scene there is no Menu object, so a click does nothing there.
			Find("Menu")?.SendMessage(words[1]);
		}
		else
		{
			foreach (var word in words)
			{
				// Words that name no KeyCode are dropped, but numeric words such as "0" also
				// parse, here to Space.
				if (Enum.TryParse(word, out KeyCode key))
				{
					keys.Add(key);
				}
			}
		}
		// The held set is replaced on every step, so a key counts as held only on lines that name
		// it; the next line without it is where a key-up shows.
		Input.Hold(keys);
		MonoBehaviour.Frame();

		// The order is every Text in Live order (Score before Lives), then the Paddle, Ball and
		// Main Camera positions, then the ball velocity, for example "Score: 0  Lives: 3  Paddle
		// (0.00, -4.00, 0.00) …".
		var seen = GameObject.Live.SelectMany(g => g.components.OfType<Text>()).Select(t => t.text).ToList();
		foreach (var name in new[] { "Paddle", "Ball", "Main Camera" })
		{
			var g = Find(name);
			if (g != null)
			{
				seen.Add(name + " " + g.transform.position);
			}
		}
		var body = Find("Ball")?.GetComponent<Rigidbody2D>();
		if (body != null)
		{
			seen.Add("velocity " + body.velocity);
		}
		return string.Join("  ", seen);
	}
}
