/*
 * On start, raises the saved Level to at least 10 and never lowers a higher one.
 */
using UnityEngine;

public class level_control10 : MonoBehaviour {

	private int set_it;

	// Use this for initialization
	void Start () {
	
		set_it = PlayerPrefs.GetInt ("Level"); 
		if (set_it < 10)
		{
			PlayerPrefs.SetInt ("Level",10);
		}
	}
}
