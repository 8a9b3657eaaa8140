/*
 * Scene singleton holding the stage parent object, the simple level prefabs and the 1-based theme
 * id.
 */
using UnityEngine;

public class ConfigManager : MonoBehaviour {
	public static ConfigManager Instance = null;

	public GameObject GameStage;

	public GameObject[] SimpleLevelList;

	public int ThemeId;

	void Awake () {
	    // A duplicate only logs an error, and Instance keeps pointing at the first one registered.
	    if (Instance != null) {
			Debug.LogError ("More than one ConfigManager found in the scene");
			return;
	    }
	    Instance = this;
	}

	void Start () {
	}


}
