using UnityEngine;

public class Bullet : MonoBehaviour {

	private Transform m_transform;
	private Vector3 m_velocity;

	public float speed = 15f;

	// Use this for initialization
	void Start () {
		m_transform = this.transform;
		// Points along the bullet's backward axis, scaled by speed.
		m_velocity = -m_transform.forward * speed;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate()
	{
	}
}
