/*
 * Scene singleton that holds the same set of surface material groups as Theme, but stored as
 * arrays.
 */
using UnityEngine;

public class Theme2 : MonoBehaviour {
	public static Theme2 Instance = null;

    void Awake () {
		if (Instance != null) {
			Debug.LogError ("More than one Theme1 found in the scene");
			return;
		}
		Instance = this;
	}

	public Material[] Ice;
	public Material[] Dirty;
	public Material[] Ball;
	public Material[] Wall;
	public Material[] Ground;
	public Material[] Switch;
	public Material[] TileSide1;
	public Material[] TileSide2;
}
