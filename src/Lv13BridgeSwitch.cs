/*
 * One-shot switch: the first Player-tagged entry rotates the bridge to z 0 over 1.15 s and tips
 * the control lever to x -30.
 */
using UnityEngine;

public class Lv13BridgeSwitch : MonoBehaviour {

	public GameObject m_bridge;
	public GameObject m_control;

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

		iTween.RotateTo(m_bridge, iTween.Hash("z", 0, "time", 1.15f));
		iTween.RotateTo(m_control, iTween.Hash("x", -30, "time", 0.35f));
	}
}
