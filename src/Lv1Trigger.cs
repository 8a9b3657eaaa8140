/*
 * On the level signal, slides every tile in m_tileList to the z held in m_moveZ over m_moveTime
 * seconds.
 */
using System.Collections.Generic;
using UnityEngine;

//迁移方块

[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv1Trigger : BaseTrigger
{
	public List<GameObject> m_tileList;
	public float m_moveZ; //搬运的目标Z
	public float m_moveTime = 1f;

	protected override void OnLevel()
	{
		foreach (GameObject go in m_tileList)
		{
			Vector3 pos = go.transform.position;
			// Only z is replaced, so each tile keeps its own x and y, and MoveTo goes to this
			// absolute position.
			pos.z = m_moveZ;
			iTween.MoveTo(
				go,
				iTween.Hash(
				"position",
				pos,
				"time",
				m_moveTime));
		}
		
	}

}
