/*
 * On the level signal, pushes m_switch 3.75 units along z over 1.15 seconds; on death, each ball
 * is destroyed after 5 seconds.
 */
using UnityEngine;

[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv20Trigger : BaseTrigger
{
	public GameObject[] m_balls;

	public Transform m_switch;
	//得到信号向下

	protected override void OnLevel()
	{
		
		iTween.MoveAdd(m_switch.gameObject, iTween.Hash(
			"z",
			3.75f,
			"time",
			1.15f));
	}
	protected override void OnDead()
	{
		foreach (GameObject ball in m_balls)
		{
			Destroy(ball, 5);
		}
	}
}
