using UnityEngine;

public class level_control8 : MonoBehaviour {

	private int set_it;

	// Use this for initialization
	void Start () {
	
		set_it = PlayerPrefs.GetInt ("Level"); 
		// Only raises the saved Level, so replaying never lowers progress.
		if (set_it < 8)
		{
			PlayerPrefs.SetInt ("Level",8);
		}
		print ("Set_it has : " + set_it);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
