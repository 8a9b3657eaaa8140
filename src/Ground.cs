using UnityEngine;

public class Ground : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Every player entry spawns a map, since there is no once-only flag here.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		Debug.Log ("begin");
		GameObject go = other.gameObject;
		if (go.tag != "Player")
		{
			return;
		}

		Debug.Log ("end");
		LevelManager.Instance.GenerateNewMap();
	}
}
