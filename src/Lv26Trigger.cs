/*
 * After the level signal, fires bursts. Each shot spawns one bullet per emitter moving along world
 * +z at Speed, with shots SigleInterval apart. After Number shots the counter resets and Interval
 * seconds pass before the next burst. Firing stops once dead, and each ball is then destroyed
 * after 5 seconds.
 */
using System.Collections.Generic;
using UnityEngine;



[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv26Trigger : BaseTrigger
{
	public float Interval = 5f;
	public float SigleInterval = 0.2f;
	public int Number = 6;
	public float Speed = 5;
	//发射器
	public List<Transform> m_emitterList;
	public GameObject m_bullet;
	public GameObject[] m_balls;
	float m_interval;
	float m_sigleInterval;
	int m_hasEmitterNum;

	protected override void OnStart()
	{
		m_interval = -1f;
		m_sigleInterval = -1f;
	}

	protected override void OnLevel()
	{
	}
	protected override void OnFixedUpdate()
	{

		if (m_isDead)
		{
			return;
		}
		if (!m_onLevel)
		{
			return;
		}

		// With the defaults this gives 6 shots 0.2 s apart, then a 5 s pause.
		if (m_interval < 0)
		{
			if (m_sigleInterval < 0)
			{
				m_hasEmitterNum++;
				foreach (Transform tran in m_emitterList)
				{
					GameObject go = Instantiate(m_bullet, tran.position, tran.rotation) as GameObject;
					go.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, Speed);
					Destroy(go, 10f);
				}
				m_sigleInterval = SigleInterval;
				// The burst ends on the shot that brings the count to Number, and that shot still
				// fires.
				if (m_hasEmitterNum >= Number)
				{
					m_interval = Interval;
					m_hasEmitterNum = 0;
				}
			}
			else
			{
				m_sigleInterval -= Time.deltaTime;
			}
		}
		else
		{
			m_interval -= Time.deltaTime;
		}
	}

	protected override void OnDead()
	{
		foreach (GameObject ball in m_balls)
		{
			Destroy(ball, 5);
		}
	}
}
