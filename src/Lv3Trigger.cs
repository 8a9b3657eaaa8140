/*
 * On the level signal, gives every direct child of m_cave a random fall time. Each frame after
 * that, a child whose time has passed gets a Rigidbody so physics drops it. When all have fallen,
 * the cave is destroyed 4 seconds later and m_isDead is set, which stops updates and keeps
 * BaseTrigger from calling OnDead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv3Trigger : BaseTrigger
{
	public Transform m_cave;
	List<Hashtable> m_waitDestroyBlockList;
	float m_fallTime;
	int m_hasDestroyBlockNum;

	protected override void OnUpdate()
	{
		if (m_isDead)
		{
			return;
		}

		if (m_waitDestroyBlockList == null)
		{
			return;
		}
		// With no children the list stays empty, so nothing falls and the cave is never destroyed
		// here.
		if (m_waitDestroyBlockList.Count > 0)
		{
			m_fallTime += Time.deltaTime;

			foreach (Hashtable table in m_waitDestroyBlockList)
			{
				// Blocks already dropped are skipped so each is counted once.
				if ((bool)table["isDead"])
				{
					continue;
				}
				float time = (float)table["time"];
				GameObject go = table["go"] as GameObject;
				if (m_fallTime >= time)
				{
					go.AddComponent<Rigidbody>();
					table["isDead"] = true;
					++m_hasDestroyBlockNum;
				}

			}

			if (m_waitDestroyBlockList.Count == m_hasDestroyBlockNum)
			{
				Destroy(m_cave.gameObject, 4f);
				m_isDead = true;
			}
		}
	}

	protected override void OnLevel()
	{
		m_waitDestroyBlockList = new List<Hashtable>();
		foreach (Transform tran in m_cave)
		{
			Hashtable table = new Hashtable();
			// Random.Range(1, 10) over ints yields 1 to 9, so times run from 0.1 to 0.9 s.
			table.Add("time", Random.Range(1, 10) * 0.1f);
			table.Add("go", tran.gameObject);
			table.Add("isDead", false);
			m_waitDestroyBlockList.Add(table);
		}
	}
}
