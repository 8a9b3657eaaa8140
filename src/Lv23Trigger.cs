/*
 * Fires m_bullet from m_emitter's pose along world +z at speed, without waiting for the level
 * signal. The first shot comes once delayTime has counted down, then one every interval seconds.
 * Firing stops once dead, and each bullet is destroyed after 10 seconds.
 */
using UnityEngine;

[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv23Trigger : BaseTrigger
{
	//发射器
	public GameObject m_emitter;
	public GameObject m_bullet;
	public float interval = 6f;
	public float delayTime = 1f;
	public float speed = 2f;
	float m_interval;
	Transform m_transform;
	protected override void OnStart()
	{
		// Starting below zero makes the first shot fire on the first step after the delay runs
		// out.
		m_interval = -1;
		m_transform = m_emitter.transform;
	}

	protected override void OnFixedUpdate()
	{
		if (m_isDead)
		{
			return;
		}
		delayTime -= Time.deltaTime;

		if (delayTime > 0)
		{
			return;
		}

		if (m_interval < 0)
		{
			GameObject go = Instantiate(m_bullet, m_transform.position, m_transform.rotation) as GameObject;
			go.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, speed);
			Destroy(go, 10f);
			m_interval = interval;
		}
		else
		{
			m_interval -= Time.deltaTime;
		}
	}
}
