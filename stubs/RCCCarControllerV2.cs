// Stand-in for the truck's car controller from a third-party vehicle-physics asset. It drives nothing:
// the host moves the truck; the scripts only set maxspeed and enabled.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public float maxspeed;
}
