/*
 * Caches each windmill's Rigidbody in OnStart. Each physics step sets its angular velocity to
 * speed radians per second about world up. Once dead, it stops setting it.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv7Trigger : BaseTrigger
{
	//风车
	public List<GameObject> m_windList;
	List<Rigidbody> m_windRigidbodyList;
	public float speed = 4f;

	protected override void OnStart()
	{
		m_windRigidbodyList = new List<Rigidbody>();
		foreach (GameObject go in m_windList)
		{
			m_windRigidbodyList.Add(go.GetComponent<Rigidbody>());
		}
	}

	protected override void OnFixedUpdate()
	{
		if (m_isDead)
		{
			return;
		}
		foreach (Rigidbody item in m_windRigidbodyList)
		{
			item.angularVelocity = Vector3.up * speed;
		}
	}
}
