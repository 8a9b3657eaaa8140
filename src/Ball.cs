using UnityEngine;

/// <summary>
/// Has no behaviour; its trigger handler is empty.
/// </summary>
public class Ball : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
	}
}
