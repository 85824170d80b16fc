/*
 * Once any collider enters this object's trigger, the truck moves each frame toward aim; within 5
 * units, the car controller is disabled and, after 0.1 seconds, the five original cameras and view
 * are hidden while the destination camera and army2 are shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Destination : MonoBehaviour {
    public RCCCarControllerV2 c;
    public GameObject truck;
    public GameObject aim;
    public bool reached;
    public float dist;
    float speed = 4f;
    GameObject Playeru;
    public GameObject camera_Orignal;
    public GameObject camera_Orignal2;
    public GameObject camera_Orignal3;
    public GameObject camera_Orignal4;
    public GameObject camera_Orignal5;
    public GameObject camera_destination;
    public RCCCarControllerV2 rcc_obj;
    public GameObject army2;
    public GameObject view;
    public bool firsttime = true;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (reached==true)
        {
            truck.transform.position = Vector3.MoveTowards(truck.transform.position, aim.transform.position, speed * Time.deltaTime);
            dist = Vector3.Distance(truck.transform.position, aim.transform.position);
            // Done can start on several frames here, since reached stays true until its 0.1-second
            // wait ends.
            if (dist < 5) {
                StartCoroutine(Done());
                
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {

        // Any collider sets this; the entering object is not checked.
        reached = true;

    }
    IEnumerator Done() {
        rcc_obj.enabled = false;
        yield return new WaitForSeconds(0.1f);
        // Clearing reached stops Update from moving the truck or starting Done again.
        reached = false;
        camera_Orignal.SetActive(false);
        camera_Orignal2.SetActive(false);
        camera_Orignal3.SetActive(false);
        camera_Orignal4.SetActive(false);
        camera_Orignal5.SetActive(false);
        view.SetActive(false);
        camera_destination.SetActive(true);
        army2.SetActive(true);
    }
}
