/*
 * Each test starts the game afresh through Play, with the opponent's draws seeded, then drives it
 * by keys, touches, sent messages or directly set fields and checks the state, scores, shown
 * textures and playing clips that follow. Fields are set between frames so that each rule is
 * reached at once and checked just at its edge rather than after minutes of play.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Harry = TP_Animator.CharacterState;
using Tom = Enemy_Animator.CharacterState;

/// <summary>The rules that the jobs rest on, each at its edges.</summary>
public class RuleTests
{
	[Fact]
	public void KnockdownsComeOnceTheHitsReachEachBoxersThreshold()
	{
		// Right after the start of a round the opponent makes no move for three seconds.
		Play.AfterIntro();
		Play.Press("f1");
		HitOpponent scores = Play.Scores;
		Enemy_Animator tom = Play.Of<Enemy_Animator>("Boxer_Tom");
		// At 5 a body hit brings no knockdown; at 1 a head hit leaves Tom idle; at 2 a right head
		// hit knocks him down, counted once.
		scores.KdScorecardHarry = 5;
		tom.EnemyLeftHitBody();
		// The waits let each hit play out before its result is read.
		Engine.Wait(0.9f);
		Assert.False(tom.knockdownOpponent);
		scores.KdScorecardHarry = 1;
		tom.EnemyLeftHitHead();
		Engine.Wait(0.9f);
		Assert.Equal(Tom.IdleEnemy, Play.Tom);
		Assert.False(tom.knockdownOpponent);
		scores.KdScorecardHarry = 2;
		tom.EnemyRightHitHead();
		Engine.Wait(0.9f);
		Assert.True(tom.knockdownOpponent);
		Assert.Equal(Tom.EnemyKdRight, Play.Tom);
		Assert.Equal(1, tom.knockOpponentCount);

		TP_Animator harry = TP_Animator.Instance;
		// Harry's side: 2 leaves him standing after a left hit, 3 knocks him down on a right hit.
		scores.KdScorecardOpponent = 2;
		harry.LeftHit();
		Engine.Wait(0.7f);
		Assert.Equal(Harry.Idle, Play.Harry);
		Assert.False(harry.knockdownMain);
		scores.KdScorecardOpponent = 3;
		harry.RightHit();
		Engine.Wait(0.7f);
		Assert.True(harry.knockdownMain);
		Assert.Equal(Harry.KdRight, Play.Harry);
		Assert.Equal(1, harry.knockMainCount);
	}

	[Fact]
	public void TenCountWithoutGettingUpIsAKnockoutAndTheOpponentStays()
	{
		Play.InRound();
		// Nothing presses the get-up key, so the opponent's punches are left to put Harry down
		// within the 40 seconds.
		Assert.True(Play.Until(() => TP_Animator.Instance.knockdownMain, 40f));
		// The referee numerals Ref0 to Ref8 must each appear within 1.1 seconds of the one before.
		for (int numeral = 0; numeral < 9; numeral++) Assert.True(Play.Until(() => Play.Shown("Ref" + numeral), 1.1f), "Ref" + numeral);
		Assert.True(Play.Until(() => Play.Clock.winner, 1.1f));
		Assert.True(Play.Shown("WinLose0"));
		Assert.True(Play.Playing("Boxer_Tom", "Victory"));
		// After the loss the game returns to its intro with the score reset and Tom still the
		// current opponent.
		Assert.True(Play.Until(() => Play.Menu.introDone, 12f));
		Assert.Equal(0, Play.Scores.Scorecard_Opponent);
		Assert.Equal(0, Play.Game.currentOpponent);
		Assert.Same(Play.Game.opponentBoxers[0], GameObject.Find("Boxer_Tom"));
	}

	[Fact]
	public void AfterTheThirdRoundTheHigherScorecardWins()
	{
		Play.InRound();
		Play.Clock.whichRound = 2;
		Play.Scores.Scorecard_Harry = 5;
		// One second short of 180, so the clock runs out within the 1.1 seconds waited below.
		Play.Clock.threeMinuteCount = 179;
		Assert.True(Play.Until(() => Play.Clock.winner, 1.1f));
		Assert.True(Play.Shown("WinLose1"));
		Assert.True(Play.Playing("Boxer_Harry", "victoryH"));
	}

	[Fact]
	public void FourteenPenaltiesTakeThePunchesForFourSeconds()
	{
		Play.InRound();
		HitOpponent scores = Play.Scores;
		// One more penalty reaches 14 and takes the hearts; a second leaves the count at 14.
		scores.heartDigit = 13;
		GameObject.Find("BscoreRecords").SendMessage("BlockPenaltyPoints");
		Assert.True(scores.noHearts);
		GameObject.Find("BscoreRecords").SendMessage("BlockPenaltyPoints");
		Assert.Equal(14, scores.heartDigit);
		// The heart texture shows only after the next frame is drawn.
		Engine.Frame();
		Assert.True(Play.Shown("Heart14"));
		// A jab is refused while the hearts are gone, but a dodge still works.
		Play.Act("h");
		Assert.NotEqual(Harry.JabRight, Play.Harry);
		Play.Act("left");
		Assert.Equal(Harry.LeftDodge, Play.Harry);
		// GetUp covers a knockdown during the four seconds without punches.
		Assert.True(Play.Until(() => Play.GetUp() && !scores.noHearts, 8f));
		Assert.Equal(0, scores.heartDigit);
		Assert.True(Time.time > scores.noHeartTime);
	}

	[Fact]
	public void AWinAdvancesOnceToTheNextOpponentAndWrapsAfterTheLast()
	{
		Play.AfterIntro();
		GameManager game = Play.Game;
		ClockThreeMinutes clock = Play.Clock;
		clock.mainWon = true;
		Engine.Frame();
		Assert.Equal(1, game.currentOpponent);
		Assert.Equal(new[] { 3, 2 }, new[] { Play.Opponent(0).currentState, Play.Opponent(1).currentState });
		// A second win without clearing nextOpponent must not move on again.
		clock.mainWon = true;
		Engine.Frame();
		Assert.Equal(1, game.currentOpponent);

		// Clearing nextOpponent allows the next advance; from the last opponent it wraps to 0 and
		// swaps the two states back.
		game.nextOpponent = false;
		clock.winner = true;
		clock.mainWon = true;
		Engine.Frame();
		Assert.Equal(0, game.currentOpponent);
		Assert.Equal(new[] { 2, 3 }, new[] { Play.Opponent(0).currentState, Play.Opponent(1).currentState });
		Assert.False(clock.winner);

		game.nextOpponent = false;
		// A loss does not advance.
		clock.opponentWon = true;
		Engine.Frame();
		Assert.Equal(0, game.currentOpponent);
		Assert.Equal(new[] { 2, 3 }, new[] { Play.Opponent(0).currentState, Play.Opponent(1).currentState });
	}

	[Fact]
	public void ASavedGameLoadsBackOverLaterChanges()
	{
		Play.AfterIntro();
		// The save comes before the changes and the load after them, so the asserted volumes and
		// states are those from before.
		Play.Press("f3");
		Engine.Wait(1.5f);
		GameObject.Find("controlCenter").SendMessage("NewSettings", new UnityScript.Lang.Array(Enumerable.Repeat((object)0.9f, 8)));
		Play.Opponent(0).currentState = 3;
		Play.Opponent(1).currentState = 2;
		Play.Press("f2");
		Engine.Wait(1.2f);
		GameManager game = Play.Game;
		Assert.Equal(new[] { 0.5f, 1f, 1f, 1f }, new[] { game.soundFXVolume, game.ambientSoundVolume, game.backgroundMusicVolume, game.voiceVolume });
		Assert.Equal(new[] { 2, 3 }, new[] { Play.Opponent(0).currentState, Play.Opponent(1).currentState });
		Assert.Same(game.opponentBoxers[0], GameObject.Find("Boxer_Tom"));
	}

	[Fact]
	public void GesturesWaitForAHoldAStillPairOrEveryFingerLifted()
	{
		Play.AfterIntro();
		Engine.Touches(Play.Finger(1, 400, 400, TouchPhase.Began));
		Engine.Touches(Play.Finger(1, 400, 400, TouchPhase.Stationary));
		// One finger held still past the wait leaves the box waiting for a second touch; one more
		// frame resets it.
		Engine.Wait(0.04f);
		Assert.Equal(BoxingControlState.WaitingForSecondTouch, Play.Gesture);
		Engine.Frame();
		Assert.Equal(BoxingControlState.WaitingForFirstTouch, Play.Gesture);

		Engine.Touches(Play.Finger(1, 400, 400, TouchPhase.Began), Play.Finger(2, 600, 400, TouchPhase.Began));
		Engine.Touches(Play.Finger(1, 400, 400, TouchPhase.Stationary), Play.Finger(2, 600, 400, TouchPhase.Stationary));
		Engine.Wait(0.04f);
		Assert.Equal(BoxingControlState.WaitingForMovement, Play.Gesture);
		// Once the second finger moves, the gesture waits for every finger to be lifted.
		Engine.Touches(Play.Finger(1, 400, 400, TouchPhase.Stationary), Play.Finger(2, 400, 600, TouchPhase.Moved));
		Engine.Touches(Play.Finger(2, 400, 600, TouchPhase.Moved));
		Engine.Touches(Play.Finger(2, 500, 600, TouchPhase.Moved));
		Engine.Wait(0.06f);
		Assert.Equal(BoxingControlState.WaitingForNoFingers, Play.Gesture);
		Engine.Frame();
		Assert.Equal(BoxingControlState.WaitingForFirstTouch, Play.Gesture);
	}
}
