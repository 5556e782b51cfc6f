/*
 * Plays the game's levels through the Play and Engine helpers and checks each job by what the
 * scripts leave behind: the loaded level, the GUI lines recorded in Engine.Drawn, the clips
 * playing, the shown objects and cameras, and fields of the game's components. Each test begins
 * with Play.Start, Play.MainLevel, Play.AfterIntro or Play.InRound. It then gives input with
 * Press, Act, Click, Tap or Touches, and moves on with Engine.Wait, Engine.Frame or Play.Until
 * before it asserts. Many timings are checked on both sides, once just before an expected change
 * and once just after, so that an event falls in a window such as 1.9 to 2.1 seconds. The static
 * helpers read the recorded GUI lines, object positions, the save file and an audio source's start
 * time.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Harry = TP_Animator.CharacterState;
using Tom = Enemy_Animator.CharacterState;

/// <summary>One test a job of shared/JOBS.md, played through the start's levels.</summary>
public class JobTests
{
	/// <summary>
	/// A recorded line is the kind, the rectangle and the text, and these checks take the rectangle
	/// to end in ")". Matching the end after ") " makes text the whole trailing text, spaces
	/// included, which is why the title box is looked for as " Zalvivex 2012" and the quit button
	/// as "Quit the Game ".
	/// </summary>
	static bool Drew(string kind, string text) { return Engine.Drawn.Any(l => l.StartsWith(kind + " ") && l.EndsWith(") " + text)); }

	/// <summary>
	/// Takes the first label whose rectangle begins with at, such as "(486,57" for the round clock,
	/// and returns what follows the first ") ". If no label matches, First throws.
	/// </summary>
	static string Label(string at) { return Engine.Drawn.First(l => l.StartsWith("label " + at)).Split(") ")[1]; }

	/// <summary>
	/// GameObject.Find sees active objects only, so a name that is absent or inactive throws a
	/// NullReferenceException here instead of failing an assertion.
	/// </summary>
	static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	static void SaveFile(params string[] lines) { File.WriteAllLines(Play.SaveFile, lines); }

	/// <summary>When the source last began to play, which the stand-in keeps to itself.</summary>
	static float Started(AudioSource source) { return (float)typeof(AudioSource).GetField("startTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(source); }

	[Fact]
	public void OpeningIntroPlaysItsClipThenLoadsTheTitle()
	{
		Play.Start();
		Assert.True(Play.Playing("Intro", "IntroClip"));
		// Still Opening at 1.9 s and GameTitle at 2.1 s, which places the level switch between
		// those two times.
		Engine.Wait(1.9f);
		Assert.Equal("Opening", Engine.LevelName);
		Engine.Wait(0.2f);
		Assert.Equal("GameTitle", Engine.LevelName);
	}

	[Fact]
	public void TitleMenuDrawsItsButtonsThatContinueOrQuit()
	{
		Play.Start();
		Engine.Wait(2.1f);
		Assert.True(Drew("box", " Zalvivex 2012"));
		foreach (string button in new[] { "Continue", "Load Game", "Quit the Game " }) Assert.True(Drew("button", button));
		Engine.Click("Continue");
		Engine.Frame();
		Assert.Equal("MainLevel", Engine.LevelName);

		Play.Start();
		Engine.Wait(2.1f);
		// GUI.Button trims both texts, so this click matches the button drawn as "Quit the Game ".
		Engine.Click("Quit the Game");
		Engine.Frame();
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void LoadGameFromTheTitleReadsTheSavedFileInMainLevel()
	{
		// All four volumes differ and the two states differ, so each assertion below passes only
		// if every value lands in its own field.
		SaveFile("2", "0.25", "0.5", "0.75", "0.125", "3", "2");
		Play.Start();
		Engine.Wait(2.1f);
		Engine.Click("Load Game");
		Engine.Frame();
		Assert.Equal("MainLevel", Engine.LevelName);
		Engine.Wait(1.1f);
		GameManager game = Play.Game;
		Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 0.125f }, new[] { game.soundFXVolume, game.ambientSoundVolume, game.backgroundMusicVolume, game.voiceVolume });
		Assert.Equal(new[] { 3, 2 }, new[] { Play.Opponent(0).currentState, Play.Opponent(1).currentState });
	}

	[Fact]
	public void PreFightIntroShowsTheTitleThenSixStages()
	{
		Play.MainLevel();
		// Taken before the intro runs, so the last assertion can show that this start time did not
		// change.
		float steps = Started(Play.Of<AudioSource>("Footsteps"));
		Assert.True(Play.Shown("GameIntroScreen0"));
		Assert.Equal("CameraGameIntro", Play.Line("cameras"));
		// From 2.05 s the stages change each second: the Fight banner, then both intro cameras,
		// main, opponent, and the ring girl with Title0. introDone turns true at 7.05 s.
		Engine.Wait(2.05f);
		Assert.False(Play.Shown("GameIntroScreen0"));
		Assert.True(Play.Shown("Fight"));
		Assert.Equal("Camera Banners", Play.Line("cameras"));
		Engine.Wait(1f);
		Assert.False(Play.Shown("Fight"));
		Assert.Equal("CameraIntroOpponent, CameraIntroMain", Play.Line("cameras"));
		Engine.Wait(1f);
		Assert.Equal("CameraIntroMain", Play.Line("cameras"));
		Engine.Wait(1f);
		Assert.Equal("CameraIntroOpponent", Play.Line("cameras"));
		Engine.Wait(1f);
		Assert.Equal("CameraRingGirl", Play.Line("cameras"));
		Assert.True(Play.Shown("Title0"));
		// The card shown on PlaneG must be the very first entry of the intro's ringCard, compared
		// by reference.
		Assert.Same(Play.Of<IntroPreFight>("IntroSequence").ringCard[0], Play.Of<Renderer>("PlaneG").material.mainTexture);
		Assert.False(Play.Menu.introDone);
		Engine.Wait(1f);
		Assert.True(Play.Menu.introDone);
		foreach (int button in new[] { 10, 11, 12, 13 }) Assert.True(Play.Shown("Button" + button));
		// The ring's footsteps play through between rounds, not restarted each frame.
		Assert.Equal(steps, Started(Play.Of<AudioSource>("Footsteps")));
	}

	[Fact]
	public void StartingARoundWalksTheOpponentOnAndRunsTheClock()
	{
		Play.AfterIntro();
		Play.Press("f1");
		Assert.True(Play.Playing("Boxer_Tom", "WalktoCentre"));
		for (int button = 0; button < 8; button++) Assert.True(Play.Shown("Button" + button));
		Engine.Wait(1.5f);
		// Taken 1.5 s after f1. The 177 to 179 range allows for where the seconds tick between
		// frames, and one second later the label must read exactly one less.
		int left = int.Parse(Label("(486,57"));
		Assert.InRange(left, 177, 179);
		// The labels at x 102 and 870 start at "0"; in the scoring test, a punch Harry lands turns
		// the one at 102 into "1".
		Assert.Equal("0", Label("(102,57"));
		Assert.Equal("0", Label("(870,57"));
		Engine.Wait(1f);
		Assert.Equal(left - 1, int.Parse(Label("(486,57")));
	}

	[Fact]
	public void EachPlayerActionPlaysItsClipStateAndHelpText()
	{
		Play.InRound();
		// Harry guards until the opponent throws a punch that flags no miss as it starts: mid-punch
		// he draws no other move in the frame of the press.
		Play.Press("up");
		Assert.True(Play.Until(() => Play.Tom >= Tom.Punch5 && Play.Tom <= Tom.Punch15 && !Play.Scores.missed && !Play.Game.anyKey, 40f));
		// Pressing h while that punch is under way must put the opponent into EnemyBlockDown and
		// raise heartDigit by exactly one, so 2 would become 3.
		int hearts = Play.Scores.heartDigit;
		Play.Press("h");
		Assert.Equal(Tom.EnemyBlockDown, Play.Tom);
		Assert.Equal(hearts + 1, Play.Scores.heartDigit);
		var actions = new (string key, Harry state, string clip, string help)[] {
			("t", Harry.LeftPunchUp, "punch_up_left", "Left uppercut"), ("g", Harry.JabLeft, "jab_left", "Left jab"),
			("y", Harry.RightPunchUp, "punch_up_right", "Right uppercut"), ("h", Harry.JabRight, "jab_right", "Right jab"),
			("up", Harry.BlockUpIdle, "blockUpIdleH", "Block up"), ("down", Harry.BlockDown, "blockBackToIdleH", "Block down"),
			("right", Harry.RightDodge, "dodge_right", "Dodge right"), ("left", Harry.LeftDodge, "dodge_left", "Dodge left") };
		// Each key goes through Play.Act and is checked at once for Harry's state, his clip and
		// the help label drawn at (768,288.
		foreach (var action in actions)
		{
			Play.Act(action.key);
			Assert.Equal(action.state, Play.Harry);
			Assert.True(Play.Playing("Boxer_Harry", action.clip), action.key);
			Assert.Equal(action.help, Label("(768,288"));
			// Harry's head cannot be hit while an uppercut plays.
			if (action.state == Harry.LeftPunchUp || action.state == Harry.RightPunchUp) Assert.False(GameObject.Find("B_Head").collider.enabled, action.key);
		}
		// 1.1 s after the last action no help label is drawn at (768,288, so the help text goes
		// away by then.
		Engine.Wait(1.1f);
		Assert.DoesNotContain(Engine.Drawn, l => l.StartsWith("label (768,288"));
	}

	[Fact]
	public void OpponentDrawsMovesAndAMissedPunchOpensTheCounterWindow()
	{
		Play.InRound();
		// Waits up to 10 s for any jab_ clip on the opponent, so that DodgeAMiss has a jab to
		// dodge.
		Assert.True(Play.Until(() => Play.Line("playing").Contains("Boxer_Tom: jab_"), 10f));
		Play.DodgeAMiss();
		Assert.True(Play.Scores.missed);
		// The counter window must still have more than one second to run.
		Assert.True(Play.Of<Enemy_Controller>("Boxer_Tom").missedTimeWindow > Time.time + 1f);
	}

	[Fact]
	public void LandedPunchesChangeTheScorecardsAndEnergyBars()
	{
		Play.InRound();
		Play.DodgeAMiss();
		Play.Press("h");
		// An h press right after the dodged miss lands: the opponent plays HitRightBodyNew within
		// a second, and Harry's scorecard goes from 0 to 1.
		Assert.True(Play.Until(() => Play.Playing("Boxer_Tom", "HitRightBodyNew"), 1f));
		Assert.Equal(1, Play.Scores.Scorecard_Harry);
		// The energy image and the score label are checked only after one more frame.
		Engine.Frame();
		Assert.True(Play.Shown("TomEnergy19"));
		Assert.Equal("1", Label("(102,57"));

		// Waits up to 20 s for the opponent to land a punch. Harry must then be in a hit state and
		// his energy count must rise by one, so if energyHarry was 3, HarryEnergy4 must show after
		// the next frame.
		int landed = Play.Scores.Scorecard_Opponent, energy = Play.Scores.energyHarry;
		Assert.True(Play.Until(() => Play.Scores.Scorecard_Opponent > landed, 20f));
		Assert.True(Play.Harry == Harry.HitLeft || Play.Harry == Harry.HitRight);
		Assert.Equal(energy + 1, Play.Scores.energyHarry);
		Engine.Frame();
		Assert.True(Play.Shown("HarryEnergy" + (energy + 1)));
	}

	[Fact]
	public void HarryKnockedDownIsCountedAndGetsUpOnF10()
	{
		Play.InRound();
		TP_Animator harry = TP_Animator.Instance;
		// No keys are pressed here, so this waits up to 40 s for the opponent to set
		// knockdownMain.
		Assert.True(Play.Until(() => harry.knockdownMain, 40f));
		// Pressed f10 while down, Harry must get up and be idle within 6 s, with the count
		// complete, the bout camera among the cameras and exactly one knockdown counted.
		Play.Press("f10");
		Assert.Equal("CameraMainPlayerDown", Play.Line("cameras"));
		Assert.True(Play.Shown("Ref0"));
		Assert.True(Play.Until(() => !harry.knockdownMain && Play.Harry == Harry.Idle, 6f));
		Assert.True(Play.Clock.countComplete);
		Assert.Contains("Camera BoutView", Play.Line("cameras"));
		Assert.Equal(1, harry.knockMainCount);
	}

	[Fact]
	public void RoundsEndAfter180SecondsAndTheThirdIsDecidedOnPoints()
	{
		Play.InRound();
		for (int round = 0; round < 3; round++)
		{
			Play.Press("up");
			// The 185 s limit covers a round that ends once threeMinuteCount passes 179. Harry
			// presses up for block each round; after the first two rounds whichRound advances with
			// no winner, and the third round ends the bout.
			Assert.True(Play.Until(() => Play.Clock.threeMinuteCount > 179 || Play.Clock.winner, 185f));
			if (round == 2) break;
			Engine.Frame();
			Assert.Equal(round + 1, Play.Clock.whichRound);
			Assert.False(Play.Clock.winner);
			// The next round's Fight banner and intro are awaited before f1 starts that round, and
			// 3.1 s pass before the next block press.
			Assert.True(Play.Until(() => Play.Shown("Fight"), 1f));
			Assert.True(Play.Until(() => Play.Menu.introDone, 8f));
			Engine.Wait(0.1f);
			Play.Press("f1");
			Engine.Wait(3.1f);
		}
		Assert.True(Play.Until(() => Play.Clock.winner, 1f));
		// The >= check lets a tie count as well, and WinLose3 must be the image shown for this
		// result on points.
		Assert.True(Play.Scores.Scorecard_Opponent >= Play.Scores.Scorecard_Harry);
		Assert.True(Play.Shown("WinLose3"));
	}

	static void KnockTomDown()
	{
		// Up to ten tries, each a dodged miss followed by a left uppercut, each waiting 1.5 s for
		// knockdownOpponent. If none of them knocks the opponent down, Assert.Fail ends the test.
		for (int tries = 0; tries < 10; tries++)
		{
			Play.DodgeAMiss();
			Play.Press("t");
			if (Play.Until(() => Play.Of<Enemy_Animator>("Boxer_Tom").knockdownOpponent, 1.5f)) return;
		}
		Assert.Fail("the opponent stays up");
	}

	[Fact]
	public void HarrysKnockoutWinShowsTheNextOpponent()
	{
		Play.InRound();
		KnockTomDown();
		Assert.True(Play.Until(() => Play.Line("cameras") == "CameraOpponentDown", 1f));
		// After the first knockdown the count must complete within 12 s with no winner yet; the
		// second knockdown below decides the bout.
		Assert.True(Play.Until(() => Play.Clock.countComplete, 12f));
		Assert.False(Play.Clock.winner);

		KnockTomDown();
		Assert.True(Play.Until(() => Play.Clock.winner, 12f));
		Assert.True(Play.Shown("WinLose1"));
		Assert.Contains("CameraMainVictory", Play.Line("cameras"));
		Assert.True(Play.Playing("Boxer_Harry", "victoryH"));
		Assert.True(Play.Until(() => Play.Menu.introDone, 12f));
		// GameObject.Find sees active objects only, so "Boxer_Tom" resolving to opponentBoxers[1]
		// while opponentBoxers[0] is inactive shows that the second boxer now holds that name in
		// the ring.
		Assert.Equal(1, Play.Game.currentOpponent);
		Assert.Same(Play.Game.opponentBoxers[1], GameObject.Find("Boxer_Tom"));
		Assert.False(Play.Game.opponentBoxers[0].activeSelf);
		// The new opponent's energy bar starts from his own first threshold.
		Assert.Equal(20 - Play.Opponent(1).GetComponent<Enemy_Animator>().knockdownThresholdsO[0], Play.Scores.energyOpponent);
	}

	[Fact]
	public void SavingBetweenRoundsWritesLevelVolumesAndOpponentStates()
	{
		// Deleted first, so the f2 press below finds no save file.
		File.Delete(Play.SaveFile);
		Play.AfterIntro();
		// A load with no saved file yet ends at once and leaves saving open.
		Play.Press("f2");
		Assert.False(Drew("box", "Loading Saved Game"));
		Play.Press("f3");
		Assert.True(Drew("box", "Saving Game,"));
		Engine.Wait(1.5f);
		// After the leading "2" come the same 0.5, 1, 1, 1 that slots 4 to 7 of playerSettings
		// hold before any load, then the opponent states 2 and 3.
		Assert.Equal(new[] { "2", "0.5", "1", "1", "1", "2", "3" }, File.ReadAllLines(Play.SaveFile));
		Assert.False(Drew("box", "Saving Game,"));
	}

	[Fact]
	public void LoadingBetweenRoundsBringsBackVolumesStatesAndTheShownOpponent()
	{
		SaveFile("2", "0.25", "0.5", "0.75", "0.125", "3", "2");
		Play.AfterIntro();
		Play.Press("f2");
		// The loading box shows at once after f2 and is gone by 1.2 s. By then every saved value
		// is back and opponent 1 is the one in the ring.
		Assert.True(Drew("box", "Loading Saved Game"));
		Engine.Wait(1.2f);
		Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 0.125f }, new[] { Play.Game.soundFXVolume, Play.Game.ambientSoundVolume, Play.Game.backgroundMusicVolume, Play.Game.voiceVolume });
		Assert.Equal(new[] { 3, 2 }, new[] { Play.Opponent(0).currentState, Play.Opponent(1).currentState });
		Assert.Equal(1, Play.Game.currentOpponent);
		Assert.Same(Play.Game.opponentBoxers[1], GameObject.Find("Boxer_Tom"));
		Assert.False(Drew("box", "Loading Saved Game"));
	}

	[Fact]
	public void QuitStopsTheRoundAndEndsTheRun()
	{
		Play.InRound();
		Assert.True(Play.Clock.roundInProgress);
		Play.Press("f4");
		Assert.True(Engine.Quit);
		// One f4 press in mid-round both quits and clears the round's start and in-progress flags.
		Assert.False(Play.Menu.roundStartFlag);
		Assert.False(Play.Clock.roundInProgress);
	}

	[Fact]
	public void VolumesMoveBetweenSettingsSlotsAndTaggedSources()
	{
		SaveFile("2", "0.25", "0.5", "0.75", "0.125", "2", "3");
		Play.AfterIntro();
		// Enumerable.Range(4, 4) gives slots 4 to 7, which hold the boxed floats 0.5, 1, 1, 1
		// before the load.
		Assert.Equal(new object[] { 0.5f, 1f, 1f, 1f }, Enumerable.Range(4, 4).Select(i => Play.Game.playerSettings[i]));
		Play.Press("f2");
		Engine.Wait(1.2f);
		// UpdateSettings moves the loaded volumes onto the sources tagged by kind: the file's FX
		// 0.25, ambient 0.5, music 0.75 and voice 0.125 come out as Ambient 0.5, Music 0.75, FX
		// 0.25 and Voice 0.125.
		GameObject.Find("controlCenter").SendMessage("UpdateSettings");
		Assert.Equal(new[] { 0.5f, 0.75f, 0.25f, 0.125f }, new[] { "Ambient", "Music", "FX", "Voice" }.Select(t => Play.Of<AudioSource>(t + "Sound").volume));
	}

	[Fact]
	public void HitZonesStandOnTheirBones()
	{
		Play.MainLevel();
		// Each hit zone must share its bone's world position exactly. Before the round, Harry's
		// glove zones stand on the opposite feet.
		Assert.Equal(At("Head"), At("B_Head"));
		Assert.Equal(At("Nose_D"), At("B_Head_Tom"));
		Assert.Equal(At("HipsBadguy"), At("B_Stomach_Tom"));
		Assert.Equal(At("Stomach_Left_T"), At("B_Stomach_Tom_L"));
		Assert.Equal(At("Stomach_Right_T"), At("B_Stomach_Tom_R"));
		Assert.Equal(At("Knuckle_Left_T"), At("B_Glove_Left_Tom"));
		Assert.Equal(At("Knuckle_Right_T"), At("B_Glove_Right_Tom"));
		Assert.Equal(At("Nose"), At("ImpactHarry"));
		Assert.Equal(At("Head_T"), At("Impact"));
		Assert.Equal(At("LeftFoot"), At("B_Glove_Right"));
		Assert.Equal(At("RightFoot"), At("B_Glove_Left"));

		Play.InRound();
		Play.Press("up");
		Engine.Frame();
		// After an up press and one frame, the glove zones stand on the knuckles instead.
		Assert.Equal(At("Knuckle_Right"), At("B_Glove_Right"));
		Assert.Equal(At("Knuckle_Left"), At("B_Glove_Left"));
	}

	/// <summary>
	/// One minus the absolute dot product is 0 for the same rotation, whether given as q or as its
	/// negation, and it grows as the two turn apart. Identity against a half turn about y gives 1.
	/// </summary>
	static float Off(Quaternion a, Quaternion b) { return 1f - System.Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w); }

	[Fact]
	public void CamerasTurnToTheirTargetAndTheBoutCameraStandsAtTheVictoryView()
	{
		Play.MainLevel();
		SmoothLookAt look = Play.Of<SmoothLookAt>("CameraMainVictory");
		Quaternion goal = Quaternion.LookRotation(At("Boxer_Harry") - look.transform.position);
		float before = Off(look.transform.rotation, goal);
		Engine.Frame();
		// One frame must bring the smoothed camera strictly closer to its goal without reaching
		// it; three seconds later it must be within 1e-4.
		Assert.InRange(Off(look.transform.rotation, goal), 1e-4f, before - 1e-4f);
		Engine.Wait(3f);
		Assert.True(Off(look.transform.rotation, goal) < 1e-4f);

		// With smooth off, the moved camera must face Harry within 1e-6 after a single frame.
		look.transform.position = new Vector3(4f, 2f, 1f);
		look.smooth = false;
		Engine.Frame();
		Assert.True(Off(look.transform.rotation, Quaternion.LookRotation(At("Boxer_Harry") - look.transform.position)) < 1e-6f);

		// Camera BoutView must take BoutViewSpot's new position by the next frame.
		GameObject.Find("BoutViewSpot").transform.position = new Vector3(1f, 3f, -4f);
		Engine.Frame();
		Assert.Equal(new Vector3(1f, 3f, -4f), At("Camera BoutView"));
	}

	[Fact]
	public void CornerStoolAppearsAtTheRingCentreForFiveSeconds()
	{
		Play.MainLevel();
		Assert.Equal(At("CenterOfRingMat"), At("Stool(Clone)"));
		// FindObjectsOfType returns Transforms, whose name is their object's name, so exactly one
		// active Stool(Clone) must exist.
		Assert.Single(Object.FindObjectsOfType(typeof(Transform)), t => t.name == "Stool(Clone)");
		// The stool must still be there at 4.9 s and gone at 5.1 s.
		Engine.Wait(4.9f);
		Assert.NotNull(GameObject.Find("Stool(Clone)"));
		Engine.Wait(0.2f);
		Assert.Null(GameObject.Find("Stool(Clone)"));
	}

	[Fact]
	public void TimedDestructorRemovesItsObjectAfterOneAndAHalfSeconds()
	{
		Play.Start();
		// Splash must still be there at 1.4 s and gone at 1.6 s.
		Engine.Wait(1.4f);
		Assert.NotNull(GameObject.Find("Splash"));
		Engine.Wait(0.2f);
		Assert.Null(GameObject.Find("Splash"));
	}

	[Fact]
	public void OpponentIntroPosesChangeEveryOneAndAHalfSecondsTheFourthRepeating()
	{
		Play.Start();
		// At 2.4 s the opponent's intro plays pose 1, and each 1.5 s later the next pose plays,
		// with the fourth holding for the last two checks.
		Engine.Wait(2.4f);
		Assert.True(Play.Playing("TomIntro", "TomPose1"));
		foreach (string pose in new[] { "TomPose2", "TomPose3", "TomPose4", "TomPose4" })
		{
			Engine.Wait(1.5f);
			Assert.True(Play.Playing("TomIntro", pose), pose);
		}
	}

	[Fact]
	public void TouchesTapButtonsAndTellTurningFromPinching()
	{
		Play.AfterIntro();
		// A 0.1 s tap on the middle of Button13 sets roundStartFlag within 0.14 s. After 3.1 s, a
		// 0.4 s tap on Button4 must bring Harry into BlockUpIdle.
		Vector2 start = Play.Middle("Button13");
		Engine.Tap(start.x, start.y, 0.1f);
		Engine.Wait(0.14f);
		Assert.True(Play.Menu.roundStartFlag);
		Engine.Wait(3.1f);
		Vector2 block = Play.Middle("Button4");
		Engine.Tap(block.x, block.y, 0.4f);
		Assert.True(Play.Until(() => Play.Harry == Harry.BlockUpIdle, 0.5f));

		Engine.Wait(0.3f);
		// Finger 2 moves from (600,400) to (400,600) about finger 1 at (400,400): the gap between
		// them stays 200 while its direction turns 90 degrees, and this must read as
		// RotatingCamera.
		Engine.Touches(Play.Finger(1, 400, 400, TouchPhase.Began), Play.Finger(2, 600, 400, TouchPhase.Began));
		Engine.Touches(Play.Finger(1, 400, 400, TouchPhase.Stationary), Play.Finger(2, 400, 600, TouchPhase.Moved));
		Engine.Wait(0.04f);
		Assert.Equal(BoxingControlState.RotatingCamera, Play.Gesture);
		Engine.Frame();
		// Here finger 2 moves from (600,400) to (500,400): the gap halves from 200 to 100 along
		// the same line, and this must read as ZoomingCamera.
		Engine.Touches(Play.Finger(1, 400, 400, TouchPhase.Began), Play.Finger(2, 600, 400, TouchPhase.Began));
		Engine.Touches(Play.Finger(1, 400, 400, TouchPhase.Stationary), Play.Finger(2, 500, 400, TouchPhase.Moved));
		Engine.Wait(0.04f);
		Assert.Equal(BoxingControlState.ZoomingCamera, Play.Gesture);
	}
}
