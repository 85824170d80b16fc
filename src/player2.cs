using UnityEngine;

using UnityEngine.UI;  

public class player2 : MonoBehaviour {

	public Transform level1_button;
	public Transform level2_button;
	public Transform level3_button;
	public Transform level4_button;
	public Transform level5_button;
	public Transform level6_button;
	public Transform level7_button;
	public Transform level8_button;
	public Transform level9_button;
	public Transform level10_button;
	public bool sounds_enabled;
	public int s;


	public int setlevel;
	public int mylevel;
	static player2 kept;


	
	void Awake() 
	{

		// Kept across scene loads; a Home loaded again brings a new one, which replaces the one kept before.
		if (kept != null) Destroy (kept.gameObject);
		kept = this;
		DontDestroyOnLoad (gameObject);

	}

	// Use this for initialization
	void Start () {
	
		// Every stage except the first starts locked; Update unlocks them from the saved Level.
		level2_button.GetComponent<Button> ().interactable = false;
		level3_button.GetComponent<Button> ().interactable = false;
		level4_button.GetComponent<Button> ().interactable = false;
		level5_button.GetComponent<Button> ().interactable = false;
		level6_button.GetComponent<Button> ().interactable = false;
		level7_button.GetComponent<Button> ().interactable = false;
		level8_button.GetComponent<Button> ().interactable = false;
		level9_button.GetComponent<Button> ().interactable = false;
		level10_button.GetComponent<Button> ().interactable = false;



		if (PlayerPrefs.HasKey ("Level"))
		{
			mylevel = PlayerPrefs.GetInt("Level");
		}
		else{

		

			// First run only, because no Level key exists yet: seed progress and sound settings.
			PlayerPrefs.SetInt ("Level",1);
			PlayerPrefs.SetInt ("sounds_enabled",1);
			PlayerPrefs.SetInt ("HeliSound",1);
			AudioListener.volume = 1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		




		// In a stage the menu's buttons are destroyed, so there is nothing to unlock.
		if (level2_button == null) return;
		mylevel = PlayerPrefs.GetInt ("Level");
		// Saved Level N unlocks buttons 2 to N; for example, Level 4 enables buttons 2, 3 and 4.
		// Buttons are only ever enabled here, never locked again.
		if (mylevel > 1) {

			level2_button.GetComponent<Button> ().interactable = true;
		}
		if (mylevel > 2) {

			level3_button.GetComponent<Button> ().interactable = true;
		}
		if (mylevel > 3) {
			
			level4_button.GetComponent<Button> ().interactable = true;
		}
		if (mylevel > 4) {
			
			level5_button.GetComponent<Button> ().interactable = true;
		}
		if (mylevel > 5) {
			
			level6_button.GetComponent<Button> ().interactable = true;
		}
		if (mylevel > 6) {
			
			level7_button.GetComponent<Button> ().interactable = true;
		}
		if (mylevel > 7) {
			
			level8_button.GetComponent<Button> ().interactable = true;
		}
		if (mylevel > 8) {
			
			level9_button.GetComponent<Button> ().interactable = true;
		}
		if (mylevel > 9) {
			
			level10_button.GetComponent<Button> ().interactable = true;
		}

	}

	public void SetLevel()
	{
		print ("Current Level is : " + PlayerPrefs.GetInt("Level") + ", stage " + Application.loadedLevel + " now going on to " + (Application.loadedLevel+1));

		// The next stage follows the one played; past stage 10, the game goes back to scene 0.
		if (Application.loadedLevel < 10) {
			setlevel = Application.loadedLevel;
			setlevel++;
			// Only raises the saved Level, so replaying an earlier stage never lowers progress.
			if (setlevel > PlayerPrefs.GetInt ("Level"))
				PlayerPrefs.SetInt ("Level", setlevel);

			PlayerPrefs.Save ();

			print("Now value of Levels is :" + PlayerPrefs.GetInt ("Level"));

			// After stage 3, setlevel is 4 and build index 4 loads.
			LoadLevel ();
		
		}
		else {
			
			Application.LoadLevel (0);
		}
		
	}

	public void LoadLevel()
	{
		// setlevel is a build index, so stage N must sit at index N.
		Application.LoadLevel (setlevel);

	}


}
