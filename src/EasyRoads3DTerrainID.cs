/*
 * Attaches a single public string field, terrainid, to a GameObject.
 */
using UnityEngine;

public class EasyRoads3DTerrainID : MonoBehaviour {

	public string terrainid;
}
