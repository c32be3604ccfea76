/*
 * Moves seven character rigs to one of four spots when one of four buttons is clicked, and records
 * the choice on a shared game object. Each handler writes its index (0 to 3) into game.selectHall
 * and sets every rig's root to the same point for that index. It then deactivates and reactivates
 * each rig's skirt and hair, plus the goth cape, and finally sets game.pushflg to 1. The four
 * spots share y 11.69 and z -18.26 and differ only in x. The handlers do not depend on each other
 * and can be called in any order.
 */
using UnityEngine;

public class selecthall : MonoBehaviour
{
	/// <summary>
	/// Shared with other scripts, though only selectHall and pushflg are written here; it must be
	/// assigned, or each handler throws on its first line.
	/// </summary>
	public game game;

	/// <summary>
	/// Each character has a root that is moved and parts that are toggled; every one of these
	/// fields must be assigned, since no handler checks for null.
	/// </summary>
	public GameObject toomObject;
	public GameObject toomSkirt;
	public GameObject toomHair;

	public GameObject takanaObject;
	public GameObject takanaSkirt;
	public GameObject takanaHair;

	public GameObject meiObject;
	public GameObject meiSkirt;
	public GameObject meiHair;

	public GameObject efieObject;
	public GameObject efieSkirt;
	public GameObject efieHair;

	public GameObject tsukikoObject;
	public GameObject tsukikoSkirt;
	public GameObject tsukikoHair;

	public GameObject gothObject;
	public GameObject gothSkirt;
	public GameObject gothHair;
	/// <summary>
	/// Only the goth set has a cape, so it is the one group with three toggled parts.
	/// </summary>
	public GameObject gothCape;

	public GameObject aliceObject;
	public GameObject aliceSkirt;
	public GameObject aliceHair;



	/// <summary>
	/// Index 0, the spot with the largest x: 9.299.
	/// </summary>
	public void Button1Clicked ()
	{
		game.selectHall = 0;

		// All seven roots get this same position, so every rig shares one spot afterwards.
		toomObject.transform.position = new Vector3 (9.299f, 11.69f, -18.26f);
		// If the part was active in the hierarchy, turning it off and then on in the same call
		// fires OnDisable and then OnEnable on its components, re-running their enable logic; a
		// part that was inactive ends up active either way.
		toomSkirt.SetActive (false);
		toomSkirt.SetActive (true);
		toomHair.SetActive (false);
		toomHair.SetActive (true);

		takanaObject.transform.position = new Vector3 (9.299f, 11.69f, -18.26f);
		takanaSkirt.SetActive (false);
		takanaSkirt.SetActive (true);
		takanaHair.SetActive (false);
		takanaHair.SetActive (true);

		meiObject.transform.position = new Vector3 (9.299f, 11.69f, -18.26f);
		meiSkirt.SetActive (false);
		meiSkirt.SetActive (true);
		meiHair.SetActive (false);
		meiHair.SetActive (true);

		efieObject.transform.position = new Vector3 (9.299f, 11.69f, -18.26f);
		efieSkirt.SetActive (false);
		efieSkirt.SetActive (true);
		efieHair.SetActive (false);
		efieHair.SetActive (true);

		tsukikoObject.transform.position = new Vector3 (9.299f, 11.69f, -18.26f);
		tsukikoSkirt.SetActive (false);
		tsukikoSkirt.SetActive (true);
		tsukikoHair.SetActive (false);
		tsukikoHair.SetActive (true);

		gothObject.transform.position = new Vector3 (9.299f, 11.69f, -18.26f);
		gothSkirt.SetActive (false);
		gothSkirt.SetActive (true);
		// The cape goes through the same off-then-on cycle as the skirt and hair, between them.
		gothCape.SetActive (false);
		gothCape.SetActive (true);
		gothHair.SetActive (false);
		gothHair.SetActive (true);

		aliceObject.transform.position = new Vector3 (9.299f, 11.69f, -18.26f);
		aliceSkirt.SetActive (false);
		aliceSkirt.SetActive (true);
		aliceHair.SetActive (false);
		aliceHair.SetActive (true);

		// Set only after every move and toggle has run; an unassigned field throws earlier,
		// leaving selectHall changed but pushflg untouched.
		game.pushflg = 1;
	}
	/// <summary>
	/// Index 1, x 3.37, about 5.93 below spot 0's x; otherwise identical to Button1Clicked.
	/// </summary>
	public void Button2Clicked ()
	{
		game.selectHall = 1;

		toomObject.transform.position = new Vector3 (3.37f, 11.69f, -18.26f);
		toomSkirt.SetActive (false);
		toomSkirt.SetActive (true);
		toomHair.SetActive (false);
		toomHair.SetActive (true);

		takanaObject.transform.position = new Vector3 (3.37f, 11.69f, -18.26f);
		takanaSkirt.SetActive (false);
		takanaSkirt.SetActive (true);
		takanaHair.SetActive (false);
		takanaHair.SetActive (true);

		meiObject.transform.position = new Vector3 (3.37f, 11.69f, -18.26f);
		meiSkirt.SetActive (false);
		meiSkirt.SetActive (true);
		meiHair.SetActive (false);
		meiHair.SetActive (true);

		efieObject.transform.position = new Vector3 (3.37f, 11.69f, -18.26f);
		efieSkirt.SetActive (false);
		efieSkirt.SetActive (true);
		efieHair.SetActive (false);
		efieHair.SetActive (true);

		tsukikoObject.transform.position = new Vector3 (3.37f, 11.69f, -18.26f);
		tsukikoSkirt.SetActive (false);
		tsukikoSkirt.SetActive (true);
		tsukikoHair.SetActive (false);
		tsukikoHair.SetActive (true);

		gothObject.transform.position = new Vector3 (3.37f, 11.69f, -18.26f);
		gothSkirt.SetActive (false);
		gothSkirt.SetActive (true);
		gothCape.SetActive (false);
		gothCape.SetActive (true);
		gothHair.SetActive (false);
		gothHair.SetActive (true);

		aliceObject.transform.position = new Vector3 (3.37f, 11.69f, -18.26f);
		aliceSkirt.SetActive (false);
		aliceSkirt.SetActive (true);
		aliceHair.SetActive (false);
		aliceHair.SetActive (true);

		game.pushflg = 1;
	}
	/// <summary>
	/// Index 2, x -3.39, 6.76 below spot 1's x; the spots are not evenly spaced.
	/// </summary>
	public void Button3Clicked ()
	{
		game.selectHall = 2;

		toomObject.transform.position = new Vector3 (-3.39f, 11.69f, -18.26f);
		toomSkirt.SetActive (false);
		toomSkirt.SetActive (true);
		toomHair.SetActive (false);
		toomHair.SetActive (true);

		takanaObject.transform.position = new Vector3 (-3.39f, 11.69f, -18.26f);
		takanaSkirt.SetActive (false);
		takanaSkirt.SetActive (true);
		takanaHair.SetActive (false);
		takanaHair.SetActive (true);

		meiObject.transform.position = new Vector3 (-3.39f, 11.69f, -18.26f);
		meiSkirt.SetActive (false);
		meiSkirt.SetActive (true);
		meiHair.SetActive (false);
		meiHair.SetActive (true);

		efieObject.transform.position = new Vector3 (-3.39f, 11.69f, -18.26f);
		efieSkirt.SetActive (false);
		efieSkirt.SetActive (true);
		efieHair.SetActive (false);
		efieHair.SetActive (true);

		tsukikoObject.transform.position = new Vector3 (-3.39f, 11.69f, -18.26f);
		tsukikoSkirt.SetActive (false);
		tsukikoSkirt.SetActive (true);
		tsukikoHair.SetActive (false);
		tsukikoHair.SetActive (true);

		gothObject.transform.position = new Vector3 (-3.39f, 11.69f, -18.26f);
		gothSkirt.SetActive (false);
		gothSkirt.SetActive (true);
		gothCape.SetActive (false);
		gothCape.SetActive (true);
		gothHair.SetActive (false);
		gothHair.SetActive (true);

		aliceObject.transform.position = new Vector3 (-3.39f, 11.69f, -18.26f);
		aliceSkirt.SetActive (false);
		aliceSkirt.SetActive (true);
		aliceHair.SetActive (false);
		aliceHair.SetActive (true);

		game.pushflg = 1;
	}
	/// <summary>
	/// Index 3, x -9.37, 5.98 below spot 2's x; this is the highest index written to selectHall.
	/// </summary>
	public void Button4Clicked ()
	{
		game.selectHall = 3;

		toomObject.transform.position = new Vector3 (-9.37f, 11.69f, -18.26f);
		toomSkirt.SetActive (false);
		toomSkirt.SetActive (true);
		toomHair.SetActive (false);
		toomHair.SetActive (true);

		takanaObject.transform.position = new Vector3 (-9.37f, 11.69f, -18.26f);
		takanaSkirt.SetActive (false);
		takanaSkirt.SetActive (true);
		takanaHair.SetActive (false);
		takanaHair.SetActive (true);

		meiObject.transform.position = new Vector3 (-9.37f, 11.69f, -18.26f);
		meiSkirt.SetActive (false);
		meiSkirt.SetActive (true);
		meiHair.SetActive (false);
		meiHair.SetActive (true);

		efieObject.transform.position = new Vector3 (-9.37f, 11.69f, -18.26f);
		efieSkirt.SetActive (false);
		efieSkirt.SetActive (true);
		efieHair.SetActive (false);
		efieHair.SetActive (true);

		tsukikoObject.transform.position = new Vector3 (-9.37f, 11.69f, -18.26f);
		tsukikoSkirt.SetActive (false);
		tsukikoSkirt.SetActive (true);
		tsukikoHair.SetActive (false);
		tsukikoHair.SetActive (true);

		gothObject.transform.position = new Vector3 (-9.37f, 11.69f, -18.26f);
		gothSkirt.SetActive (false);
		gothSkirt.SetActive (true);
		gothCape.SetActive (false);
		gothCape.SetActive (true);
		gothHair.SetActive (false);
		gothHair.SetActive (true);

		aliceObject.transform.position = new Vector3 (-9.37f, 11.69f, -18.26f);
		aliceSkirt.SetActive (false);
		aliceSkirt.SetActive (true);
		aliceHair.SetActive (false);
		aliceHair.SetActive (true);

		game.pushflg = 1;
	}
}
