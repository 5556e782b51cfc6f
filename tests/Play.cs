using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the start's own levels as a player does: keys, taps, clicks, waits.</summary>
static class Play
{
	public static readonly string SaveFile = Levels.SaveFolder + "SavedGame.txt";

	static Play() { Console.SetError(TextWriter.Null); }

	/// <summary>The start, from level 0, with the opponent's draws repeatable from run to run.</summary>
	public static void Start() { Begin(); Engine.Frame(); }

	/// <summary>MainLevel as the start builds it, its first frame played.</summary>
	public static void MainLevel() { Begin(); Engine.LoadLevel(2); Engine.Frame(); }

	static void Begin()
	{
		Levels.Start();
		Engine.Seed(1);
	}

	/// <summary>MainLevel with its pre-fight intro over.</summary>
	public static void AfterIntro() { MainLevel(); Assert.True(Until(() => Menu.introDone, 10f)); Engine.Wait(0.1f); }

	/// <summary>A round started with F1, its opening delay over.</summary>
	public static void InRound()
	{
		AfterIntro();
		Press("f1");
		Engine.Wait(3.1f);
	}

	public static void Press(string key) { Engine.Key(key); Engine.Frame(); }

	/// <summary>
	/// Gives an action key once Harry may act, again if a punch landing in that very frame turned
	/// him into a hit state.
	/// </summary>
	public static void Act(string key)
	{
		for (int tries = 0; tries < 3; tries++)
		{
			Assert.True(Until(() => !Game.anyKey && Clock.countComplete, 3f));
			Press(key);
			if (Harry != TP_Animator.CharacterState.HitLeft && Harry != TP_Animator.CharacterState.HitRight) return;
		}
	}

	/// <summary>Plays frames until the condition holds; false if the time runs out first.</summary>
	public static bool Until(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds / Engine.Step; i++)
		{
			if (condition()) return true;
			Engine.Frame();
		}
		return condition();
	}

	public static T Of<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static MenuManager Menu { get { return Of<MenuManager>("controlCenter"); } }
	public static GameManager Game { get { return Of<GameManager>("controlCenter"); } }
	public static ClockThreeMinutes Clock { get { return Of<ClockThreeMinutes>("Clock Group"); } }
	public static HitOpponent Scores { get { return Of<HitOpponent>("BscoreRecords"); } }
	public static Enemy_Animator.CharacterState Tom { get { return Of<Enemy_Animator>("Boxer_Tom").State; } }
	public static TP_Animator.CharacterState Harry { get { return TP_Animator.Instance.TP_State; } }

	/// <summary>The picture's line that starts with the given word, without the word.</summary>
	public static string Line(string word)
	{
		string line = Engine.Picture().Split('\n').FirstOrDefault(l => l.StartsWith(word + ":"));
		return line == null ? "" : line.Substring(word.Length + 1).Trim();
	}

	public static bool Shown(string texture) { return Line("textures").Split(", ").Any(t => t.StartsWith(texture + " ")); }

	public static bool Playing(string owner, string clip) { return Line("playing").Split(", ").Contains(owner + ": " + clip); }

	/// <summary>The screen point at the middle of a shown texture, as the picture gives it.</summary>
	public static Vector2 Middle(string texture)
	{
		string shown = Line("textures").Split(", ").First(t => t.StartsWith(texture + " "));
		string[] parts = shown.Substring(texture.Length + 2).TrimEnd(')').Replace('x', ' ').Replace(',', ' ').Split(' ');
		float[] n = parts.Select(float.Parse).ToArray();
		return new Vector2(n[0] + n[2] / 2, n[1] + n[3] / 2);
	}

	/// <summary>Presses the get-up key when Harry is down and has not pressed it yet; always true.</summary>
	public static bool GetUp()
	{
		if (TP_Animator.Instance.knockdownMain && TP_Controller.Instance.numGu == 0) Engine.Key("f10");
		return true;
	}

	static bool Punching { get { return Tom >= Enemy_Animator.CharacterState.EnemyJabRight && Tom <= Enemy_Animator.CharacterState.Punch15; } }

	/// <summary>
	/// Dodges the opponent's punches until one of them misses, and returns with his counter-punch
	/// window open.
	/// </summary>
	public static void DodgeAMiss()
	{
		for (int tries = 0; tries < 10; tries++)
		{
			// A punch that got through may have put Harry down: he gets up at once, as a player would.
			Assert.True(Until(() => GetUp() && Punching && !Game.anyKey, 10f), "the opponent throws no punch");
			Press("left");
			if (Until(() => Tom == Enemy_Animator.CharacterState.IdleEnemy, 2f) && Scores.missed
				&& Of<Enemy_Controller>("Boxer_Tom").missedTimeWindow > Time.time + 0.5f)
			{
				// A player's reaction: the controllers take up the miss in the next frames.
				Engine.Wait(0.1f);
				return;
			}
		}
		Assert.Fail("no punch missed");
	}

	public static Enemy_Controller Opponent(int i) { return Game.opponentBoxers[i].GetComponent<Enemy_Controller>(); }

	/// <summary>TapControlBox's gesture state, which nothing else shows.</summary>
	public static BoxingControlState Gesture
	{
		get { return (BoxingControlState)typeof(TapControlBox).GetField("state", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Of<TapControlBox>("KevinBox")); }
	}

	public static Touch Finger(int id, float x, float y, TouchPhase phase) { return new Touch(id, new Vector2(x, y), phase); }
}
