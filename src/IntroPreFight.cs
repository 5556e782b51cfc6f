/*
 * Plays a boxing pre-fight intro in a Unity scene. Start looks up scene objects by name and copies
 * state and arrays from the MenuManager and GameManager on controlCenter and the ClockThreeMinutes
 * on Clock Group. It then waits for RunGameIntro, a two-second title shot, before starting
 * RunIntroClips. RunIntroClips advances a step counter once a second and, at fixed steps, switches
 * cameras and calls TomAndHarryIntro, HarryTitleIntro, TomIntro and GirlRingCard. Update refreshes
 * round, winner and opponent values every frame, and most methods branch on whichRound, so rounds
 * after the first get a shorter sequence.
 */
using UnityEngine;
using System.Collections;

// ReSharper disable All

[System.Serializable]
public class IntroPreFight : MonoBehaviour {

    internal AnimationClip currentAnimationClip;
    /// <summary>
    /// Indices used here are 0 (ring girl), 1 (main boxer title), 3 and 6 (paired view) and 4 (game
    /// intro), so the array needs at least seven entries.
    /// </summary>
    public AnimationClip[] animationClip;
    /// <summary>
    /// Indexed by currentOpponent in the first round and by currentOpponent + 8 in later rounds, so
    /// later rounds need an entry eight places past each opponent index.
    /// </summary>
    public AnimationClip[] clonesAnimationClip;
    internal float introTime;
    /// <summary>
    /// Step counter of RunIntroClips, running from 0 to 5; which step it holds decides which intro
    /// shot is shown.
    /// </summary>
    internal int introClips;

    GameObject aniObject;
    GameObject controlCenter;
    GameObject clockGroup;
    GameObject ringGirl;
    GameObject plane;
    GameObject harry;
    GameObject boxerharry;
    GameObject gameIntroHarry;
    GameObject tom;
    GameObject boxertom;
    GameObject fadeTitle;

    bool menuMode;
    /// <summary>
    /// Refreshed every frame by Update from ClockThreeMinutes; 0 is the first round, which gets the
    /// full intro.
    /// </summary>
    int whichRound;
    int currentOpponent;
    GameObject mainHeadTarget;
    GameObject stomachTarget;
    GameObject opponentHeadTarget;
    /// <summary>
    /// This and introDone are value copies, so assigning them changes nothing in MenuManager;
    /// RunIntroClips writes through the component instead.
    /// </summary>
    bool roundStartFlag;
    bool introDone;
    bool winner;
    int clipIndex;
    bool roundInProgress;
    bool gameIntroComplete;
    GameObject[] opponentClones;
    GameObject[] opponentBoxers;
    /// <summary>
    /// These three arrays come from ClockThreeMinutes in Start; currentTitle is indexed by
    /// currentOpponent and winLose needs at least four entries.
    /// </summary>
    GUITexture[] currentTitle;
    GUITexture[] roundNumber;
    GUITexture[] winLose;


    /// <summary>
    /// Indexed by whichRound every frame in Update, so it needs one texture for each round value
    /// the clock can report.
    /// </summary>
    public Texture[] ringCard;
    /// <summary>
    /// Only entry 0 is used; it is hidden when the two-second game intro ends.
    /// </summary>
    public GUITexture[] GameIntroScreen;

    public IntroPreFight() {
    }


    /// <summary>
    /// Runs the opening title first and starts the clip sequence once that title has finished.
    /// </summary>
    public virtual IEnumerator Start() {

        {
            // Falls back to this component's own object when no animation object was assigned.
            if (aniObject == null) {
                aniObject = gameObject;
            }

            introClips = 0;
            introTime = 0;
            gameIntroComplete = false;
            // Lookups are by exact object name; if a name is missing, Find returns null and the
            // first use below throws a NullReferenceException.
            ringGirl = GameObject.Find("ringGirl");
            plane = GameObject.Find("PlaneG");
            fadeTitle = GameObject.Find("FadeTitle");
            controlCenter = GameObject.Find("controlCenter");
            clockGroup = GameObject.Find("Clock Group");
            ringGirl = GameObject.Find("ringGirl");
            harry = GameObject.Find("Boxer_Harry_Clone");
            gameIntroHarry = GameObject.Find("HarryGameIntro");
            boxerharry = GameObject.Find("Boxer_Harry");
            mainHeadTarget = GameObject.Find("B_Head");
            stomachTarget = GameObject.Find("B_Stomach_Tom");
            opponentHeadTarget = GameObject.Find("B_Head_Tom");
            // Copied once here; Update keeps them current afterwards.
            roundStartFlag = ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).roundStartFlag;
            introDone = ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).introDone;
            opponentClones = ((GameManager)controlCenter.GetComponent(typeof(GameManager))).opponentClones;
            opponentBoxers = ((GameManager)controlCenter.GetComponent(typeof(GameManager))).opponentBoxers;
            currentTitle = ((ClockThreeMinutes)clockGroup.GetComponent(typeof(ClockThreeMinutes))).currentTitle;
            roundNumber = ((ClockThreeMinutes)clockGroup.GetComponent(typeof(ClockThreeMinutes))).roundNumber;
            winLose = ((ClockThreeMinutes)clockGroup.GetComponent(typeof(ClockThreeMinutes))).winLose;
            // Waits for RunGameIntro to end, so the check below sees gameIntroComplete set.
            yield return StartCoroutine(RunGameIntro());
            // RunGameIntro sets this flag only after its wait, so the clip sequence never starts
            // before the title shot is over.
            if (gameIntroComplete == true) {
                StartCoroutine(RunIntroClips());
            }
        }

    }


    public virtual void Update() {



        aniObject = gameObject;

        roundStartFlag = ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).roundStartFlag;
        introDone = ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).introDone;

        // Clock Group is looked up again every frame, so the winner, round and progress values
        // that RunIntroClips reads are at most one frame old.
        winner = ((ClockThreeMinutes)GameObject.Find("Clock Group").GetComponent(typeof(ClockThreeMinutes))).winner;
        roundInProgress = ((ClockThreeMinutes)GameObject.Find("Clock Group").GetComponent(typeof(ClockThreeMinutes))).roundInProgress;
        whichRound = ((ClockThreeMinutes)GameObject.Find("Clock Group").GetComponent(typeof(ClockThreeMinutes))).whichRound;

        plane = GameObject.Find("PlaneG");
        // Because currentOpponent is read every frame, steps after the one-second wait see
        // whatever opponent GameManager holds by then, including a change made by
        // ChooseNextOpponent at step 0.
        currentOpponent = ((GameManager)controlCenter.GetComponent(typeof(GameManager))).currentOpponent;
        // A whichRound outside the ringCard range throws here every frame.
        plane.GetComponent<Renderer>().material.mainTexture = ringCard[whichRound];
        plane.GetComponent<Renderer>().material.color = Color.green;


    }


    /// <summary>
    /// Runs six steps one second apart. Step 0 shows the Fight banner, 1 the side-by-side boxers, 2
    /// the main boxer title, 3 the opponent, 4 the ring girl card, and 5 re-enables hit colliders
    /// and marks the intro done, about six seconds in all.
    /// </summary>
    public virtual IEnumerator RunIntroClips() {

        introClips = 0;

        // The wait is inside the gameIntroComplete check, so if that flag were false the loop
        // would count through all six steps in one frame with nothing shown.
        for (; introClips < 6; introClips++) {
            if (gameIntroComplete == true) {
                ((TP_Animator)boxerharry.GetComponent(typeof(TP_Animator))).knockMainCount = 0;
                ((TP_Animator)boxerharry.GetComponent(typeof(TP_Animator))).knockdownMain = false;

                // Only the very first step of the first round resets the bout: the colliders are
                // disabled so no hits land during the intro, and the opponent is activated and
                // stopped.
                if (introClips < 1 && whichRound < 1) {

                    mainHeadTarget.GetComponent<Collider>().enabled = false;
                    stomachTarget.GetComponent<Collider>().enabled = false;
                    opponentHeadTarget.GetComponent<Collider>().enabled = false;

                    ((Camera)GameObject.Find("CameraMainVictory").GetComponent(typeof(Camera))).enabled = false;
                    ((Camera)GameObject.Find("Camera BoutView").GetComponent(typeof(Camera))).enabled = true;

                    ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).startOfRound = false;
                    ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).introDone = false;

                    // SendMessage invokes ActivateOpponent on every script attached to
                    // controlCenter.
                    GameObject.Find("controlCenter").SendMessage("ActivateOpponent");

                    tom = GameObject.Find("Boxer_Tom");
                    ((Enemy_Animator)tom.GetComponent(typeof(Enemy_Animator))).knockOpponentCount = 0;
                    // Boxer_Tom is set to its OnCanvas animation; tom is replaced by the opponent
                    // clone at step 1.
                    tom.GetComponent<Animation>().Play("OnCanvas");

                    Enemy_Animator.Instance.Opponent_Response = 0;
                    Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.EnemyStop;


                    for (int i = 0; i < 4; i++) {
                        ((GUITexture)winLose[i].GetComponent(typeof(GUITexture))).enabled = false;
                    }

                    // Called after ActivateOpponent, so the opponent choice is made once the
                    // current one has been reset.
                    controlCenter.SendMessage("ChooseNextOpponent");

                }

                // In later rounds every step resets the opponent's knockdown count and clears
                // startOfRound and introDone.
                if (whichRound > 0) {

                    tom = GameObject.Find("Boxer_Tom");
                    ((Enemy_Animator)tom.GetComponent(typeof(Enemy_Animator))).knockOpponentCount = 0;

                    ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).startOfRound = false;
                    ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).introDone = false;

                }

                // Step 0 runs in every round and switches from the bout camera to the banner
                // camera.
                if (introClips < 1) {

                    ((Camera)GameObject.Find("Camera BoutView").GetComponent(typeof(Camera))).enabled = false;
                    ((Camera)GameObject.Find("Camera Banners").GetComponent(typeof(Camera))).enabled = true;

                    // fadeTitle now refers to the Fight banner, which step 1 hides again.
                    fadeTitle = GameObject.Find("Fight");

                    // The inset is shifted 96 pixels left and sized to the whole screen.
                    fadeTitle.GetComponent<GUITexture>().pixelInset = new Rect((-96), (0), Screen.width, Screen.height);

                    fadeTitle.GetComponent<GUITexture>().enabled = true;


                }

                if (introClips == 1) {

                    ((Camera)GameObject.Find("Camera Banners").GetComponent(typeof(Camera))).enabled = false;
                    fadeTitle.GetComponent<GUITexture>().enabled = false;
                    // Also runs in later rounds, where it plays the alternate clips and stops the
                    // ring girl.
                    TomAndHarryIntro();

                    ((Camera)GameObject.Find("CameraMainVictory").GetComponent(typeof(Camera))).enabled = false;


                }

                if (introClips == 2) {

                    ((Camera)GameObject.Find("Camera Banners").GetComponent(typeof(Camera))).enabled = false;
                    ((GUITexture)roundNumber[0].GetComponent(typeof(GUITexture))).enabled = false;
                    // Returns at once after the first round, but the camera and round-number
                    // changes above still apply.
                    HarryTitleIntro();
                    // tom holds the opponent clone set at step 1, so this stops its paired-view
                    // clip.
                    tom.GetComponent<Animation>().Stop();
                }

                if (introClips == 3) {

                    ((Camera)GameObject.Find("Camera Banners").GetComponent(typeof(Camera))).enabled = false;
                    tom.GetComponent<Animation>().Stop();
                    TomIntro();

                }

                if (introClips == 4) {
                    tom.GetComponent<Animation>().Stop();
                    GirlRingCard();

                }

                // introClips never exceeds 5 here, so this is the last step only.
                if (introClips > 4) {

                    ((Camera)GameObject.Find("Camera Banners").GetComponent(typeof(Camera))).enabled = false;
                    mainHeadTarget.GetComponent<Collider>().enabled = true;
                    stomachTarget.GetComponent<Collider>().enabled = true;
                    opponentHeadTarget.GetComponent<Collider>().enabled = true;
                    ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).introDone = true;
                }

                // winner comes from ClockThreeMinutes through Update; when it is set, the last
                // step also sends StartButton to controlCenter.
                if (winner == true && introClips > 4) {

                    controlCenter.SendMessage("StartButton");

                }

                // Sets the one-second spacing between steps.
                yield return new WaitForSeconds(1);

            }
        }

    }

    /// <summary>
    /// First round only: shows the main boxer full-screen through CameraIntroMain and plays
    /// animationClip[1] starting at 20% of its length.
    /// </summary>
    public virtual void HarryTitleIntro() {
        if (whichRound > 0) return;

        
        ((Camera)GameObject.Find("CameraGameIntro").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("Camera Banners").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("CameraRingGirl").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("Camera BoutView").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("CameraIntroOpponent").GetComponent(typeof(Camera))).enabled = false;

        ((Camera)GameObject.Find("CameraIntroMain").GetComponent(typeof(Camera))).rect = new Rect(0f, 0f, 1f, 1f);

        ((Camera)GameObject.Find("CameraIntroMain").GetComponent(typeof(Camera))).enabled = true;
        ((GUITexture)currentTitle[currentOpponent].GetComponent(typeof(GUITexture))).enabled = true;
        // Sizes are taken from the screen; for 1920x1080 the inset is x -912, y 135, width about
        // 853, height 360, and the two height terms use integer division.
        currentTitle[currentOpponent].GetComponent<GUITexture>().pixelInset = new Rect((Screen.width * -38 / 80), (Screen.height * 10 / 80), (Screen.width / 2.25f), (Screen.height / 3));
        currentAnimationClip = animationClip[1];
        harry.GetComponent<Animation>()[currentAnimationClip.name].normalizedTime = 0.2f;
        harry.GetComponent<Animation>().Play(currentAnimationClip.name);

        ((GUITexture)currentTitle[currentOpponent].GetComponent(typeof(GUITexture))).enabled = false;

    }


    /// <summary>
    /// First round only: puts the current opponent clone full-screen through CameraIntroOpponent.
    /// </summary>
    public virtual void TomIntro() {
        if (whichRound > 0) return;

        ((GUITexture)currentTitle[currentOpponent].GetComponent(typeof(GUITexture))).enabled = false;


        // From here on tom is the clone, which later steps stop.
        tom = opponentClones[currentOpponent];

        ((Camera)GameObject.Find("CameraGameIntro").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("Camera Banners").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("CameraIntroMain").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("CameraRingGirl").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("Camera BoutView").GetComponent(typeof(Camera))).enabled = false;

        ((Camera)GameObject.Find("CameraIntroOpponent").GetComponent(typeof(Camera))).rect = new Rect(0f, 0f, 1f, 1f);
        ((Camera)GameObject.Find("CameraIntroOpponent").GetComponent(typeof(Camera))).enabled = true;
        // The opponent's intro clip is taken from clonesAnimationClip by the same index as the
        // clone.
        currentAnimationClip = clonesAnimationClip[currentOpponent];
        tom.GetComponent<Animation>()[currentAnimationClip.name].normalizedTime = 0.1f;
        tom.GetComponent<Animation>().Play(currentAnimationClip.name);
    }

    /// <summary>
    /// Runs in every round. The two intro cameras become side-by-side viewports: opponent from x
    /// 0.05 to 0.45, main boxer from 0.52 to 0.92, both from y 0.4 to 0.9.
    /// </summary>
    public virtual void TomAndHarryIntro() {

        tom = opponentClones[currentOpponent];
        // Turning the clone off and on again makes Unity run OnDisable and OnEnable on its
        // components before the clip is played.
        tom.SetActive(false);
        tom.SetActive(true);

        ((GUITexture)currentTitle[currentOpponent].GetComponent(typeof(GUITexture))).enabled = false;


        ((Camera)GameObject.Find("Camera BoutView").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("CameraRingGirl").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("CameraIntroOpponent").GetComponent(typeof(Camera))).rect = new Rect(0.05f, 0.4f, 0.4f, 0.5f);
        ((Camera)GameObject.Find("CameraIntroMain").GetComponent(typeof(Camera))).rect = new Rect(0.52f, 0.4f, 0.4f, 0.5f);
        ((Camera)GameObject.Find("CameraIntroOpponent").GetComponent(typeof(Camera))).enabled = true;
        ((Camera)GameObject.Find("CameraIntroMain").GetComponent(typeof(Camera))).enabled = true;

        // First round: the opponent's own intro clip and animationClip[3], each started at 10% of
        // its length.
        if (whichRound < 1) {
            currentAnimationClip = clonesAnimationClip[currentOpponent];
            tom.GetComponent<Animation>()[currentAnimationClip.name].normalizedTime = 0.1f;
            tom.GetComponent<Animation>().Play(currentAnimationClip.name);
            currentAnimationClip = animationClip[3];
            harry.GetComponent<Animation>()[currentAnimationClip.name].normalizedTime = 0.1f;
            harry.GetComponent<Animation>().Play(currentAnimationClip.name);
        }

        else if (whichRound > 0) {

            // For example, currentOpponent 2 uses clonesAnimationClip[10].
            currentAnimationClip = clonesAnimationClip[currentOpponent + 8];
            tom.GetComponent<Animation>()[currentAnimationClip.name].normalizedTime = 0.1f;
            tom.GetComponent<Animation>().Play(currentAnimationClip.name);
            currentAnimationClip = animationClip[6];
            harry.GetComponent<Animation>()[currentAnimationClip.name].normalizedTime = 0.1f;
            harry.GetComponent<Animation>().Play(currentAnimationClip.name);

            currentAnimationClip = animationClip[0];
            ringGirl.GetComponent<Animation>()[currentAnimationClip.name].normalizedTime = 0.1f;
            // In later rounds the ring girl clip is stopped rather than played.
            ringGirl.GetComponent<Animation>().Stop(currentAnimationClip.name);
        }


    }

    /// <summary>
    /// Runs every round: switches to the ring girl camera, plays animationClip[0] starting at 80%
    /// of its length, and shows the opponent title as a card.
    /// </summary>
    public virtual void GirlRingCard() {
        ((Camera)GameObject.Find("Camera BoutView").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("CameraIntroOpponent").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("CameraIntroMain").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("CameraRingGirl").GetComponent(typeof(Camera))).enabled = true;

        currentAnimationClip = animationClip[0];
        ringGirl.GetComponent<Animation>().Stop();
        ringGirl.GetComponent<Animation>()[currentAnimationClip.name].normalizedTime = 0.8f;
        ringGirl.GetComponent<Animation>().Play(currentAnimationClip.name);

        ((GUITexture)currentTitle[currentOpponent].GetComponent(typeof(GUITexture))).enabled = true;
        // For 1920x1080 the card inset is x 480, y 135, width about 427, height 180.
        currentTitle[currentOpponent].GetComponent<GUITexture>().pixelInset = new Rect((Screen.width / 4), (Screen.height * 10 / 80), (Screen.width / 4.5f), (Screen.height / 6));


    }


    /// <summary>
    /// Shows the FadeTitle overlay and the game-intro camera, plays animationClip[4] on the intro
    /// boxer, then hides them after two seconds and sets gameIntroComplete for Start.
    /// </summary>
    public virtual IEnumerator RunGameIntro() {



        fadeTitle = GameObject.Find("FadeTitle");

        // Rect is a struct, so each change is made on a copy and assigned back before the next
        // read.
        Rect inset = fadeTitle.GetComponent<GUITexture>().pixelInset;
        inset.width = Screen.width;
        fadeTitle.GetComponent<GUITexture>().pixelInset = inset;
        inset = fadeTitle.GetComponent<GUITexture>().pixelInset;
        inset.height = Screen.height;
        fadeTitle.GetComponent<GUITexture>().pixelInset = inset;
        fadeTitle.GetComponent<Animation>().Play();


        ((Camera)GameObject.Find("CameraMainVictory").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("Camera BoutView").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("CameraIntroOpponent").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("CameraIntroMain").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("CameraRingGirl").GetComponent(typeof(Camera))).enabled = false;
        ((Camera)GameObject.Find("CameraGameIntro").GetComponent(typeof(Camera))).enabled = true;


        currentAnimationClip = animationClip[4];
        gameIntroHarry.GetComponent<Animation>().Play(currentAnimationClip.name);


        // Start yields on this coroutine, so these two seconds delay the whole clip sequence.
        yield return new WaitForSeconds(2);
        ((GUITexture)GameIntroScreen[0].GetComponent(typeof(GUITexture))).enabled = false;
        ((Camera)GameObject.Find("CameraGameIntro").GetComponent(typeof(Camera))).enabled = false;
        gameIntroHarry.GetComponent<Animation>().Stop();

        // Set only after the shot has ended; Start checks it before launching RunIntroClips.
        gameIntroComplete = true;

    }

    public virtual void Main() {

    }





}
