using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the coin prefab. Only the first instance is kept.
/// </summary>
public class ParticleResManager : MonoBehaviour {
	public static ParticleResManager Instance = null;

    void Awake () {
        if (Instance != null) {
	      	Debug.LogError ("More than one ParticleResManager found in the scene");
	      	return;
	    }
	    Instance = this;
	}

	public GameObject Coin;

	void Start () {

	}
}
