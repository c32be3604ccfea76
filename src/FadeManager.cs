using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades the screen out, loads a scene and fades back in. The one instance is made on first use and
/// kept across scenes.
/// </summary>
public class FadeManager : MonoBehaviour
{
    static FadeManager instance;

    public static FadeManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject ("FadeManager");
                DontDestroyOnLoad (go);
                instance = go.AddComponent<FadeManager> ();
            }
            return instance;
        }
    }

    /// <summary>
    /// How dark the screen is, from 0 (clear) to 1 (black), for whatever draws the fade.
    /// </summary>
    public float fadeAlpha = 0;
    public bool isFading = false;

    public void LoadScene (string scene, float interval)
    {
        StartCoroutine (TransScene (scene, interval));
    }

    IEnumerator TransScene (string scene, float interval)
    {
        isFading = true;
        for (float time = 0; time < interval; time += Time.deltaTime)
        {
            fadeAlpha = time / interval;
            yield return null;
        }
        fadeAlpha = 1;
        SceneManager.LoadScene (scene);
        for (float time = 0; time < interval; time += Time.deltaTime)
        {
            fadeAlpha = 1 - time / interval;
            yield return null;
        }
        fadeAlpha = 0;
        isFading = false;
    }
}
