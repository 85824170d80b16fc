/*
 * On start, raises the saved Level to at least 2; a missing key reads as 0.
 */
using UnityEngine;

public class level_control2 : MonoBehaviour {

	private int set_it;

	// Use this for initialization
	void Start () {
	
		set_it = PlayerPrefs.GetInt ("Level"); 
		if (set_it < 2)
		{
			PlayerPrefs.SetInt ("Level",2);
		}
	}
}
