/*
 * Fires a copy of m_bullet from this object's position and facing, pushing it along local forward
 * and destroying it after 5 s.
 */
using UnityEngine;

public class Emitter : MonoBehaviour {
	
	public GameObject m_bullet;
	public float interval = 0.8f;

	private float m_interval;
	private Transform m_transform;

	// Use this for initialization
	void Start () 
	{
		m_interval = interval;
		m_transform = this.transform;
	}

	void FixedUpdate()
	{
		// The countdown must drop below zero, so the first shot comes about interval seconds after
		// Start.
		if(m_interval < 0)
		{
			GameObject go = Instantiate(m_bullet, m_transform.position, m_transform.rotation) as GameObject;
			Vector3 directionToTarget = m_transform.TransformDirection (Vector3.forward);
			go.GetComponent<Rigidbody> ().AddForce(500 * directionToTarget); //500
			GameObject.Destroy (go, 5f);
			
			m_interval = interval;
		}
		else
		{
			m_interval -= Time.deltaTime;
		}

	}
}
