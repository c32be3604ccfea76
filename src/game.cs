/*
 * Runs one round of a four-hole guessing game and, when the player's hole drops, its replay and
 * game-over screen. Start marks one to three random holes in hall according to the static round
 * counter kaisuu, loads the stored best, plays the chosen character's music and activates that
 * character. Update waits until something outside this class sets pushflg to 1, then starts kekka
 * exactly once. kekka ends a 3 s countdown, opens every marked hole, drops the character if
 * selectHall is marked, and hands over to dropReplay or dropSafe. dropReplay records the score,
 * replays the fall from two more cameras and shows the end menu, while dropSafe shows the safe
 * caption and calls FadeManager.Instance.LoadScene with "game".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class game : MonoBehaviour
{
    /// <summary>
    /// Scratch index written by the random picks in Start; only its last value survives, since the
    /// picks themselves are kept in hall.
    /// </summary>
    int dropPlace;
    /// <summary>
    /// Index 0–3 of the hole the player chose. It is public and never written here, so it must be
    /// set from outside before pushflg becomes 1. kekka and dropReplay use it directly as an index
    /// into hall, so a value outside 0–3 throws in kekka.
    /// </summary>
    public int selectHall;
    /// <summary>
    /// Camera active during normal play. dropReplay switches it off for camera_up, then switches
    /// camera_up off for one of camera_down1–4 chosen by selectHall, and camera_main is not
    /// switched back on.
    /// </summary>
    [SerializeField] public GameObject camera_main;
    [SerializeField] public GameObject camera_up;
    [SerializeField] public GameObject camera_down1;
    [SerializeField] public GameObject camera_down2;
    [SerializeField] public GameObject camera_down3;
    [SerializeField] public GameObject camera_down4;
    public GameObject mainmusic;
    /// <summary>
    /// Every AudioSource on mainmusic, in component order. Start plays the entry whose index equals
    /// selectCharacter, so mainmusic needs at least seven sources to cover characters 0–6.
    /// </summary>
    AudioSource[] Mmusic;
    /// <summary>
    /// Static round counter. Being static, it keeps its value across instances of this class,
    /// unlike every other field here. Start increments it, so during a round it holds that round's
    /// 1-based number, and dropReplay decrements it to get the score.
    /// </summary>
    public static int kaisuu;
    /// <summary>
    /// Best count from the ES3 key "saikoukaisuu", read once in Start. A new record in dropReplay
    /// is written only to storage, so this field keeps the old best for the rest of the instance.
    /// </summary>
    int saikouKaisuu;
    /// <summary>
    /// Number of rounds survived, taken from kaisuu in dropReplay and shown on the score caption.
    /// </summary>
    int scoreKaisuu;
    /// <summary>
    /// The four hole buttons. kekka hides all of them once the 3 s countdown ends.
    /// </summary>
    [SerializeField] public GameObject button_1;
    [SerializeField] public GameObject button_2;
    [SerializeField] public GameObject button_3;
    [SerializeField] public GameObject button_4;
    /// <summary>
    /// Shown only for the 3 s wait at the start of kekka.
    /// </summary>
    public GameObject count;
    public GameObject terop;
    /// <summary>
    /// Caption that dropSafe shows 3 s after it starts; terop, by contrast, is hidden in kekka.
    /// </summary>
    public GameObject safeTerop;
    public Text kaisuuText;
    public Text saikoukaisuuText;
    /// <summary>
    /// blackPanel, gameoverTerop and scoreTerop are switched on one after another at the end of
    /// dropReplay, with waits of 3 s and 2 s between them.
    /// </summary>
    public GameObject blackPanel;
    public GameObject gameoverTerop;
    public GameObject scoreTerop;
    /// <summary>
    /// Text component of scoreTerop, fetched in Start and filled with the score in dropReplay just
    /// before scoreTerop is shown.
    /// </summary>
    Text scoreTerophyouji;
    /// <summary>
    /// End-menu buttons, shown together as the last step of dropReplay. Their handlers are attached
    /// elsewhere.
    /// </summary>
    public GameObject mou1kaiButton;
    public GameObject charahenkouButton;
    public GameObject titleheButton;
    /// <summary>
    /// Character index from charaselect, read in Start. Values 0–6 each pick a music track, a root
    /// object and its parts; any other value plays no music and leaves anim null, so the later
    /// anim.SetBool calls would fail.
    /// </summary>
    public int selectCharacter;
    /// <summary>
    /// Run latch: 0 until Update starts kekka, then 1. pushflg is never reset here, so without this
    /// latch kekka would be started again every frame.
    /// </summary>
    int jikkouFlg;

    /// <summary>
    /// One entry per hole, where 1 means the hole drops this round. It is written only in Start and
    /// read in every later phase. The array starts zeroed in each new instance.
    /// </summary>
    int[] hall = new int[4];
    /// <summary>
    /// Written from outside; Update reacts only when it equals 1.
    /// </summary>
    public int pushflg; 
    /// <summary>
    /// Set to 1 in kekka only when the chosen hole is marked. It stays 0 otherwise, and it decides
    /// whether kekka continues with dropReplay or dropSafe.
    /// </summary>
    int dropflg;

    /// <summary>
    /// Animators of hall1–hall4, fetched in Start. hall[n] drives dropanim(n+1) through its "drop"
    /// bool, so hall[0] maps to dropanim1.
    /// </summary>
    Animator dropanim1;
    Animator dropanim2;
    Animator dropanim3;
    Animator dropanim4;
    public GameObject hall1;
    public GameObject hall2;
    public GameObject hall3;
    public GameObject hall4;

    /// <summary>
    /// Animator of the active character, taken in Start from whichever root was activated. Its
    /// "drop" bool makes the character fall and its "safe" bool is used by dropSafe.
    /// </summary>
    Animator anim;

    /// <summary>
    /// Each character has a root object plus Hair and Skirt parts, and the goth character also has
    /// a Cape. Start activates only the chosen root. dropReplay switches that character's parts off
    /// and on around each reset of the root's position.
    /// </summary>
    [SerializeField] public GameObject toomObject;
    public GameObject toomHair;
    public GameObject toomSkirt;

    [SerializeField] public GameObject takanaObject;
    public GameObject takanaHair;
    public GameObject takanaSkirt;

    [SerializeField] public GameObject meiObject;
    public GameObject meiHair;
    public GameObject meiSkirt;

    [SerializeField] public GameObject efieObject;
    public GameObject efieHair;
    public GameObject efieSkirt;

    [SerializeField] public GameObject tsukikoObject;
    public GameObject tsukikoHair;
    public GameObject tsukikoSkirt;

    [SerializeField] public GameObject gothObject;
    public GameObject gothHair;
    public GameObject gothCape;
    public GameObject gothSkirt;

    [SerializeField] public GameObject aliceObject;
    public GameObject aliceHair;
    public GameObject aliceSkirt;

    // Start is called before the first frame update
    void Start()
    {
        // A missing key means first launch. Writing the current best, still 0 here, creates
        // the key so that later launches can Load it instead of failing on a missing key.
        if (!ES3.KeyExists("saikoukaisuu"))
        {
            // ES3.Save with the still-zero saikouKaisuu at first launch. An existing key is read
            // in the else branch instead.
            ES3.Save("saikoukaisuu", saikouKaisuu);
        }
        else
        {
            saikouKaisuu = ES3.Load<int>("saikoukaisuu");
        }
        // Each hall object must carry an Animator. Later code only calls SetBool on these
        // references.
        dropanim1 = hall1.GetComponent<Animator>();
        dropanim2 = hall2.GetComponent<Animator>();
        dropanim3 = hall3.GetComponent<Animator>();
        dropanim4 = hall4.GetComponent<Animator>();
        // Sources come back in the order they sit on mainmusic, and the switch below relies on
        // that order matching character indexes.
        Mmusic = mainmusic.GetComponents<AudioSource>(); 
        // Difficulty by rounds already played, before the increment below. kaisuu 0–9 gives one
        // pick, 10–19 gives two, and 20 or more gives three. Picks may repeat: with two picks
        // returning 2 and 2, only hall[2] is set. So the two-pick tier marks one or two holes and
        // the three-pick tier marks one to three, never all four. For example, kaisuu 9 shows
        // "10回目" and still gets one pick, while kaisuu 10 shows "11回目" and gets two.
        if (kaisuu < 10)
        {
            for (int i = 0; i < 1; i++)
            {
                // Random.Range with int bounds excludes the upper bound, so dropPlace is 0–3 and
                // always a valid index into hall.
                dropPlace = UnityEngine.Random.Range(0, 4);
                hall[dropPlace] = 1;
            }
        }
        else if(kaisuu < 20)
        {
            for (int i = 0; i < 2; i++)
            {
                dropPlace = UnityEngine.Random.Range(0, 4);
                hall[dropPlace] = 1;
            }
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                dropPlace = UnityEngine.Random.Range(0, 4);
                hall[dropPlace] = 1;
            }
        }

        // Cases 0–6 each play the source with the same index. Any other value matches no case and
        // no music starts.
        selectCharacter = charaselect.GetSelectCharacter();
        switch(selectCharacter)
        {
            case 0:
                Mmusic[0].Play();
                break;
            case 1:
                Mmusic[1].Play();
                break;
            case 2:
                Mmusic[2].Play();
                break;
            case 3:
                Mmusic[3].Play();
                break;
            case 4:
                Mmusic[4].Play();
                break;
            case 5:
                Mmusic[5].Play();
                break;
            case 6:
                Mmusic[6].Play();
                break;
        }
        // Incremented after the difficulty choice and before the labels are built. A first round
        // starts with kaisuu 0, so the label reads "1回目".
        kaisuu++;
        kaisuuText.text = kaisuu.ToString() + "回目";
        // Shows the best as loaded above, which is 0 on first launch.
        saikoukaisuuText.text = "最高" + saikouKaisuu.ToString() + "回";
        // Fetched here so that dropReplay can set the score text without looking the component up
        // again.
        scoreTerophyouji = scoreTerop.GetComponent<Text>();
        // Activates exactly one character root, the one selected, and takes anim from it. The
        // whole chain is skipped for an index outside 0–6.
        if (selectCharacter == 0)
        {
            toomObject.SetActive(true);
            anim = toomObject.GetComponent<Animator>();
        }
        else if (selectCharacter == 1)
        {
            takanaObject.SetActive(true);
            anim = takanaObject.GetComponent<Animator>();
        }
        else if (selectCharacter == 2)
        {
            meiObject.SetActive(true);
            anim = meiObject.GetComponent<Animator>();
        }
        else if (selectCharacter == 3)
        {
            efieObject.SetActive(true);
            anim = efieObject.GetComponent<Animator>();
        }
        else if (selectCharacter == 4)
        {
            tsukikoObject.SetActive(true);
            anim = tsukikoObject.GetComponent<Animator>();
        }
        else if (selectCharacter == 5)
        {
            gothObject.SetActive(true);
            anim = gothObject.GetComponent<Animator>();
        }
        else if (selectCharacter == 6)
        {
            aliceObject.SetActive(true);
            anim = aliceObject.GetComponent<Animator>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame. The run starts on the first frame where pushflg is 1 and jikkouFlg
        // is still 0.
        if (pushflg != 0)
        {
            // タップが行われたらkekka開始
            if (pushflg == 1 && jikkouFlg == 0)
            {
                // Started by method name, so this string must keep matching the coroutine's name.
                // The same holds for "dropReplay" and "dropSafe" below.
                StartCoroutine("kekka");
                jikkouFlg = 1;
            }
        }
    }

    IEnumerator kekka()
    {
        // Logs the chosen index.
        print(selectHall);
        count.SetActive(true);
        // The countdown object stays visible for 3 s, and the buttons stay active until it ends.
        // The drop check further down reads selectHall only after this wait.
        yield return new WaitForSeconds(3f);
        count.SetActive(false);
        button_1.SetActive(false);
        button_2.SetActive(false);
        button_3.SetActive(false);
        button_4.SetActive(false);
        terop.SetActive(false);
        // Logs whether the chosen hole is one of the marked ones. This only writes to the log, and
        // the outcome itself is decided by the switch below.
        if (hall[selectHall] == 1)
        {
            print("落ちました");
        }
        else
        {
            print("落ちていません");
        }
        // Every marked hole opens, not only the one the player chose.
        if(hall[0] == 1)
        {
            dropanim1.SetBool("drop", true);
        }
        if (hall[1] == 1)
        {
            dropanim2.SetBool("drop", true);
        }
        if (hall[2] == 1)
        {
            dropanim3.SetBool("drop", true);
        }
        if (hall[3] == 1)
        {
            dropanim4.SetBool("drop", true);
        }
        // The 0.5 s pause starts the hole animations before the character's fall begins.
        yield return new WaitForSeconds(0.5f);

        // Every case has the same body, and for selectHall 0–3 the four checks reduce to
        // hall[selectHall] == 1, so at most one of them fires. For example, with hall {0,1,0,1},
        // selectHall 3 fires the fourth check and sets dropflg to 1, while selectHall 2 fires none
        // and leaves dropflg at 0.
        switch (selectCharacter)
        {
            case 0:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                break;
            case 1:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                break;
            case 2:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                break;
            case 3:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                break;
            case 4:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                break;
            case 5:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                break;
            case 6:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                    dropflg = 1;
                }
                break;
        }

        // dropflg can only be 0 or 1 here, so exactly one follow-up coroutine starts. A
        // selectCharacter outside 0–6 skips the switch above and always leads to dropSafe.
        if (dropflg == 1)
        {
            StartCoroutine("dropReplay");
        }
        else if(dropflg == 0)
        {
            StartCoroutine("dropSafe");
        }
    }

    IEnumerator dropReplay()
    {
        // Prefix decrement, so the round that ended in a fall is not counted. A fall in round 5
        // lowers the static kaisuu to 4 and scoreKaisuu becomes 4.
        scoreKaisuu = --kaisuu;
        print(scoreKaisuu.ToString() + "回ゲームが続きました");
        // Only a strictly higher score is stored. A tie with the best is not written, and
        // saikouKaisuu keeps its loaded value.
        if(scoreKaisuu > saikouKaisuu)
        {
            ES3.Save("saikoukaisuu", scoreKaisuu);
            print("記録更新");
        }
        // Lets the live fall play for 2.5 s before everything is reset for the replay.
        yield return new WaitForSeconds(2.5f);
        // Clears every "drop" bool so the hole and character animators can run again when they are
        // set true below.
        dropanim1.SetBool("drop", false);
        dropanim2.SetBool("drop", false);
        dropanim3.SetBool("drop", false);
        dropanim4.SetBool("drop", false);
        anim.SetBool("drop", false);
        // For the selected character, each part object is switched off and on before and after the
        // root is moved, which in Unity runs the parts' OnDisable and OnEnable again. The root
        // goes to a position chosen by selectHall: x is 9.299, 3.37, -3.39 or -9.37 for holes 0–3,
        // while y 11.69 and z -18.26 are shared. A selectHall outside 0–3 moves nothing.
        switch (selectCharacter)
        {
            case 0:
                toomSkirt.SetActive(false);
                toomSkirt.SetActive(true);
                toomHair.SetActive(false);
                toomHair.SetActive(true);
                if (selectHall == 0)
                {
                    toomObject.transform.position = new Vector3(9.299f, 11.69f, -18.26f);
                }
                else if (selectHall == 1)
                {
                    toomObject.transform.position = new Vector3(3.37f, 11.69f, -18.26f);
                }
                else if (selectHall == 2)
                {
                    toomObject.transform.position = new Vector3(-3.39f, 11.69f, -18.26f);
                }
                else if (selectHall == 3)
                {
                    toomObject.transform.position = new Vector3(-9.37f, 11.69f, -18.26f);
                }
                toomSkirt.SetActive(false);
                toomSkirt.SetActive(true);
                toomHair.SetActive(false);
                toomHair.SetActive(true);
                break;
            case 1:
                takanaSkirt.SetActive(false);
                takanaSkirt.SetActive(true);
                takanaHair.SetActive(false);
                takanaHair.SetActive(true);
                if (selectHall == 0)
                {
                    takanaObject.transform.position = new Vector3(9.299f, 11.69f, -18.26f);
                }
                else if (selectHall == 1)
                {
                    takanaObject.transform.position = new Vector3(3.37f, 11.69f, -18.26f);
                }
                else if (selectHall == 2)
                {
                    takanaObject.transform.position = new Vector3(-3.39f, 11.69f, -18.26f);
                }
                else if (selectHall == 3)
                {
                    takanaObject.transform.position = new Vector3(-9.37f, 11.69f, -18.26f);
                }
                takanaSkirt.SetActive(false);
                takanaSkirt.SetActive(true);
                takanaHair.SetActive(false);
                takanaHair.SetActive(true);
                break;
            case 2:
                meiSkirt.SetActive(false);
                meiSkirt.SetActive(true);
                meiHair.SetActive(false);
                meiHair.SetActive(true);
                if (selectHall == 0)
                {
                    meiObject.transform.position = new Vector3(9.299f, 11.69f, -18.26f);
                }
                else if (selectHall == 1)
                {
                    meiObject.transform.position = new Vector3(3.37f, 11.69f, -18.26f);
                }
                else if (selectHall == 2)
                {
                    meiObject.transform.position = new Vector3(-3.39f, 11.69f, -18.26f);
                }
                else if (selectHall == 3)
                {
                    meiObject.transform.position = new Vector3(-9.37f, 11.69f, -18.26f);
                }
                meiSkirt.SetActive(false);
                meiSkirt.SetActive(true);
                meiHair.SetActive(false);
                meiHair.SetActive(true);
                break;
            case 3:
                efieSkirt.SetActive(false);
                efieSkirt.SetActive(true);
                efieHair.SetActive(false);
                efieHair.SetActive(true);
                if (selectHall == 0)
                {
                    efieObject.transform.position = new Vector3(9.299f, 11.69f, -18.26f);
                }
                else if (selectHall == 1)
                {
                    efieObject.transform.position = new Vector3(3.37f, 11.69f, -18.26f);
                }
                else if (selectHall == 2)
                {
                    efieObject.transform.position = new Vector3(-3.39f, 11.69f, -18.26f);
                }
                else if (selectHall == 3)
                {
                    efieObject.transform.position = new Vector3(-9.37f, 11.69f, -18.26f);
                }
                efieSkirt.SetActive(false);
                efieSkirt.SetActive(true);
                efieHair.SetActive(false);
                efieHair.SetActive(true);
                break;
            case 4:
                tsukikoSkirt.SetActive(false);
                tsukikoSkirt.SetActive(true);
                tsukikoHair.SetActive(false);
                tsukikoHair.SetActive(true);
                if (selectHall == 0)
                {
                    tsukikoObject.transform.position = new Vector3(9.299f, 11.69f, -18.26f);
                }
                else if (selectHall == 1)
                {
                    tsukikoObject.transform.position = new Vector3(3.37f, 11.69f, -18.26f);
                }
                else if (selectHall == 2)
                {
                    tsukikoObject.transform.position = new Vector3(-3.39f, 11.69f, -18.26f);
                }
                else if (selectHall == 3)
                {
                    tsukikoObject.transform.position = new Vector3(-9.37f, 11.69f, -18.26f);
                }
                tsukikoSkirt.SetActive(false);
                tsukikoSkirt.SetActive(true);
                tsukikoHair.SetActive(false);
                tsukikoHair.SetActive(true);
                break;
            case 5:
                gothSkirt.SetActive(false);
                gothSkirt.SetActive(true);
                gothCape.SetActive(false);
                gothCape.SetActive(true);
                gothHair.SetActive(false);
                gothHair.SetActive(true);
                if (selectHall == 0)
                {
                    gothObject.transform.position = new Vector3(9.299f, 11.69f, -18.26f);
                }
                else if (selectHall == 1)
                {
                    gothObject.transform.position = new Vector3(3.37f, 11.69f, -18.26f);
                }
                else if (selectHall == 2)
                {
                    gothObject.transform.position = new Vector3(-3.39f, 11.69f, -18.26f);
                }
                else if (selectHall == 3)
                {
                    gothObject.transform.position = new Vector3(-9.37f, 11.69f, -18.26f);
                }
                gothSkirt.SetActive(false);
                gothSkirt.SetActive(true);
                gothCape.SetActive(false);
                gothCape.SetActive(true);
                gothHair.SetActive(false);
                gothHair.SetActive(true);
                break;
            case 6:
                aliceSkirt.SetActive(false);
                aliceSkirt.SetActive(true);
                aliceHair.SetActive(false);
                aliceHair.SetActive(true);
                if (selectHall == 0)
                {
                    aliceObject.transform.position = new Vector3(9.299f, 11.69f, -18.26f);
                }
                else if (selectHall == 1)
                {
                    aliceObject.transform.position = new Vector3(3.37f, 11.69f, -18.26f);
                }
                else if (selectHall == 2)
                {
                    aliceObject.transform.position = new Vector3(-3.39f, 11.69f, -18.26f);
                }
                else if (selectHall == 3)
                {
                    aliceObject.transform.position = new Vector3(-9.37f, 11.69f, -18.26f);
                }
                aliceSkirt.SetActive(false);
                aliceSkirt.SetActive(true);
                aliceHair.SetActive(false);
                aliceHair.SetActive(true);
                break;
        }

        // First replay, from camera_up.
        camera_main.SetActive(false);
        camera_up.SetActive(true);
        // The 1 s pause starts the replay from camera_up before the holes open again.
        yield return new WaitForSeconds(1f);
        // Reopens the same marked holes, since hall is unchanged since Start.
        if (hall[0] == 1)
        {
            dropanim1.SetBool("drop", true);
        }
        if (hall[1] == 1)
        {
            dropanim2.SetBool("drop", true);
        }
        if (hall[2] == 1)
        {
            dropanim3.SetBool("drop", true);
        }
        if (hall[3] == 1)
        {
            dropanim4.SetBool("drop", true);
        }
        yield return new WaitForSeconds(0.5f);


        // Repeats kekka's check for the second replay, but leaves dropflg alone because the
        // outcome was already decided.
        switch (selectCharacter)
        {
            case 0:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                }
                break;
            case 1:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                }
                break;
            case 2:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                }
                break;
            case 3:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                }
                break;
            case 4:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                }
                break;
            case 5:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                }
                break;
            case 6:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                }
                break;
        }

        // 2 s for the overhead replay, half a second less than the 2.5 s given to the live fall.
        yield return new WaitForSeconds(2f);
        // Same reset as after the live fall, in preparation for the third showing.
        dropanim1.SetBool("drop", false);
        dropanim2.SetBool("drop", false);
        dropanim3.SetBool("drop", false);
        dropanim4.SetBool("drop", false);
        anim.SetBool("drop", false);
        // Identical to the reset block above: the parts are re-toggled and the root is placed by
        // selectHall again.
        switch (selectCharacter)
        {
            case 0:
                toomSkirt.SetActive(false);
                toomSkirt.SetActive(true);
                toomHair.SetActive(false);
                toomHair.SetActive(true);
                if (selectHall == 0)
                {
                    toomObject.transform.position = new Vector3(9.299f, 11.69f, -18.26f);
                }
                else if (selectHall == 1)
                {
                    toomObject.transform.position = new Vector3(3.37f, 11.69f, -18.26f);
                }
                else if (selectHall == 2)
                {
                    toomObject.transform.position = new Vector3(-3.39f, 11.69f, -18.26f);
                }
                else if (selectHall == 3)
                {
                    toomObject.transform.position = new Vector3(-9.37f, 11.69f, -18.26f);
                }
                toomSkirt.SetActive(false);
                toomSkirt.SetActive(true);
                toomHair.SetActive(false);
                toomHair.SetActive(true);
                break;
            case 1:
                takanaSkirt.SetActive(false);
                takanaSkirt.SetActive(true);
                takanaHair.SetActive(false);
                takanaHair.SetActive(true);
                if (selectHall == 0)
                {
                    takanaObject.transform.position = new Vector3(9.299f, 11.69f, -18.26f);
                }
                else if (selectHall == 1)
                {
                    takanaObject.transform.position = new Vector3(3.37f, 11.69f, -18.26f);
                }
                else if (selectHall == 2)
                {
                    takanaObject.transform.position = new Vector3(-3.39f, 11.69f, -18.26f);
                }
                else if (selectHall == 3)
                {
                    takanaObject.transform.position = new Vector3(-9.37f, 11.69f, -18.26f);
                }
                takanaSkirt.SetActive(false);
                takanaSkirt.SetActive(true);
                takanaHair.SetActive(false);
                takanaHair.SetActive(true);
                break;
            case 2:
                meiSkirt.SetActive(false);
                meiSkirt.SetActive(true);
                meiHair.SetActive(false);
                meiHair.SetActive(true);
                if (selectHall == 0)
                {
                    meiObject.transform.position = new Vector3(9.299f, 11.69f, -18.26f);
                }
                else if (selectHall == 1)
                {
                    meiObject.transform.position = new Vector3(3.37f, 11.69f, -18.26f);
                }
                else if (selectHall == 2)
                {
                    meiObject.transform.position = new Vector3(-3.39f, 11.69f, -18.26f);
                }
                else if (selectHall == 3)
                {
                    meiObject.transform.position = new Vector3(-9.37f, 11.69f, -18.26f);
                }
                meiSkirt.SetActive(false);
                meiSkirt.SetActive(true);
                meiHair.SetActive(false);
                meiHair.SetActive(true);
                break;
            case 3:
                efieSkirt.SetActive(false);
                efieSkirt.SetActive(true);
                efieHair.SetActive(false);
                efieHair.SetActive(true);
                if (selectHall == 0)
                {
                    efieObject.transform.position = new Vector3(9.299f, 11.69f, -18.26f);
                }
                else if (selectHall == 1)
                {
                    efieObject.transform.position = new Vector3(3.37f, 11.69f, -18.26f);
                }
                else if (selectHall == 2)
                {
                    efieObject.transform.position = new Vector3(-3.39f, 11.69f, -18.26f);
                }
                else if (selectHall == 3)
                {
                    efieObject.transform.position = new Vector3(-9.37f, 11.69f, -18.26f);
                }
                efieSkirt.SetActive(false);
                efieSkirt.SetActive(true);
                efieHair.SetActive(false);
                efieHair.SetActive(true);
                break;
            case 4:
                tsukikoSkirt.SetActive(false);
                tsukikoSkirt.SetActive(true);
                tsukikoHair.SetActive(false);
                tsukikoHair.SetActive(true);
                if (selectHall == 0)
                {
                    tsukikoObject.transform.position = new Vector3(9.299f, 11.69f, -18.26f);
                }
                else if (selectHall == 1)
                {
                    tsukikoObject.transform.position = new Vector3(3.37f, 11.69f, -18.26f);
                }
                else if (selectHall == 2)
                {
                    tsukikoObject.transform.position = new Vector3(-3.39f, 11.69f, -18.26f);
                }
                else if (selectHall == 3)
                {
                    tsukikoObject.transform.position = new Vector3(-9.37f, 11.69f, -18.26f);
                }
                tsukikoSkirt.SetActive(false);
                tsukikoSkirt.SetActive(true);
                tsukikoHair.SetActive(false);
                tsukikoHair.SetActive(true);
                break;
            case 5:
                gothSkirt.SetActive(false);
                gothSkirt.SetActive(true);
                gothCape.SetActive(false);
                gothCape.SetActive(true);
                gothHair.SetActive(false);
                gothHair.SetActive(true);
                if (selectHall == 0)
                {
                    gothObject.transform.position = new Vector3(9.299f, 11.69f, -18.26f);
                }
                else if (selectHall == 1)
                {
                    gothObject.transform.position = new Vector3(3.37f, 11.69f, -18.26f);
                }
                else if (selectHall == 2)
                {
                    gothObject.transform.position = new Vector3(-3.39f, 11.69f, -18.26f);
                }
                else if (selectHall == 3)
                {
                    gothObject.transform.position = new Vector3(-9.37f, 11.69f, -18.26f);
                }
                gothSkirt.SetActive(false);
                gothSkirt.SetActive(true);
                gothCape.SetActive(false);
                gothCape.SetActive(true);
                gothHair.SetActive(false);
                gothHair.SetActive(true);
                break;
            case 6:
                aliceSkirt.SetActive(false);
                aliceSkirt.SetActive(true);
                aliceHair.SetActive(false);
                aliceHair.SetActive(true);
                if (selectHall == 0)
                {
                    aliceObject.transform.position = new Vector3(9.299f, 11.69f, -18.26f);
                }
                else if (selectHall == 1)
                {
                    aliceObject.transform.position = new Vector3(3.37f, 11.69f, -18.26f);
                }
                else if (selectHall == 2)
                {
                    aliceObject.transform.position = new Vector3(-3.39f, 11.69f, -18.26f);
                }
                else if (selectHall == 3)
                {
                    aliceObject.transform.position = new Vector3(-9.37f, 11.69f, -18.26f);
                }
                aliceSkirt.SetActive(false);
                aliceSkirt.SetActive(true);
                aliceHair.SetActive(false);
                aliceHair.SetActive(true);
                break;
        }

        // camera_up is switched off and one of camera_down1–4 is switched on by selectHall, hole 0
        // mapping to camera_down1. A selectHall outside 0–3 enables no camera.
        camera_up.SetActive(false);
        switch (selectHall)
        {
            case 0:
                camera_down1.SetActive(true);
                break;
            case 1:
                camera_down2.SetActive(true);
                break;
            case 2:
                camera_down3.SetActive(true);
                break;
            case 3:
                camera_down4.SetActive(true);
                break;
        }
        // Like the first replay, this gives 1 s on the new camera before the holes open.
        yield return new WaitForSeconds(1f);
        if (hall[0] == 1)
        {
            dropanim1.SetBool("drop", true);
        }
        if (hall[1] == 1)
        {
            dropanim2.SetBool("drop", true);
        }
        if (hall[2] == 1)
        {
            dropanim3.SetBool("drop", true);
        }
        if (hall[3] == 1)
        {
            dropanim4.SetBool("drop", true);
        }
        yield return new WaitForSeconds(0.5f);


        // Third and final fall, seen from the camera picked by selectHall.
        switch (selectCharacter)
        {
            case 0:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                }
                break;
            case 1:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                }
                break;
            case 2:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                }
                break;
            case 3:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                }
                break;
            case 4:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                }
                break;
            case 5:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                }
                break;
            case 6:
                if (hall[0] == 1 && selectHall == 0)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[1] == 1 && selectHall == 1)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[2] == 1 && selectHall == 2)
                {
                    anim.SetBool("drop", true);
                }
                if (hall[3] == 1 && selectHall == 3)
                {
                    anim.SetBool("drop", true);
                }
                break;
        }

        // The end sequence takes 4 + 3 + 2 + 3 = 12 s from the third fall to the end-menu buttons.
        yield return new WaitForSeconds(4f);
        blackPanel.SetActive(true);
        yield return new WaitForSeconds(3f);
        gameoverTerop.SetActive(true);
        yield return new WaitForSeconds(2f);
        scoreTerophyouji.text = "記録　　　　　" + scoreKaisuu.ToString() + "回";
        scoreTerop.SetActive(true);
        yield return new WaitForSeconds(3f);
        // Last step of the coroutine. Nothing here resets hall, dropflg, jikkouFlg or the cameras,
        // so whatever the buttons do must start from that state.
        mou1kaiButton.SetActive(true);
        charahenkouButton.SetActive(true);
        titleheButton.SetActive(true);

    }

    IEnumerator dropSafe()
    {
        // Total run of 10 s: 3 s, then the caption, 3 s, then the "safe" bool, 4 s, then the scene
        // call.
        yield return new WaitForSeconds(3f);
        safeTerop.SetActive(true);
        yield return new WaitForSeconds(3f);
        // Sets the character's "safe" bool; nothing in this class sets it back.
        anim.SetBool("safe", true);
        yield return new WaitForSeconds(4f);
        // kaisuu is not changed here, so it keeps this round's number. A later Start of this class
        // sees it as rounds played, so after ten safe rounds the next Start finds kaisuu 10 and
        // makes two picks.
        FadeManager.Instance.LoadScene("game", 1.0f);
    }
}
