/*
 * Asks FadeManager to load Scene1, passing 2.0 as the second argument.
 */
using UnityEngine;

public class FadeSample : MonoBehaviour {
    public void FadeScene () {
        FadeManager.Instance.LoadScene ("Scene1", 2.0f);
    }
}
