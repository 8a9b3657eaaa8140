/*
 * Holds two wind objects fully frozen until the first Player-tagged entry. After that it frees
 * their rotation, tips the control lever and spins them in opposite directions about y on every
 * physics step.
 */
using UnityEngine;

public class Lv33Switch : MonoBehaviour {

	public GameObject m_wind1;
	public GameObject m_wind2;
	public GameObject m_control;

	public float speed = 4f;
	private bool m_isTrigger;

	private Rigidbody m_wind1Rigidbody;
	private Rigidbody m_wind2Rigidbody;

	void Start()
	{
		// Both wind objects need a Rigidbody, and FreezeAll keeps them completely still until the
		// trigger.
		this.m_wind1Rigidbody = m_wind1.GetComponent <Rigidbody>();
		this.m_wind1Rigidbody.constraints = 
			RigidbodyConstraints.FreezeAll;

		this.m_wind2Rigidbody = m_wind2.GetComponent <Rigidbody>();
		this.m_wind2Rigidbody.constraints = 
			RigidbodyConstraints.FreezeAll;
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

		// Only position stays frozen, which lets the angular velocity set in FixedUpdate turn
		// them.
		m_wind1Rigidbody.constraints = 
			RigidbodyConstraints.FreezePositionX |
				RigidbodyConstraints.FreezePositionZ |
				RigidbodyConstraints.FreezePositionY
					;

		m_wind2Rigidbody.constraints = 
			RigidbodyConstraints.FreezePositionX |
				RigidbodyConstraints.FreezePositionZ |
				RigidbodyConstraints.FreezePositionY
					;

		iTween.RotateTo(m_control, iTween.Hash("x", -30, "time", 0.35f));
	}

	void FixedUpdate()
	{
		if (!m_isTrigger)
		{
			return ;
		}

		// Reset on every step so the spin holds at speed radians per second. At 4 this is about
		// 0.64 turns per second.
		m_wind1Rigidbody.angularVelocity = Vector3.up * speed;

		m_wind2Rigidbody.angularVelocity = Vector3.up * speed * -1;
	}
}
