/*
 * On a trigger hit, plays the splash clip through this object's AudioSource and logs the point on
 * the other collider's bounds closest to this object.
 */
using UnityEngine;

public class tankdive : MonoBehaviour {

	private AudioSource audiosource;

	public AudioClip splash;

	void OnTriggerEnter (Collider other)
	{
		Vector3 diveposition = other.ClosestPointOnBounds (gameObject.transform.position);

		audiosource = gameObject.GetComponent<AudioSource>();
		audiosource.clip = splash;
		audiosource.Play( );

		print("水槽の位置（" + diveposition + "）にダイブしました");
	}

	void OnTriggerStay (Collider other)
	{

	}

	void OnTriggerExit (Collider other)
	{

	}
}
