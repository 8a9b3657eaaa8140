/*
 * Fires m_bullet from the emitter's pose along world +z at speed, roughly every interval seconds
 * from the first physics step, with no level signal needed. It stops once dead, and each bullet
 * lives 5 seconds.
 */
using UnityEngine;

[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv2Trigger : BaseTrigger
{
	//发射器
	public GameObject m_emitter;
	public GameObject m_bullet;
	public float interval = 0.8f;
	public float speed = 19f;
	float m_interval;
	Transform m_transform;
	protected override void OnStart()
	{
		m_interval = -1;
		m_transform = m_emitter.transform;
	}
	protected override void OnFixedUpdate()
	{
		if (m_isDead)
		{
			return;
		}
		if (m_interval < 0)
		{
			GameObject go = Instantiate(m_bullet, m_transform.position, m_transform.rotation) as GameObject;
			go.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, speed);
			Destroy(go, 5f);
			m_interval = interval;
		}
		else
		{
			m_interval -= Time.deltaTime;
		}
	}
}
