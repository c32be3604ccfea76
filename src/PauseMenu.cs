using UnityEngine;

/// <summary>
/// The sample menu's pause menu. MenuOff hides it and lets game time run again.
/// </summary>
public class PauseMenu : MonoBehaviour
{
    public void MenuOff ()
    {
        gameObject.SetActive (false);
        Time.timeScale = 1f;
    }
}
