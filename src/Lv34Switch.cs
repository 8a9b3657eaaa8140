/*
 * The first Player-tagged entry rotates the bridge to z 0 and slides the switch 3.75 units along
 * z, both over 1.15 s, then tips the control lever.
 */
using UnityEngine;

public class Lv34Switch : MonoBehaviour {

	public GameObject m_bridge;
	public GameObject m_switch;
	public GameObject m_control;
	
	private bool m_isTrigger;

	void Start()
	{
	}
	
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

		iTween.RotateTo(m_bridge, iTween.Hash("z", 0, "time", 1.15f));
		iTween.MoveAdd(m_switch, iTween.Hash("z", 3.75f,"time", 1.15f));
		iTween.RotateTo(m_control, iTween.Hash("x", -30, "time", 0.35f));
	}
}
