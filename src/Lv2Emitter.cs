/*
 * Fires a bullet from m_emitter's position and rotation every interval seconds. Each bullet gets a
 * fixed world velocity of speed along +z and is destroyed after 5 s.
 */
using UnityEngine;

public class Lv2Emitter : MonoBehaviour {

	public GameObject m_emitter;
	public GameObject m_bullet;
	public float interval = 3f;
	
	private float m_interval;
	private Transform m_transform;

	public float speed = 5f;
	
	// Use this for initialization
	void Start () 
	{
		// Starting at -1 makes the first shot fire on the first physics step.
		m_interval = -1f;
		m_transform = m_emitter.transform;
	}
	
	void FixedUpdate()
	{
		if(m_interval < 0)
		{
			GameObject go = Instantiate(m_bullet, m_transform.position, m_transform.rotation) as GameObject;
			go.GetComponent<Rigidbody> ().velocity = new Vector3(0, 0, speed);
			GameObject.Destroy (go, 5f);
			
			m_interval = interval;
		}
		else
		{
			m_interval -= Time.deltaTime;
		}
	}
}
