/*
 * Scene singleton that holds the button sprite arrays, set in the inspector, for UI scripts to
 * read.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIResManager : MonoBehaviour {
	/// <summary>
	/// Scene singleton whose Start turns on the theme object chosen in ConfigManager.
	/// </summary>
	public static UIResManager Instance = null;
    void Awake () {
        if (Instance != null) {
	      	Debug.LogError ("More than one UIResManager found in the scene");
	      	return;
	    }
	    Instance = this;
	}

	public Sprite[] BtnViewBox;
	public Sprite[] BtnPause;




	void Start () {

	}
}
