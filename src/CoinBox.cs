/*
 * Empty component; its Start and Update have no effect.
 */
using UnityEngine;

public class CoinBox : MonoBehaviour {

    void Start () {
		
	}

	void Update () {

	}
}
