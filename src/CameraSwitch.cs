/*
 * Cycles through a set of objects so that only one is active at a time, and shows the active
 * object's name in a text label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CameraSwitch : MonoBehaviour {

    public GameObject[] objects;
    public Text text;

    int m_CurrentActiveObject;

    void OnEnable () {
        text.text = objects[m_CurrentActiveObject].name;
    }

    public void NextCamera () {
        // Wraps to 0 after the last index; with 3 objects, index 2 goes to 0.
        int next = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (int i = 0; i < objects.Length; i++) {
            objects[i].SetActive (i == next);
        }

        m_CurrentActiveObject = next;
        text.text = objects[m_CurrentActiveObject].name;
    }

}
