/*
 * Holds a terrain identifier string as a component field, with no behavior.
 */
using UnityEngine;

public class EasyRoads3DTerrainID : MonoBehaviour
{
    public string terrainid;
}
