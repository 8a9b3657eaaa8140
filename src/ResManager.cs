using UnityEngine;
using System.Collections.Generic;

public class ResManager : MonoBehaviour {
	public static ResManager Instance = null;

    void Awake () {
        if (Instance != null) {
	      	Debug.LogError ("More than one ResManager found in the scene");
	      	return;
	    }
	    Instance = this;
	}

	void Start () {
		// ThemeId counts from 1, so ThemeId 1 activates ThemeList[0]. Every Awake has run before
		// this Start, so ConfigManager.Instance is set.
		ThemeList [ConfigManager.Instance.ThemeId - 1].SetActive(true);		
	}
	public List<GameObject> ThemeList;
}
