/*
 * Stops the car by zeroing its max speed and disabling its controller, then after two seconds
 * activates levelcomp and requests an ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArmyRunlast : MonoBehaviour {
    public GameObject AllArmy;
    public Transform target;
    public RCCCarControllerV2 cc;
    public GameObject levelcomp;
    // Use this for initialization
    float speed = 4f;
    void Start () {
        cc.maxspeed = 0;
        StartCoroutine(ShowLevelComplete());
    }

    // Update is called once per frame
    void Update () {
        // Moves at most speed × deltaTime per frame (4 units per second), never overshooting
        // target.
        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
    }

    IEnumerator ShowLevelComplete() {
        cc.enabled = false;
        yield return new WaitForSeconds(2);
        levelcomp.SetActive(true);
        AdsManager.Instance.ShowHeyzappadd();
    }
}
