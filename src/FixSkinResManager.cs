/*
 * Scene singleton that holds two material references, set in the inspector, for other scripts to
 * read.
 */
using UnityEngine;
using UnityEngine.UI;

public class FixSkinResManager : MonoBehaviour {
	public static FixSkinResManager Instance = null;

    void Awake () {
        if (Instance != null) {
	      	Debug.LogError ("More than one FixSkinResManager found in the scene");
	      	return;
	    }
	    Instance = this;
	}

	public Material Door;
	public Material Guide;

	void Start () {

	}
}
