/*
 * Holds an m_bridge reference; both level hooks are empty, so no signal changes anything.
 */
using UnityEngine;

[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv13Trigger : BaseTrigger
{
	//板子
	public GameObject m_bridge;

	protected override void OnLevel()
	{

	}

	protected override void OffLevel()
	{
	}
}
