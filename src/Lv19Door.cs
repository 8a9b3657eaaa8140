/*
 * Slides this object down 2.5 units over speed seconds on the first Player-tagged entry and
 * ignores later entries.
 */
using UnityEngine;

public class Lv19Door : MonoBehaviour {

	private Transform m_transform;
	
	public float speed = 1.15f;
	private bool m_isTrigger;

	void OnTriggerEnter(Collider other)
	{
		if (m_isTrigger)
		{
			return ;
		}
		
		GameObject go = other.gameObject;
		if (go.tag != "Player")
		{
			return ;
		}

		this.m_isTrigger = true;

		iTween.MoveAdd (this.gameObject, iTween.Hash("y", -2.5f, "time", speed));
	}
}
