/*
 * On the level signal, moves each left-wall object +3 on z and each right-wall object -3 on z,
 * relative to their positions, over m_time seconds.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv9Trigger : BaseTrigger
{
	public List<GameObject> m_leftWall;
	public List<GameObject> m_rightWall;
	public float m_time = 1.5f;

	protected override void OnLevel()
	{
		foreach(GameObject go in m_leftWall)
		{
			iTween.MoveAdd(
				go,
				iTween.Hash(
				"z",
				3f,
				"time",
				m_time));
		}
		foreach (GameObject go in m_rightWall)
		{
			iTween.MoveAdd(
				go,
				iTween.Hash(
				"z",
				-3f,
				"time",
				m_time));
		}
	}

	protected override void OffLevel()
	{
		
	}
}
