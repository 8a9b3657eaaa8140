using UnityEngine;

public class Cave : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any collider entering, not only the player, removes the cave two seconds later.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		GameObject.Destroy(this.gameObject, 2f);
	}
}
