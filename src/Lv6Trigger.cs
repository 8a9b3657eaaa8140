/*
 * Spawns two copies of m_movinBridge in OnStart and conveys them toward negative z every physics
 * step, without the level signal. They sit 3 along x and 10 and 20 along z from this trigger,
 * parented to it. Once dead, each copy is destroyed after 3 seconds and motion stops being
 * written.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv6Trigger : BaseTrigger
{
	//移动板
	public GameObject m_movinBridge;
	List<GameObject> m_goList;
	GameObject m_go1;
	GameObject m_go2;
	public float m_moveSpeed = 2f;
	bool m_hasDealWithDead;

	protected override void OnStart()
	{
		m_goList = new List<GameObject>();
		for (int i = 0; i < 2; i++)
		{
			GameObject go = Instantiate(
					m_movinBridge,
					new Vector3(gameObject.transform.position.x + 3, gameObject.transform.position.y, gameObject.transform.position.z + (i + 1) * 10),
					Quaternion.identity) as GameObject;
			go.transform.SetParent(gameObject.transform);
			m_goList.Add(go);
		}
	}

	protected override void OnFixedUpdate()
	{
		if (m_hasDealWithDead)
		{
			return;
		}
		if (m_isDead)
		{
			m_hasDealWithDead = true;
			foreach (GameObject go in m_goList)
			{
				Destroy(go, 3);
			}
			return;
		}
		foreach (GameObject go in m_goList)
		{
			// The prefab must carry a Rigidbody, since its velocity is set here.
			go.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -m_moveSpeed);
			// The cutoff is world z -8 while the respawn is 19 ahead of this trigger: with the
			// trigger at z 0, a bridge passing -8 reappears at 19.
			if (go.transform.position.z < -8)
			{
				go.transform.position = new Vector3(gameObject.transform.position.x + 3, gameObject.transform.position.y, gameObject.transform.position.z + 19);
			}
		}
	}
}
