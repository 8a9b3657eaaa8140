/*
 * Scene singleton that holds per-theme material lists for each surface kind, such as ice, walls,
 * ground and tile sides. Other scripts read the lists by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class Theme : MonoBehaviour {
	public static Theme Instance = null;

    void Awake () {
		if (Instance != null) {
			Debug.LogError ("More than one Theme found in the scene");
			return;
		}
		Instance = this;
	}

	public List<Material> Ice;
	public List<Material> Dirty;
	public List<Material> Ball;
	public List<Material> Wall;
	public List<Material> Ground;
	public List<Material> Switch;
	public List<Material> TileSide1;
	public List<Material> TileSide2;
}
