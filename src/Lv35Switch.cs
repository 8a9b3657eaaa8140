/*
 * On the first Player-tagged entry, slides the door 2.5 units toward -x and tips the control
 * lever. It then starts firing bullets from m_emitter along +x at BulletSpeed every
 * EmitterInterval seconds, each destroyed after 10 s.
 */
using UnityEngine;

public class Lv35Switch : MonoBehaviour {

	public GameObject m_door;
	public GameObject m_emitter;
	public GameObject m_bullet;
	public GameObject m_control;
	public float m_doorSpeed = 1.15f;
	public float BulletSpeed = 5f;
	public float EmitterInterval = 3f;

	private bool m_isTrigger;

	private float m_interval;
	private Transform m_transform;
	
	void Start()
	{
		// Starting at -1 means the first bullet fires on the first physics step after the trigger.
		m_interval = -1f;
		m_transform = m_emitter.transform;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (m_isTrigger)
		{
			return ;
		}
		
		GameObject go = other.gameObject;
		if (go.tag != "Player")
		{
			return ;
		}
		
		this.m_isTrigger = true;

		iTween.MoveAdd(m_door, iTween.Hash("x", -2.5f, "time", m_doorSpeed));

		iTween.RotateTo(m_control, iTween.Hash("x", -30, "time", 0.35f));
	}

	void FixedUpdate()
	{
		if (!m_isTrigger)
		{
			return ;
		}

		if(m_interval < 0)
		{
			GameObject go = Instantiate(m_bullet, m_transform.position, m_transform.rotation) as GameObject;
			go.GetComponent<Rigidbody> ().velocity = new Vector3(BulletSpeed, 0, 0);
			GameObject.Destroy (go, 10f);
			
			m_interval = EmitterInterval;
		}
		else
		{
			m_interval -= Time.deltaTime;
		}
	}
}
