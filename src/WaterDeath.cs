/*
 * A collider entering this trigger shows the failed panel, then after 0.2 seconds calls the ad
 * manager and stops the truck and time.
 */
using UnityEngine;
using System.Collections;

public class WaterDeath : MonoBehaviour {

	public GameObject level_failed;
	public RCCCarControllerV2 armytruck;

	void OnTriggerEnter(Collider other) 
	
	{
		StartCoroutine (pausebeforedeath ());
	}

	IEnumerator pausebeforedeath() {

		level_failed.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		AdsManager.Instance.ShowUnityAdd ();
		armytruck.enabled = false;
	 
		// Time stops only after the wait, because WaitForSeconds runs on scaled time and would
		// never end at zero.
		Time.timeScale = 0.0f;


	}

}
