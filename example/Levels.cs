/*
 * Builds the game's three scenes in code. Start empties the engine, registers the level builders
 * in index order and loads level 0; a later level load runs the same builder again. Each builder
 * creates named objects with Make, adds the scripts' components and fills their fields. Clips,
 * Reach, Textures and Zone are the shared helpers for animation clips, position curves, disabled
 * GUI textures and sphere hit zones. A clip's curve finds its part by child name, so curve paths
 * must match the child names made here.
 */
using System.IO;
using UnityEngine;
using Move = Enemy_Controller.CharacterState;

/// <summary>
/// The engine's part that its scenes play: the three levels, each object with the components and
/// field values that the scripts look up. Art is a blank placeholder; clips have a name and a
/// placeholder length, and only the punch and dodge clips carry curves.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Start creates this folder before any level is built, so it already exists when the first
	/// level's scripts wake.
	/// </summary>
	public const string SaveFolder = "/mnt/sdcard/Android/";

	/// <summary>A new run: the levels registered in order and level 0 loaded.</summary>
	public static void Start()
	{
		// Reset also empties the level list, so it has to come before AddLevel. The registration
		// order then fixes the indices: Opening 0, GameTitle 1, MainLevel 2.
		Engine.Reset();
		Directory.CreateDirectory(SaveFolder);
		Engine.AddLevel("Opening", Opening);
		Engine.AddLevel("GameTitle", GameTitle);
		Engine.AddLevel("MainLevel", MainLevel);
		// Builds Opening at once and wakes its objects (Awake, then Main); the scripts' Start
		// methods wait for the first Engine.Frame.
		Engine.LoadLevel(0);
	}

	static void Opening()
	{
		GameObject intro = Make("Intro", null, 0, 0, 0);
		// Clips gives the intro object an Animation with IntroClip as its default, and IntroMain
		// gets that same clip in a one-element array.
		intro.AddComponent<IntroMain>().animationClip = new[] { Clips(intro, ("IntroClip", 3f))[0] };
		Make("Splash", null, 0, 0, 0).AddComponent<TimedDestructor>();
	}

	static void GameTitle()
	{
		Make("Menu", null, 0, 0, 0).AddComponent<StartMenu>();
		Make("Starter", null, 0, 0, 0).AddComponent<PreLoader>();
		GameObject tom = Make("TomIntro", null, 0, 0, 0);
		// TomIntro gets all four poses in order; TomPose1, the first, becomes the Animation's
		// default clip.
		tom.AddComponent<TomIntro>().animationClip = Clips(tom, ("TomPose1", 1f), ("TomPose2", 1f), ("TomPose3", 1f), ("TomPose4", 1f));
	}

	static void MainLevel()
	{
		// Sizes every per-opponent part below: maxOpponents, the Title and RoundNumber textures,
		// the boxers, the clones and the first slots of clonesAnimationClip.
		const int opponents = 2;
		GameObject controlCenter = Make("controlCenter", null, 0, 0, 0);
		GameManager game = controlCenter.AddComponent<GameManager>();
		controlCenter.AddComponent<MenuManager>();
		game.maxOpponents = opponents;
		game.helpText0 = new[] { "Ready", "Right jab", "Left jab", "Left uppercut", "Right uppercut", "Dodge left", "Dodge right", "Block up", "Block down" };

		GameObject clockGroup = Make("Clock Group", null, 0, 0, 0);
		ClockThreeMinutes clock = clockGroup.AddComponent<ClockThreeMinutes>();
		// Each Textures call makes count children of Clock Group named by slot, for example
		// TomEnergy0 to TomEnergy20 for 21, all disabled.
		clock.tomEnergy = Textures(clockGroup, "TomEnergy", 21);
		clock.harryEnergy = Textures(clockGroup, "HarryEnergy", 21);
		clock.harryHearts = Textures(clockGroup, "Heart", 15);
		clock.refCount = Textures(clockGroup, "Ref", 10);
		// Only the referee numerals carry the Numerals tag.
		foreach (GUITexture numeral in clock.refCount) numeral.gameObject.tag = "Numerals";
		clock.winLose = Textures(clockGroup, "WinLose", 4);
		clock.controlButtons = Textures(clockGroup, "Button", 15);
		clock.nextContenderNum = Textures(clockGroup, "Contender", 8);
		clock.currentRound = Textures(clockGroup, "Round", 3);
		clock.currentTitle = Textures(clockGroup, "Title", opponents);
		clock.roundNumber = Textures(clockGroup, "RoundNumber", opponents);

		GameObject scores = Make("BscoreRecords", null, 0, 0, 0);
		HitOpponent hits = scores.AddComponent<HitOpponent>();
		scores.AddComponent<AudioSource>();
		// Two entries each, as many as there are opponents.
		hits.opponentCntrPunchWindow = new[] { 2f, 2f };
		hits.idleTime_FightAll = new[] { 1.5f, 1.2f };

		GameObject introSequence = Make("IntroSequence", null, 0, 0, 0);
		IntroPreFight intro = introSequence.AddComponent<IntroPreFight>();
		introSequence.AddComponent<Animation>();
		intro.ringCard = new Texture[] { new Texture2D(), new Texture2D(), new Texture2D() };
		intro.GameIntroScreen = Textures(Make("GameIntroScreen", null, 0, 0, 0), "GameIntroScreen", 1);
		// This is the only GUI texture that MainLevel enables when it is built; Textures and the
		// FadeTitle and Fight objects leave all the others disabled.
		intro.GameIntroScreen[0].enabled = true;
		// The texture sits at viewport (0.5, 0.5) on a 1024x768 screen, so ScreenRect gives x =
		// 512 - 512 = 0 and y = 384 - 384 = 0: the inset covers the whole screen, (0, 0,
		// 1024x768).
		intro.GameIntroScreen[0].pixelInset = new Rect(-512, -384, 1024, 768);

		Make("SystemIO", null, 0, 0, 0).AddComponent<SaveLoad>();
		GameObject kevinBox = Make("KevinBox", null, 0, 0, 0);
		kevinBox.AddComponent<TapControlBox>();
		kevinBox.AddComponent<AudioSource>();
		// Before Boxer_Harry, so that MandcM's idle gloves come after BoxerTest's.
		Make("BoxerTest", null, 0, 0, 0).AddComponent<BoxerTest>();

		// Harry at the origin faces the opponents along z; a knuckle reaches Tom's stomach (0, 1.1, 3)
		// in a jab and his head (0, 1.7, 2.85) in an uppercut.
		GameObject harry = Make("Boxer_Harry", null, 0, 0, 0);
		harry.AddComponent<TP_Controller>();
		TP_Animator harryAnimator = harry.AddComponent<TP_Animator>();
		harry.AddComponent<MandcM>();
		// Eight thresholds, the second four repeating the first.
		harryAnimator.kdThresholds_M = new[] { 3, 4, 5, 6, 3, 4, 5, 6 };
		harryAnimator.punchStrength = new[] { 1, 1 };
		// Harry's parts are children named to match the curve paths below, and Reach's rest points
		// equal these local positions, so each clip starts and ends where the part was placed.
		Make("Head", harry.transform, 0, 1.7f, 0);
		Make("Nose", harry.transform, 0, 1.7f, 0.15f);
		Make("Knuckle_Left", harry.transform, -0.35f, 1.3f, 0.45f);
		Make("Knuckle_Right", harry.transform, 0.35f, 1.3f, 0.45f);
		Make("LeftFoot", harry.transform, -0.2f, 0.1f, 0);
		Make("RightFoot", harry.transform, 0.2f, 0.1f, 0);
		Make("Hips_001", harry.transform, 0, 1f, 0);
		// Harry's canvas and get-up clips outlast the clock's one-second count step, so that a get-up
		// press ends the count before TP_Animator stands him up.
		AnimationClip[] harryClips = Clips(harry, ("idle_main", 1f), ("jab_right", 0.6f), ("jab_left", 0.6f), ("punch_up_left", 0.6f),
			("punch_up_right", 0.6f), ("dodge_left", 0.8f), ("dodge_right", 0.8f), ("kd_right", 1f), ("kd_left", 1f), ("OnCanvas_PA", 3.1f),
			("GettingUP_PA", 3.1f), ("blockH", 0.4f), ("blockUpIdleH", 0.4f), ("blockBackToIdleH", 0.4f), ("hit_by_left", 0.6f),
			("hit_by_right", 0.6f), ("victoryH", 2f), ("mainIntro", 1f), ("knockdown_left", 1f), ("knockdown_right", 1f));
		// For jab_right (0.6 s), Reach keys the knuckle at (0.35, 1.3, 0.45) at 0 s, (0.05, 1.1,
		// 2.9) at 0.3 s and back at 0.6 s. At 0.15 s, z is 0.45 + (2.9 - 0.45) / 2 = 1.675. Stop
		// samples the end key, so the knuckle returns to rest.
		Reach(harryClips[1], "Knuckle_Right", new Vector3(0.35f, 1.3f, 0.45f), new Vector3(0.05f, 1.1f, 2.9f));
		Reach(harryClips[2], "Knuckle_Left", new Vector3(-0.35f, 1.3f, 0.45f), new Vector3(-0.05f, 1.1f, 2.9f));
		// The uppercuts end higher and a little shorter than the jabs: y 1.7 and z 2.75.
		Reach(harryClips[3], "Knuckle_Left", new Vector3(-0.35f, 1.3f, 0.45f), new Vector3(-0.05f, 1.7f, 2.75f));
		Reach(harryClips[4], "Knuckle_Right", new Vector3(0.35f, 1.3f, 0.45f), new Vector3(0.05f, 1.7f, 2.75f));
		// Indices 5 and 6 are dodge_left and dodge_right. The Head's x moves to -0.8 or 0.8 within
		// 0.1 s, holds until 0.7 s, then returns to 0 at the clip's 0.8 s end.
		foreach (int side in new[] { 5, 6 })
			harryClips[side].SetCurve("Head", typeof(Transform), "localPosition.x", new AnimationCurve(new Keyframe(0, 0),
				new Keyframe(0.1f, side == 5 ? -0.8f : 0.8f), new Keyframe(0.7f, side == 5 ? -0.8f : 0.8f), new Keyframe(0.8f, 0)));

		GameObject[] boxers = new GameObject[opponents];
		// Builds the opponents in index order, and GameManager gets them in that order.
		for (int i = 0; i < opponents; i++) boxers[i] = Opponent(i);
		game.opponentBoxers = boxers;

		// The clones and the ring girl that the intro plays: animationClip 0 the ring girl, 1, 3 and 6
		// Harry's clone, 4 the game intro; clonesAnimationClip i and i + 8 opponent i's clone.
		GameObject harryClone = Make("Boxer_Harry_Clone", null, 0, 0, 0);
		GameObject ringGirl = Make("ringGirl", null, 0, 0, 0);
		GameObject gameIntroHarry = Make("HarryGameIntro", null, 0, 0, 0);
		AnimationClip[] harryIntro = Clips(harryClone, ("HarryTitle", 1f), ("HarryPose", 1f), ("HarryRest", 1f));
		// Unused2 and Unused5 only fill slots 2 and 5; they are added to no Animation.
		intro.animationClip = new[] { Clips(ringGirl, ("RingCardWalk", 1f))[0], harryIntro[0], new AnimationClip("Unused2", 1f), harryIntro[1],
			Clips(gameIntroHarry, ("HarryGameIntro", 2f))[0], new AnimationClip("Unused5", 1f), harryIntro[2] };
		// With opponents = 2, slots 0, 1, 8 and 9 hold each clone's pose and rest clips, and the
		// loop below fills slots 2 to 7, so no slot is left null.
		intro.clonesAnimationClip = new AnimationClip[opponents + 8];
		game.opponentClones = new GameObject[opponents];
		for (int i = 0; i < opponents; i++)
		{
			// Each clone stands at z = 3, where the opponents stand, and its own Animation takes
			// its pose clip as default.
			GameObject clone = Make("Boxer_Tom_Clone" + i, null, 0, 0, 3);
			AnimationClip[] clips = Clips(clone, ("TomPose" + i, 1f), ("TomRest" + i, 1f));
			intro.clonesAnimationClip[i] = clips[0];
			intro.clonesAnimationClip[i + 8] = clips[1];
			game.opponentClones[i] = clone;
		}
		for (int i = opponents; i < 8; i++) intro.clonesAnimationClip[i] = new AnimationClip("Unused" + i, 1f);

		// The head and stomach-centre zones are triggers that get SendMessageOnTrigger and an
		// AudioSource. The glove and stomach-side zones are plain colliders, which the engine
		// tests only against a trigger.
		Zone("B_Head", 0.25f, true);
		Zone("B_Head_Tom", 0.25f, true);
		Zone("B_Stomach_Tom", 0.3f, true);
		foreach (string name in new[] { "B_Stomach_Tom_L", "B_Stomach_Tom_R" }) Zone(name, 0.15f, false);
		foreach (string name in new[] { "B_Glove_Left", "B_Glove_Right", "B_Glove_Left_Tom", "B_Glove_Right_Tom" }) Zone(name, 0.15f, false);
		Make("Impact", null, 0, 0, 0);
		Make("ImpactHarry", null, 0, 0, 0);

		foreach (string name in new[] { "Camera BoutView", "Camera Banners", "CameraIntroOpponent", "CameraIntroMain", "CameraMainPlayerDown",
			"CameraOpponentDown", "CameraRingGirl", "CameraMainVictory", "CameraGameIntro", "CameraIntroForFight" })
			Make(name, null, 0, 2.5f, -3).AddComponent<Camera>().enabled = name == "Camera BoutView";
		// The loop above made this camera, so Find can get it by name; SmoothLookAt's target is
		// Harry.
		GameObject.Find("CameraMainVictory").AddComponent<SmoothLookAt>().target = harry.transform;
		// BoutViewSpot stands at the same point as the cameras.
		GameObject.Find("Camera BoutView").AddComponent<VictoryView>().targetPos = Make("BoutViewSpot", null, 0, 2.5f, -3).transform;

		Make("PlaneG", null, 0, 0, 1.5f).AddComponent<Renderer>();
		GameObject fadeTitle = Make("FadeTitle", null, 0.5f, 0.5f, 0);
		fadeTitle.AddComponent<GUITexture>().enabled = false;
		// FadeOut becomes FadeTitle's default clip; the returned array is not needed here.
		Clips(fadeTitle, ("FadeOut", 2f));
		Make("Fight", null, 0.5f, 0.5f, 0).AddComponent<GUITexture>().enabled = false;
		foreach (string name in new[] { "Dust Storm", "DustImpact" }) Make(name, null, 0, 0, 1.5f).AddComponent<ParticleEmitter>();
		foreach (string name in new[] { "Footsteps", "Speaker", "VictoryMain", "Ambient Victory" }) Make(name, null, 0, 0, 0).AddComponent<AudioSource>();
		// Each sound object is tagged with its group, for example MusicSound with Music.
		foreach (string tag in new[] { "Ambient", "Music", "FX", "Voice" })
		{
			GameObject source = Make(tag + "Sound", null, 0, 0, 0);
			source.tag = tag;
			source.AddComponent<AudioSource>();
		}
		GameObject stool = Make("Stool", null, 3, 0, 3);
		// GameManager1 on the ring-centre object is given the stool, which stands at (3, 0, 3).
		Make("CenterOfRingMat", null, 0, 0, 1.5f).AddComponent<GameManager1>().thing = stool.transform;
	}

	/// <summary>An opponent at z = 3 facing Harry; every punch clip takes a knuckle onto Harry's head.</summary>
	static GameObject Opponent(int index)
	{
		GameObject tom = Make("Boxer_Tom", null, 0, 0, 3);
		Enemy_Controller controller = tom.AddComponent<Enemy_Controller>();
		Enemy_Animator animator = tom.AddComponent<Enemy_Animator>();
		tom.AddComponent<MandcO>();
		tom.AddComponent<AudioSource>();
		// The first opponent starts in state 2 and every later one in state 3.
		controller.currentState = index == 0 ? 2 : 3;
		// The thresholds rise with the index: opponent 0 gets {2, 3, 4, 5}, opponent 1 gets {3, 4,
		// 5, 6}.
		animator.knockdownThresholdsO = new[] { 2 + index, 3 + index, 4 + index, 5 + index };
		animator.maxKds = 1;
		// The opponent faces -z, so its nose and knuckles sit at negative local z.
		Make("Head_T", tom.transform, 0, 1.7f, 0);
		Make("Nose_D", tom.transform, 0, 1.7f, -0.15f);
		Make("Knuckle_Left_T", tom.transform, -0.35f, 1.3f, -0.45f);
		Make("Knuckle_Right_T", tom.transform, 0.35f, 1.3f, -0.45f);
		Make("StomachCentre_T", tom.transform, 0, 1.1f, 0);
		Make("Stomach_Left_T", tom.transform, -0.6f, 1.1f, 0);
		Make("Stomach_Right_T", tom.transform, 0.6f, 1.1f, 0);
		Make("HipsBadguy", tom.transform, 0, 1.1f, 0);
		Make("BadguyRootbone", tom.transform, 0, 0, 0);
		AnimationClip[] punches = new AnimationClip[15];
		for (int i = 0; i < punches.Length; i++)
		{
			punches[i] = new AnimationClip("jab_" + (char)('A' + i), 0.8f);
			// Even indices punch with the right knuckle and odd ones with the left. For jab_B (i =
			// 1), Knuckle_Left_T goes from (-0.35, 1.3, -0.45) to (-0.05, 1.7, -2.9) at 0.4 s.
			// From z = 3 that is world (-0.05, 1.7, 0.1), about 0.11 from Harry's head.
			float side = i % 2 == 0 ? 1f : -1f;
			Reach(punches[i], side > 0 ? "Knuckle_Right_T" : "Knuckle_Left_T", new Vector3(0.35f * side, 1.3f, -0.45f), new Vector3(0.05f * side, 1.7f, -2.9f));
		}
		Clips(tom, ("Idle", 1f), ("WalktoCentre", 2f), ("DodgeLeftO", 0.6f), ("DodgeRightO", 0.6f), ("BlockUpIdleO", 0.5f),
			("blockUpO", 0.4f), ("Blocklow", 0.5f), ("HitRightHead", 0.8f), ("HitLeftHead", 0.8f), ("HitLeftBody", 0.8f), ("HitRightBodyNew", 0.8f),
			("KnockDownHead1", 1f), ("OnCanvas", 0.5f), ("GetUp1PartOne", 1f), ("Stunned", 1f), ("Victory", 2f));
		// Clips above has already given tom its Animation with Idle as default; the punches are
		// added to it by name without changing that default.
		Animation animation = tom.animation;
		foreach (AnimationClip punch in punches) animation.AddClip(punch, punch.name);
		controller.jab_A = punches[0]; controller.jab_B = punches[1]; controller.jab_C = punches[2]; controller.jab_D = punches[3];
		controller.jab_E = punches[4]; controller.jab_F = punches[5]; controller.jab_G = punches[6]; controller.jab_H = punches[7];
		controller.jab_I = punches[8]; controller.jab_J = punches[9]; controller.jab_K = punches[10]; controller.jab_L = punches[11];
		controller.jab_M = punches[12]; controller.jab_N = punches[13]; controller.jab_O = punches[14];
		Move[] moves = { Move.EnemyJabRight, Move.EnemyJabLeft, Move.EnemyJabRightLeftCombo, Move.EnemyJabSuperLeft, Move.Punch5, Move.Punch6,
			Move.Punch7, Move.Punch8, Move.Punch9, Move.SpecialMove10, Move.Punch11, Move.Punch12, Move.Punch13, Move.Punch14, Move.Punch15,
			Move.IdleEnemy, Move.EnemyBlockUp, Move.EnemyBlockDown, Move.EnemyDodgeLeft, Move.EnemyDodgeRight };
		// Fills 35 moves: first the 20 listed, then a repeating JabRight, JabLeft, Idle cycle
		// chosen by i % 3. So slot 20 is IdleEnemy, 21 EnemyJabRight and 22 EnemyJabLeft.
		controller.Brain_0 = new Move[35];
		for (int i = 0; i < 35; i++)
			controller.Brain_0[i] = i < moves.Length ? moves[i] : new[] { Move.EnemyJabRight, Move.EnemyJabLeft, Move.IdleEnemy }[i % 3];
		return tom;
	}

	/// <summary>
	/// The parent is set before localPosition, so the coordinates are relative to the parent when
	/// one is given, and world coordinates when it is null.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>Placeholder clips in a new or the object's Animation; the first is its default clip.</summary>
	static AnimationClip[] Clips(GameObject go, params (string name, float length)[] named)
	{
		// Reuses the object's Animation when it already has one, so several Clips calls add to a
		// single component.
		Animation animation = go.animation ?? go.AddComponent<Animation>();
		AnimationClip[] clips = new AnimationClip[named.Length];
		for (int i = 0; i < named.Length; i++)
		{
			clips[i] = new AnimationClip(named[i].name, named[i].length);
			animation.AddClip(clips[i], named[i].name);
		}
		// Only the first Clips call on an object sets its default clip; later calls leave it as it
		// is.
		animation.clip = animation.clip ?? clips[0];
		return clips;
	}

	/// <summary>A plain reach: the part goes from rest to the target by half the clip and back.</summary>
	static void Reach(AnimationClip clip, string path, Vector3 rest, Vector3 target)
	{
		// Keys sit at 0, half and the full length, and the linear AnimationCurve gives rest,
		// target, rest; a 0.8 s punch, for example, peaks at 0.4 s.
		float half = clip.length / 2, end = clip.length;
		clip.SetCurve(path, typeof(Transform), "localPosition.x", new AnimationCurve(new Keyframe(0, rest.x), new Keyframe(half, target.x), new Keyframe(end, rest.x)));
		clip.SetCurve(path, typeof(Transform), "localPosition.y", new AnimationCurve(new Keyframe(0, rest.y), new Keyframe(half, target.y), new Keyframe(end, rest.y)));
		clip.SetCurve(path, typeof(Transform), "localPosition.z", new AnimationCurve(new Keyframe(0, rest.z), new Keyframe(half, target.z), new Keyframe(end, rest.z)));
	}

	/// <summary>Blank GUI textures, each its own object named for its slot, at the viewport's centre.</summary>
	static GUITexture[] Textures(GameObject parent, string name, int count)
	{
		GUITexture[] textures = new GUITexture[count];
		for (int i = 0; i < count; i++)
		{
			// Placed at parent-relative (0.5, 0.5), which ScreenRect reads as the viewport centre
			// when the parent sits at the origin.
			textures[i] = Make(name + i, parent.transform, 0.5f, 0.5f, 0).AddComponent<GUITexture>();
			textures[i].enabled = false;
		}
		return textures;
	}

	/// <summary>
	/// Counts the zones made so far; Start does not reset it, so later runs keep counting up.
	/// </summary>
	static int zones;

	/// <summary>A hit zone, placed apart from the others until the scripts move it onto its bone.</summary>
	static void Zone(string name, float radius, bool trigger)
	{
		// The pre-increment gives x = 10, 20, 30 and so on. No radius here exceeds 0.3, so no two
		// zones touch and no OnTriggerEnter fires until the zones are moved.
		GameObject zone = Make(name, null, 10 * ++zones, -10, 0);
		SphereCollider collider = zone.AddComponent<SphereCollider>();
		collider.radius = radius;
		collider.isTrigger = trigger;
		if (trigger)
		{
			zone.AddComponent<SendMessageOnTrigger>();
			zone.AddComponent<AudioSource>();
		}
	}
}
