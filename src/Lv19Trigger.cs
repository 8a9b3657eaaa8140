/*
 * On the level signal, shrinks the door's y scale to 0.51. It swings the direct children of
 * m_rightWalls to x rotation 0 and those of m_leftWalls to 180, all over 1.15 seconds. Entering
 * objects are logged.
 */
using UnityEngine;


[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv19Trigger : BaseTrigger
{
	public Transform m_leftWalls;
	public Transform m_rightWalls;
	public Transform m_door;

	protected override void OnLevel()
	{
		Debug.Log("ppppppp");
		iTween.ScaleTo(m_door.gameObject, iTween.Hash("y", 0.51f, "time", 1.15f));
		foreach (Transform tran in m_rightWalls)
		{
			// Each start is delayed by the child's name read as an integer, so "3" waits 0.345 s;
			// a non-numeric name makes int.Parse throw.
			iTween.RotateTo(tran.gameObject, iTween.Hash("delay", (int.Parse(tran.gameObject.name) * 0.115), "x", 0f, "time", 1.15f));
		}
		foreach (Transform tran in m_leftWalls)
		{
			iTween.RotateTo(tran.gameObject, iTween.Hash("delay", (int.Parse(tran.gameObject.name) * 0.115), "x", 180f, "time", 1.15f));
		}
	}

	protected override void OffLevel()
	{
	}

	void OnTriggerEnter(Collider other)
	{
		GameObject go = other.gameObject;
		Debug.Log(go.tag + "--" + go.name);
	}
}
