/*
 * Loads a scene by name after calling MenuOff on a PauseMenu found among this object's children,
 * or opens a URL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneAndURLLoader : MonoBehaviour {

    PauseMenu m_PauseMenu;

    void Awake () {
        m_PauseMenu = GetComponentInChildren<PauseMenu> ();
    }

    public void SceneLoad (string sceneName) {
        m_PauseMenu.MenuOff ();
        SceneManager.LoadScene (sceneName);
    }

    public void LoadURL (string url) {
        Application.OpenURL (url);
    }

}
