/*
 * Holds the objects in m_ballList for the inspector; its OnLevel and OffLevel overrides do
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv16Trigger : BaseTrigger
{
	//弹起的板
	public List<GameObject> m_ballList;

	protected override void OnLevel()
	{
	}

	protected override void OffLevel()
	{
	}
}
