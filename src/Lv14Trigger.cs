/*
 * On the level signal, each object in m_bounceList is raised one unit on y, relative to where it
 * is, over 0.35 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv14Trigger : BaseTrigger
{
	//弹起的轮子
	public List<GameObject> m_bounceList;

	protected override void OnLevel()
	{
		foreach (GameObject go in m_bounceList)
		{
			Hashtable args = iTween.Hash(
				"y",
				1f,
				"time",
				0.35f);

			iTween.MoveAdd(go, args);
			
		}
	}

	protected override void OffLevel()
	{
	}
}
