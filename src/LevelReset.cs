/*
 * When this object is clicked, reloads by name the scene at index 0 of the loaded scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class LevelReset : MonoBehaviour, IPointerClickHandler {
    public void OnPointerClick (PointerEventData data) {
        SceneManager.LoadScene (SceneManager.GetSceneAt (0).name);
    }
}
