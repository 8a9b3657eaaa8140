/*
 * For returning users, the first Player-tagged entry slides this door down 2.5 units, starts play
 * music and GameOn status, records the player's y, hides the tutorial tips and plays the opening
 * sound.
 */
using UnityEngine;

public class Lv0Door : MonoBehaviour {

	public AudioSource m_openEffectAS;

	private Transform m_transform;

	public float speed = 1.15f;
	private bool m_isTrigger;

	void OnTriggerEnter(Collider other)
	{
		// New users are turned away here without latching m_isTrigger.
		if (LocalDatalManager.Instance.IsNewUser)
		{
			return ;
		}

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

		AudioManager.Instance.MusicType = MusicType.MusicPlay;
		GameManager.Instance.GameStatus = GameManager.GameStatusType.GameOn;
		RoleManager.Instance.CurRolePosY = RoleManager.Instance.CurP1Transform.position.y;

		UIManager.Instance.PanelGameOn.GetComponent<PanelGameOn> ().HideTutTips ();

		AudioManager.Instance.PlayEffect (m_openEffectAS);
	}
}
