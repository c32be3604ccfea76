/*
 * Shows one of seven characters on a selection screen, lets the player step through them with
 * previous and next buttons, and confirms the choice. The static select holds the chosen index, 0
 * to 6 in the order toom, takana, mei, efie, tsukiko, goth, alice. The button handlers only change
 * that number. Update reads it every frame and calls the matching select method, which hides the
 * other six characters' three objects and shows its own three. Because select is static, it
 * survives scene loads, and GetSelectCharacter exposes it to other classes.
 */
using UnityEngine;
using UnityEngine.UI;

public class charaselect : MonoBehaviour
{
    public GameObject cPanel;//選択画面遷移用パネル格納場所

    /// <summary>
    /// Each character has three objects, named Object, Name and Setsumei, and the select methods
    /// switch a character's three together. All twenty-one fields must be assigned, or a select
    /// method fails at its first unassigned one.
    /// </summary>
    public GameObject toomObject;
    public GameObject toomName;
    public GameObject toomSetsumei;
    public GameObject takanaObject;
    public GameObject takanaName;
    public GameObject takanaSetsumei;
    public GameObject meiObject;
    public GameObject meiName;
    public GameObject meiSetsumei;
    public GameObject efieObject;
    public GameObject efieName;
    public GameObject efieSetsumei;
    public GameObject tsukikoObject;
    public GameObject tsukikoName;
    public GameObject tsukikoSetsumei;
    public GameObject gothObject;
    public GameObject gothName;
    public GameObject gothSetsumei;
    public GameObject aliceObject;
    public GameObject aliceName;
    public GameObject aliceSetsumei;

    /// <summary>
    /// Static, so it is shared by every instance and keeps its value across scene loads. Update
    /// ignores values outside 0 to 6 and neither button handler changes them, so the display then
    /// stays as it is.
    /// </summary>
    public static int select;//選択されたキャラの番号格納場所

    /// <summary>
    /// A flag is 1 for the character already on screen, so Update applies the display once per
    /// change instead of every frame. At most one flag is 1. All start at 0, so the first frame
    /// draws the character in select, which keeps its value from an earlier visit.
    /// </summary>
    int toomSentakuzumi = 0;//選択されたキャラの設定値変更用
    int takanaSentakuzumi = 0;
    int meiSentakuzumi = 0;
    int efieSentakuzumi = 0;
    int tsukikoSentakuzumi = 0;
    int gothSentakuzumi = 0;
    int aliceSentakuzumi = 0;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame, but each select method does nothing unless its character's flag
        // is 0, so the SetActive calls happen only on the first frame after select changes. For
        // example, when select goes from 2 to 3, efieSelect sees efieSentakuzumi at 0, sets it to
        // 1, clears meiSentakuzumi and redraws, and later frames do nothing.
        switch (select)
        {
            //選択されたキャラをtoom～aliceの変数に値を入れて保存する
            case 0:
                toomSelect();
                break;
            case 1:
                takanaSelect();
                break;
            case 2:
                meiSelect();
                break;
            case 3:
                efieSelect();
                break;
            case 4:
                tsukikoSelect();
                break;
            case 5:
                gothSelect();
                break;
            case 6:
                aliceSelect();
                break;
            // Any other value leaves the current display and all flags untouched.
            default:
                break;
        }
    }

    //前のキャラ選択のボタンクリック時用
    public void ButtonClickmae()
    {
        // Moves back one character, wrapping from 0 to 6. For 0 to 6 this matches (select + 6) %
        // 7, so 3 becomes 2. The display changes on the next Update, not here.
        if (select == 0)
        {
            select = 6;
        }
        else if (select == 1)
        {
            select = 0;
        }
        else if (select == 2)
        {
            select = 1;
        }
        else if (select == 3)
        {
            select = 2;
        }
        else if (select == 4)
        {
            select = 3;
        }
        else if (select == 5)
        {
            select = 4;
        }
        else if (select == 6)
        {
            select = 5;
        }
    }

    //次のキャラ選択のボタンクリック時用
    public void ButtonClicktsugi()
    {
        // Moves forward one character, wrapping from 6 to 0, so 5 becomes 6 and 6 becomes 0. In
        // this else-if chain one click changes select at most once.
        if (select == 6)
        {
            select = 0;
        }
        else if (select == 5)
        {
            select = 6;
        }
        else if (select == 4)
        {
            select = 5;
        }
        else if (select == 3)
        {
            select = 4;
        }
        else if (select == 2)
        {
            select = 3;
        }
        else if (select == 1)
        {
            select = 2;

        }
        else if (select == 0)
        {
            select = 1;
        }
    }

    //顔が見えてるやつを選択してゲーム画面に遷移
    public void ButtonClickkettei()
    {
        // The panel is shown first, then the game scene load is requested from FadeManager with
        // 2.0 as the second argument. select is left as it is, so it can still be read through
        // GetSelectCharacter after the load.
        cPanel.SetActive(true);
        FadeManager.Instance.LoadScene ("game", 2.0f);
    }

    //キャラ選択ボタンクリック後の表示用, toomが選択された時
    void toomSelect()
    {
        // After the first pass the flag stays 1, so later frames with select still at 0 skip all
        // the work.
        if (toomSentakuzumi == 0)
        {
            // Set this flag and clear all the others, so that whichever character is chosen next
            // finds its own flag at 0 and redraws once.
            toomSentakuzumi = 1;
            takanaSentakuzumi = 0;
            meiSentakuzumi = 0;
            efieSentakuzumi = 0;
            tsukikoSentakuzumi = 0;
            gothSentakuzumi = 0;
            aliceSentakuzumi = 0;

            // Hide the other six characters' three objects each before showing toom's own three,
            // so only toom's set is left active among the twenty-one.
            takanaObject.SetActive(false);
            takanaName.SetActive(false);
            takanaSetsumei.SetActive(false);
            meiObject.SetActive(false);
            meiName.SetActive(false);
            meiSetsumei.SetActive(false);
            efieObject.SetActive(false);
            efieName.SetActive(false);
            efieSetsumei.SetActive(false);
            tsukikoObject.SetActive(false);
            tsukikoName.SetActive(false);
            tsukikoSetsumei.SetActive(false);
            gothObject.SetActive(false);
            gothName.SetActive(false);
            gothSetsumei.SetActive(false);
            aliceObject.SetActive(false);
            aliceName.SetActive(false);
            aliceSetsumei.SetActive(false);

            toomObject.SetActive(true);
            toomName.SetActive(true);
            toomSetsumei.SetActive(true);
        }
    }

    //キャラ選択ボタンクリック後の表示用, takanaが選択された時
    void takanaSelect()
    {
        // Same steps as toomSelect, for index 1. When select goes from 0 to 1, takanaSentakuzumi
        // is 0, so this sets it to 1 and clears toomSentakuzumi, and a later return to 0 redraws
        // toom.
        if (takanaSentakuzumi == 0)
        {
            takanaSentakuzumi = 1;
            toomSentakuzumi = 0;
            meiSentakuzumi = 0;
            efieSentakuzumi = 0;
            tsukikoSentakuzumi = 0;
            gothSentakuzumi = 0;
            aliceSentakuzumi = 0;

            toomObject.SetActive(false);
            toomName.SetActive(false);
            toomSetsumei.SetActive(false);
            meiObject.SetActive(false);
            meiName.SetActive(false);
            meiSetsumei.SetActive(false);
            efieObject.SetActive(false);
            efieName.SetActive(false);
            efieSetsumei.SetActive(false);
            tsukikoObject.SetActive(false);
            tsukikoName.SetActive(false);
            tsukikoSetsumei.SetActive(false);
            gothObject.SetActive(false);
            gothName.SetActive(false);
            gothSetsumei.SetActive(false);
            aliceObject.SetActive(false);
            aliceName.SetActive(false);
            aliceSetsumei.SetActive(false);

            takanaObject.SetActive(true);
            takanaName.SetActive(true);
            takanaSetsumei.SetActive(true);
        }
    }

    //キャラ選択ボタンクリック後の表示用, meiが選択された時
    void meiSelect()
    {
        // Index 2, reached from takana by the next button or from efie by the previous button.
        if (meiSentakuzumi == 0)
        {
            // Clearing every other flag, not just the previous character's, keeps at most one flag
            // at 1 even if select jumped several steps between frames.
            meiSentakuzumi = 1;
            toomSentakuzumi = 0;
            takanaSentakuzumi = 0;
            efieSentakuzumi = 0;
            tsukikoSentakuzumi = 0;
            gothSentakuzumi = 0;
            aliceSentakuzumi = 0;

            toomObject.SetActive(false);
            toomName.SetActive(false);
            toomSetsumei.SetActive(false);
            takanaObject.SetActive(false);
            takanaName.SetActive(false);
            takanaSetsumei.SetActive(false);
            efieObject.SetActive(false);
            efieName.SetActive(false);
            efieSetsumei.SetActive(false);
            tsukikoObject.SetActive(false);
            tsukikoName.SetActive(false);
            tsukikoSetsumei.SetActive(false);
            gothObject.SetActive(false);
            gothName.SetActive(false);
            gothSetsumei.SetActive(false);
            aliceObject.SetActive(false);
            aliceName.SetActive(false);
            aliceSetsumei.SetActive(false);

            meiObject.SetActive(true);
            meiName.SetActive(true);
            meiSetsumei.SetActive(true);
        }
    }

    //キャラ選択ボタンクリック後の表示用, efieが選択された時
    void efieSelect()
    {
        // Index 3, guarded by efieSentakuzumi like the other select methods.
        if (efieSentakuzumi == 0)
        {
            efieSentakuzumi = 1;
            toomSentakuzumi = 0;
            takanaSentakuzumi = 0;
            meiSentakuzumi = 0;
            tsukikoSentakuzumi = 0;
            gothSentakuzumi = 0;
            aliceSentakuzumi = 0;

            toomObject.SetActive(false);
            toomName.SetActive(false);
            toomSetsumei.SetActive(false);
            takanaObject.SetActive(false);
            takanaName.SetActive(false);
            takanaSetsumei.SetActive(false);
            meiObject.SetActive(false);
            meiName.SetActive(false);
            meiSetsumei.SetActive(false);
            tsukikoObject.SetActive(false);
            tsukikoName.SetActive(false);
            tsukikoSetsumei.SetActive(false);
            gothObject.SetActive(false);
            gothName.SetActive(false);
            gothSetsumei.SetActive(false);
            aliceObject.SetActive(false);
            aliceName.SetActive(false);
            aliceSetsumei.SetActive(false);

            // Shown after the other eighteen objects are hidden, so efie's set is the only one
            // left active among the twenty-one.
            efieObject.SetActive(true);
            efieName.SetActive(true);
            efieSetsumei.SetActive(true);
        }
    }

    //キャラ選択ボタンクリック後の表示用, tsukikoが選択された時
    void tsukikoSelect()
    {
        // Index 4, which comes after efie and before goth in the button order.
        if (tsukikoSentakuzumi == 0)
        {
            tsukikoSentakuzumi = 1;
            toomSentakuzumi = 0;
            takanaSentakuzumi = 0;
            meiSentakuzumi = 0;
            efieSentakuzumi = 0;
            gothSentakuzumi = 0;
            aliceSentakuzumi = 0;

            toomObject.SetActive(false);
            toomName.SetActive(false);
            toomSetsumei.SetActive(false);
            takanaObject.SetActive(false);
            takanaName.SetActive(false);
            takanaSetsumei.SetActive(false);
            meiObject.SetActive(false);
            meiName.SetActive(false);
            meiSetsumei.SetActive(false);
            efieObject.SetActive(false);
            efieName.SetActive(false);
            efieSetsumei.SetActive(false);
            gothObject.SetActive(false);
            gothName.SetActive(false);
            gothSetsumei.SetActive(false);
            aliceObject.SetActive(false);
            aliceName.SetActive(false);
            aliceSetsumei.SetActive(false);

            tsukikoObject.SetActive(true);
            tsukikoName.SetActive(true);
            tsukikoSetsumei.SetActive(true);
        }
    }

    //キャラ選択ボタンクリック後の表示用, gothが選択された時
    void gothSelect()
    {
        // Index 5; stepping next from here gives alice, and stepping previous gives tsukiko.
        if (gothSentakuzumi == 0)
        {
            gothSentakuzumi = 1;
            toomSentakuzumi = 0;
            takanaSentakuzumi = 0;
            meiSentakuzumi = 0;
            efieSentakuzumi = 0;
            tsukikoSentakuzumi = 0;
            aliceSentakuzumi = 0;

            toomObject.SetActive(false);
            toomName.SetActive(false);
            toomSetsumei.SetActive(false);
            takanaObject.SetActive(false);
            takanaName.SetActive(false);
            takanaSetsumei.SetActive(false);
            meiObject.SetActive(false);
            meiName.SetActive(false);
            meiSetsumei.SetActive(false);
            efieObject.SetActive(false);
            efieName.SetActive(false);
            efieSetsumei.SetActive(false);
            tsukikoObject.SetActive(false);
            tsukikoName.SetActive(false);
            tsukikoSetsumei.SetActive(false);
            aliceObject.SetActive(false);
            aliceName.SetActive(false);
            aliceSetsumei.SetActive(false);

            gothObject.SetActive(true);
            gothName.SetActive(true);
            gothSetsumei.SetActive(true);
        }
    }

    //キャラ選択ボタンクリック後の表示用, aliceが選択された時
    void aliceSelect()
    {
        // Index 6, the last one; the next button wraps from here back to toom at 0, and the
        // previous button reaches here from toom.
        if (aliceSentakuzumi == 0)
        {
            aliceSentakuzumi = 1;
            toomSentakuzumi = 0;
            takanaSentakuzumi = 0;
            meiSentakuzumi = 0;
            efieSentakuzumi = 0;
            tsukikoSentakuzumi = 0;
            gothSentakuzumi = 0;

            toomObject.SetActive(false);
            toomName.SetActive(false);
            toomSetsumei.SetActive(false);
            takanaObject.SetActive(false);
            takanaName.SetActive(false);
            takanaSetsumei.SetActive(false);
            meiObject.SetActive(false);
            meiName.SetActive(false);
            meiSetsumei.SetActive(false);
            efieObject.SetActive(false);
            efieName.SetActive(false);
            efieSetsumei.SetActive(false);
            tsukikoObject.SetActive(false);
            tsukikoName.SetActive(false);
            tsukikoSetsumei.SetActive(false);
            gothObject.SetActive(false);
            gothName.SetActive(false);
            gothSetsumei.SetActive(false);

            aliceObject.SetActive(true);
            aliceName.SetActive(true);
            aliceSetsumei.SetActive(true);
        }
    }

    /// <summary>
    /// Static reader for select that needs no reference to this component. It returns the index
    /// last set, which may come from an earlier visit to this scene, or 0 if nothing has set it
    /// yet.
    /// </summary>
    public static int GetSelectCharacter()
    {
        return select;
    }
}
