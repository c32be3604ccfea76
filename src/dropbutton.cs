/*
 * Handles three end-of-round buttons. Each one hides all three buttons, sets kaisuu on game to 0,
 * then asks FadeManager to load game, chara_select or title, with 3.0 as the second argument.
 */
using UnityEngine;

public class dropbutton : MonoBehaviour
{
    public game game;

    public GameObject mou1kaiButton;
    public GameObject charahenkouButton;
    public GameObject titleheButton;

    public void mou1kaiClicked()
    {
        // With all three hidden first, no other button can be clicked while the load is under way.
        mou1kaiButton.SetActive(false);
        charahenkouButton.SetActive(false);
        titleheButton.SetActive(false);

        game.kaisuu = 0;

        FadeManager.Instance.LoadScene ("game", 3.0f);
    }

    public void charahenkouClicked()
    {
        mou1kaiButton.SetActive(false);
        charahenkouButton.SetActive(false);
        titleheButton.SetActive(false);

        game.kaisuu = 0;

        FadeManager.Instance.LoadScene ("chara_select", 3.0f);
    }

    public void titleheClicked()
    {
        mou1kaiButton.SetActive(false);
        charahenkouButton.SetActive(false);
        titleheButton.SetActive(false);

        game.kaisuu = 0;

        FadeManager.Instance.LoadScene ("title", 3.0f);
    }
}
