// The engine's and editor's part: scenes laid out in code, frames run on typed commands.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main() => Play(System.Console.In);

	/// <summary>
	/// Clears the static engine and input state, registers the two scenes, then loads Home and runs
	/// one frame, because LoadLevel only marks a scene as pending and the scene is built at the end
	/// of the next frame. Each input line is a command word and one argument: key, touch, click,
	/// hit or run.
	/// </summary>
	public static void Play(TextReader input)
	{
		Engine.objects.Clear();
		Input.axes.Clear();
		Input.touches.Clear();
		// The Home scene holds a single Menu object whose startgame behaviour handles the click
		// command.
		Application.scenes["Home"] = () => new GameObject("Menu").AddComponent<startgame>();
		Application.scenes["Game"] = Game;
		Application.LoadLevel("Home");
		Engine.Frame(1 / 60f);
		for (string line; (line = input.ReadLine()) != null;)
		{
			// The appended space gives every line a second word, so a one-word or empty line gets
			// an empty argument instead of an index error.
			var words = (line + " ").Split(' ');
			var value = words[1];
			// Picks the newest registered object that has a Collider and the given tag, which in
			// the game is the latest spawned clone.
			var item = Items().LastOrDefault(o => o.tag == value);
			if (words[0] == "key") Input.axes["Horizontal"] = float.Parse(value);
			// A touch sits at the given x with y 0 and stays Stationary; "off" leaves no touches.
			if (words[0] == "touch") Input.touches = value == "off" ? new() : [new UnityEngine.Touch(new(float.Parse(value), 0), TouchPhase.Stationary)];
			if (words[0] == "click") Object.FindObjectOfType<startgame>()?.Menu_goto(value);
			// Delivers a pickup to every behaviour on the player, as if the item's collider had
			// entered its trigger.
			if (words[0] == "hit" && item != null) Object.FindObjectOfType<game>()?.player.SendMessage("OnTriggerEnter", item.GetComponent<Collider>());
			if (words[0] != "run") continue;
			// Each run advances that many frames of 1/60 s and then prints one status line.
			for (int i = int.Parse(value); i > 0; i--) Engine.Frame(1 / 60f);
			System.Console.WriteLine(Status());
		}
	}

	static GameObject[] Items() => Engine.objects.Where(o => o.GetComponent<Collider>() != null).ToArray();

	/// <summary>
	/// Off the game scene the status is only the loaded level name. In the game it is one line,
	/// with any line breaks in the score texts turned into spaces and the end-of-round objects
	/// appended when they are active.
	/// </summary>
	static string Status()
	{
		var g = Object.FindObjectOfType<game>();
		if (g == null) return Application.loadedLevelName;
		var s = Object.FindObjectOfType<score>();
		var offset = Object.FindObjectOfType<TexureMove>().GetComponent<Renderer>().material.mainTextureOffset;
		return $"Game x={g.player.transform.position.x:0.00} size={g.player.transform.localScale.x:0.000} {s.scoreText.text} {s.hiScoreText.text} slider={s.slider.value} speed={Time.timeScale} items={Items().Length} offset={offset.x:0.00}".Replace('\n', ' ')
			+ (g.afterPug.activeSelf ? " afterPug" : "") + (g.afterPugtwo.activeSelf ? " afterPugtwo" : "");
	}

	/// <summary>
	/// Builds the game scene and wires the references that the game and score behaviours read,
	/// including inactive end-of-round objects that start hidden.
	/// </summary>
	static void Game()
	{
		var player = new GameObject("Player");
		player.AddComponent<move>().mSpeed = 10;
		player.AddComponent<movetwo>();
		player.AddComponent<Touch>();
		var g = player.AddComponent<game>();
		g.player = player;
		g.Pug = new GameObject("Pug");
		g.afterPug = new GameObject("afterPug");
		g.afterPug.SetActive(false);
		g.afterPugtwo = new GameObject("afterPugtwo");
		g.afterPugtwo.SetActive(false);
		g.eatsonuds = new AudioClip { name = "eatsonuds" };
		var s = new GameObject("Score").AddComponent<score>();
		s.scoreText = new GameObject("ScoreText").AddComponent<Text>();
		s.hiScoreText = new GameObject("BestText").AddComponent<Text>();
		s.slider = new GameObject("Slider").AddComponent<Slider>();
		s.ppFarts = new GameObject("ppFarts");
		s.Fartstext = new GameObject("Fartstext");
		s.pointsPerSecond = 10;
		s.scoreIncreasing = true;
		// Builds one spawner for edible items and one for junk, each with its own template.
		foreach (var tag in new[] { "Eat", "donteat" })
		{
			var item = new GameObject(tag) { tag = tag };
			item.AddComponent<Collider>();
			// Taking the template out of the object list hides it from messages, searches and the
			// status count, so only its clones take part in play.
			Engine.objects.Remove(item);
			var w = new GameObject(tag + "Spawner").AddComponent<spawner>();
			w.hazard = item;
			w.spawnValues = new(6, 10, 0);
			w.hazardCount = 3;
			w.spawnWait = 0.5f;
			w.startWait = 1;
			w.waveWait = 2;
		}
		// The Renderer's gameObject is used so that TexureMove lands on the same Background
		// object.
		new GameObject("Background").AddComponent<Renderer>().gameObject.AddComponent<TexureMove>();
	}
}
