/*
 * Drives the home menu. Buttons call its public methods to load scenes by build index, open store
 * pages, show the quit panel, and switch between the home and level-select views through two
 * Animator bools. Sound state is kept in the "sounds_enabled" PlayerPrefs key. Start reads it once
 * to set the listener volume and button sprite, and sound_Toggle flips it and also writes
 * "HeliSound". ResetAll clears every saved preference and reloads the current scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Home : MonoBehaviour {

	public Animator canvas_cam;

	public GameObject Home_canvas;
	public GameObject level_screen;
	public GameObject quit_screen;

	public bool sound_enabled;
	public Button sound_btn;
	public Sprite sound_on, sound_off;

	// Use this for initialization
	void Awake()
	{
	}

	void Start () {

		// A missing key reads as 0, so a first run starts muted. A stored value above 1 matches
		// neither branch and leaves the Inspector settings unchanged.
		if (PlayerPrefs.GetInt ("sounds_enabled") == 1) {
			AudioListener.volume = 1;
			sound_enabled = true;
			sound_btn.image.sprite = sound_on;
		} 
		else if(PlayerPrefs.GetInt ("sounds_enabled") <1){
			AudioListener.volume = 0;
			sound_enabled = false;
			sound_btn.image.sprite = sound_off;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void home_start () {
		Application.LoadLevel (1);
	}
	public void home_quit ()
	{
		quit_screen.SetActive (true);
	}

	public void home_levels()
	{
		AdsManager.Instance.ShowHeyzappadd();
		// Both bools are set so the Animator shows one screen only; Back sets them the other way
		// round.
		canvas_cam.SetBool ("level_screen",true);
		canvas_cam.SetBool ("home_screen",false);
	
	}

	public void home_RateUs(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.offroadjeep");
	}

	public void more(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void Back(){
		canvas_cam.SetBool ("home_screen",true);
		canvas_cam.SetBool ("level_screen",false);
	
	}
	
	public void btn_yes_quit () {
		AdsManager.Instance.ShowHeyzappadd();
		Application.Quit ();
	}


	public void sound_Toggle()
	{
		if (sound_enabled) {
			sound_btn.image.sprite = sound_off;
			// Starting from volume 1 this gives 0; in the else branch, 1 + 0 gives 1.
			AudioListener.volume = 1 - AudioListener.volume;
			PlayerPrefs.SetInt ("sounds_enabled", 0);
			PlayerPrefs.Save ();
			sound_enabled = false;
			PlayerPrefs.SetInt("HeliSound",0);
			print("sound enabled === "+PlayerPrefs.GetInt ("sounds_enabled"));
			PlayerPrefs.Save ();
		} 
		else {
			sound_btn.image.sprite = sound_on;
			AudioListener.volume = 1 + AudioListener.volume;
			PlayerPrefs.SetInt ("sounds_enabled", 1);
			PlayerPrefs.Save ();
			sound_enabled = true;

			print("sound enabled === "+PlayerPrefs.GetInt ("sounds_enabled"));

			PlayerPrefs.SetInt("HeliSound",1);
			PlayerPrefs.Save ();

		}
	}




	public void LoadLevel1()
	{
		Application.LoadLevel (1);
	}
	public void LoadLevel2()
	{
		Application.LoadLevel (2);
	}

	public void LoadLevel3()
	{
		Application.LoadLevel (3);
	}

	public void LoadLevel4()
	{
		Application.LoadLevel (4);
	}

	public void LoadLevel5()
	{
		Application.LoadLevel (5);
	}

	public void LoadLevel6()
	{
		Application.LoadLevel (6);
	}

	public void LoadLevel7()
	{
		Application.LoadLevel (7);
	}
	public void LoadLevel8()
	{
		Application.LoadLevel (8);
	}

	public void LoadLevel9()
	{
		Application.LoadLevel (9);
	}

	public void LoadLevel10()
	{
		Application.LoadLevel (10);
	}

	public void ResetAll()
	{
		PlayerPrefs.DeleteAll ();
		// Reloading makes Start read the now-empty preferences, so sound comes back off.
		Application.LoadLevel (Application.loadedLevel);
	}
}
