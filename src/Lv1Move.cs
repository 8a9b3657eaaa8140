/*
 * Any collider entering the trigger, with no tag check and no latch, shifts this object by m_moveZ
 * and sets play music and GameOn status.
 */
using UnityEngine;

public class Lv1Move : MonoBehaviour {

	public GameObject m_Block;
	public float m_moveZ;

	private Transform m_transform;
	public float m_moveTime = 1.15f;
	
	void OnTriggerEnter(Collider other)
	{
		iTween.MoveAdd (this.gameObject, iTween.Hash("z", m_moveZ, "time", m_moveTime));

		AudioManager.Instance.MusicType = MusicType.MusicPlay;
		GameManager.Instance.GameStatus = GameManager.GameStatusType.GameOn;
	}
}
