/*
 * On death, each ball in m_balls is destroyed after five seconds.
 */
using UnityEngine;

[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv34Trigger : BaseTrigger
{
	public GameObject[] m_balls;

	protected override void OnDead()
	{
		foreach (GameObject ball in m_balls)
		{
			Destroy(ball, 5);
		}
	}

}
