using UnityEngine;

public class GoldCoin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 9 degrees about local z per frame, so spin rate follows frame rate: 540 degrees
		// per second at 60 fps.
		this.gameObject.transform.Rotate (0, 0, 9);
	}
}
