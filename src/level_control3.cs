using UnityEngine;

public class level_control3 : MonoBehaviour {

	private int set_it;

	// Use this for initialization
	void Start () {
	
		set_it = PlayerPrefs.GetInt ("Level"); 
		// Only raises Level; a saved 5 stays 5 and is not lowered to 3.
		if (set_it < 3)
		{
			PlayerPrefs.SetInt ("Level",3);
		}
		print ("Set_it has : " + set_it);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
