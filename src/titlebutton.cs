/*
 * One handler shows cPanel and loads the setsumei scene; the other quits the application.
 */
using UnityEngine;

public class titlebutton : MonoBehaviour {

	public GameObject cPanel;

	public void hajimeruClicked()
	{
		cPanel.SetActive (true);
		FadeManager.Instance.LoadScene("setsumei", 3.00f);

	}

	public void shuuryouClicked()
	{

		Application.Quit();

	}
}
