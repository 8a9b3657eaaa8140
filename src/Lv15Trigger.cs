/*
 * On the level signal, slides m_switch 3.75 units along z, relative to its position, over 1.15
 * seconds; on death, each ball is destroyed after 5 seconds.
 */
using UnityEngine;

[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv15Trigger : BaseTrigger
{
	public GameObject m_switch;
	public GameObject[] m_balls;

	//得到信号向下

	protected override void OnLevel()
	{

		iTween.MoveAdd(m_switch, iTween.Hash(
			"z",
			3.75f,
			"time",
			1.15f));
	}
	protected override void OffLevel()
	{
	}
	protected override void OnDead()
	{
		foreach (GameObject ball in m_balls)
		{
			Destroy(ball, 5);
		}
	}
}
