/*
 * Scene singleton that holds the level prefab arrays and a tile side prefab, which other managers
 * read.
 */
using UnityEngine;

public class LevelArr : MonoBehaviour
{
    public static LevelArr Instance = null;

    void Awake () {
		if (Instance != null) {
			Debug.LogError ("More than one LevelList found in the scene");
			return;
		}
		Instance = this;
    }

    public GameObject[] LvList;
    public GameObject[] PkList;

	#region Side
	public GameObject TileSide;
	#endregion

}
