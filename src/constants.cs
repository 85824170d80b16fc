/*
 * Holds one static flag that any script can read or set without an instance.
 */
using UnityEngine;

public class constants : MonoBehaviour {

	public static bool ads_bool;

}
