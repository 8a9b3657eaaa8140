/*
 * Scene singleton that holds an inspector-set array of theme objects for other scripts to read.
 */
using UnityEngine;

public class SkinManager : MonoBehaviour
{
    public static SkinManager Instance = null;

    void Awake () {
		if (Instance != null) {
			Debug.LogError ("More than one SkinManager found in the scene");
			return;
		}
		Instance = this;
    }

    public GameObject[] ThemeList;

}
