/*
 * On the level signal, fires one bullet from m_emitter along world +x at speed, removed after 10
 * seconds; on death, each ball is destroyed after 5 seconds.
 */
using UnityEngine;


[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv28Trigger : BaseTrigger
{
	//发射器
	public GameObject m_emitter;
	public GameObject m_bullet;
	public GameObject[] m_balls;
	public float speed = 50f;

	protected override void OnLevel()
	{
		GameObject go = Instantiate(m_bullet, m_emitter.transform.position, m_emitter.transform.rotation) as GameObject;
		go.GetComponent<Rigidbody>().velocity = new Vector3(speed, 0, 0);
		Destroy(go, 10f);
	}

	protected override void OnDead()
	{
		foreach (GameObject ball in m_balls)
		{
			Destroy(ball, 5);
		}
	}
}
