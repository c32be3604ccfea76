/*
 * Shows cPanel, then asks FadeManager to load the chara_select scene.
 */
using UnityEngine;

public class setsumeibutton : MonoBehaviour
{

	public GameObject cPanel;

	public void gamekaishiClicked()
	{
		cPanel.SetActive (true);
		FadeManager.Instance.LoadScene("chara_select", 3.00f);
	}
}
