/*
 * Drives Program.Play with semicolon-separated commands, captures everything written to the
 * console and checks values pulled from the status lines. Because the engine state is static, some
 * tests also inspect the objects, routines and time left behind after a play. Each test gets its
 * own PlayerPrefs file, so a best score carries over only between plays within one test.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class JobTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with an empty temp file and
	/// no saved best score.
	/// </summary>
	public JobTests() => PlayerPrefs.path = Path.GetTempFileName();

	static string Play(string commands)
	{
		var output = new StringWriter();
		System.Console.SetOut(output);
		// Semicolons become line breaks, so each command reaches Play as its own line.
		Program.Play(new StringReader(commands.Replace(';', '\n')));
		return output.ToString();
	}

	/// <summary>
	/// Collects every key=value in order, one per run, so "x=0.00 … x=10.00" gives ["0.00",
	/// "10.00"].
	/// </summary>
	static string[] Values(string output, string key) => Regex.Matches(output, key + @"=(\S+)").Select(m => m.Groups[1].Value).ToArray();

	/// <summary>
	/// Hits("Eat", 2) gives "hit Eat;hit Eat;".
	/// </summary>
	static string Hits(string tag, int times) => string.Concat(Enumerable.Repeat("hit " + tag + ";", times));

	[Fact]
	public void MenuLoadsSceneOrStaysHome() => Assert.Matches("'Shop' can't be loaded.*\nHome\nGame ", Play("click Shop;run 1;click Game;run 1"));

	[Fact]
	public void KeyboardSteers() => Assert.Equal(["0.00", "10.00", "5.00"], Values(Play("click Game;run 60;key 1;run 60;key -1;run 30"), "x"));

	[Fact]
	public void TouchSteersBySideOfScreen() => Assert.Equal(["0.00", "14.00", "-14.00"], Values(Play("click Game;touch 400;run 61;touch 600;run 60;touch 100;run 120"), "x"));

	[Fact]
	public void BackgroundScrollsWithGameTime()
	{
		Play("click Game;run 30");
		var offset = Object.FindObjectOfType<TexureMove>().GetComponent<Renderer>().material.mainTextureOffset;
		Assert.Equal(new Vector2(Time.time * 0.5f, Time.time * 0.5f), offset);
	}

	[Fact]
	public void ItemsComeInWaves()
	{
		Assert.Equal(["0", "2", "6", "6", "8"], Values(Play("click Game;run 60;run 12;run 60;run 120;run 30"), "items"));
		// Every clone must appear within the spawn bounds that Program sets: x between -6 and 6,
		// and y at 10.
		Assert.All(Engine.objects.Where(o => o.name.EndsWith("(Clone)")), o => Assert.True(o.transform.position is { x: >= -6 and <= 6, y: 10 }));
	}

	[Fact]
	public void EatingGrowsJunkShrinks()
	{
		var output = Play("click Game;run 1;hit Eat;run 0;run 72;hit Eat;run 0;hit donteat;run 0");
		Assert.Equal(["1.000", "1.000", "0.880", "1.180", "1.080"], Values(output, "size"));
		Assert.Single(Regex.Matches(output, "sound eatsonuds"));
	}

	[Fact]
	public void RoundEndsTooSmallOrTooBig()
	{
		var output = Play("click Game;run 72;" + Hits("donteat", 9) + "run 1;run 60");
		Assert.EndsWith(" afterPugtwo", output.Trim());
		Assert.Single(Regex.Matches(output, @"Score \d+").Select(m => m.Value).Distinct());
		Assert.DoesNotContain(Engine.objects, o => o.name == "Pug");
		Assert.Single(Engine.routines, r => r.owner is game);
		Assert.Matches(" afterPug\n.* afterPug\nboom!\nHome\n$", Play("click Game;run 72;" + Hits("Eat", 30) + "run 1;run 170;run 20"));
	}

	[Fact]
	public void ScoreClimbsAndBestOutlivesRestart()
	{
		// The second play reads the best score of 10 that the first play saved to the same file.
		Assert.Contains("Score 10 Best 10", Play("click Game;run 61"));
		Assert.Contains("Score 0 Best 10", Play("click Game;run 2"));
	}

	[Fact]
	public void BoostAfter2000FramesFor10Seconds()
	{
		var output = Play("click Game;run 90;" + Hits("Eat", 20) + "run 1910;run 1;run 399;run 1");
		Assert.Equal(["89", "1999", "0", "399", "400"], Values(output, "slider"));
		Assert.Equal(["1", "1", "1.5", "1.5", "1"], Values(output, "speed"));
	}
}
