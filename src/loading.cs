using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {

	// Start is called once, when the splash scene loads
	void Start () {

		StartCoroutine (LoadHome ());
	}


	IEnumerator LoadHome() {
		// Scaled time, so this never finishes while Time.timeScale is 0.
		yield return new WaitForSeconds (6.0f);
		Application.LoadLevel ("Home");

	}

}
