/*
 * On the first Player-tagged entry, moves the children of ten parent transforms along z in
 * opposing pairs and tips the control lever. Each _1 group moves toward -z and its _2 partner
 * toward +z. The distance shrinks by one unit per pair, from 4.5 for pair 1 down to 0.5 for pair
 * 5.
 */
using UnityEngine;

public class Lv1Switch : MonoBehaviour {

	/// <summary>
	/// Each field is a parent whose direct children are moved. Iterating a Transform yields its
	/// children, so the parent itself stays in place.
	/// </summary>
	public Transform m_moveGoList1_1;
	public Transform m_moveGoList1_2;
	public Transform m_moveGoList2_1;
	public Transform m_moveGoList2_2;
	public Transform m_moveGoList3_1;
	public Transform m_moveGoList3_2;
	public Transform m_moveGoList4_1;
	public Transform m_moveGoList4_2;
	public Transform m_moveGoList5_1;
	public Transform m_moveGoList5_2;
	public GameObject m_control;

	public float speed = 3.5f;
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

		foreach (Transform trans in m_moveGoList1_1)
		{
			// iTween "speed" sets a rate rather than a duration. At 3.5, the 4.5-unit moves take
			// about 1.29 s while the 0.5-unit moves take about 0.14 s, so the inner pairs finish
			// first.
			iTween.MoveAdd (trans.gameObject, iTween.Hash("z", -4.5f, "speed", speed));
		}

		foreach (Transform trans in m_moveGoList1_2)
		{
			iTween.MoveAdd (trans.gameObject, iTween.Hash("z", 4.5f, "speed", speed));
		}

		foreach (Transform trans in m_moveGoList2_1)
		{
			iTween.MoveAdd (trans.gameObject, iTween.Hash("z", -3.5f, "speed", speed));
		}
		
		foreach (Transform trans in m_moveGoList2_2)
		{
			iTween.MoveAdd (trans.gameObject, iTween.Hash("z", 3.5f, "speed", speed));
		}

		foreach (Transform trans in m_moveGoList3_1)
		{
			iTween.MoveAdd (trans.gameObject, iTween.Hash("z", -2.5f, "speed", speed));
		}
		
		foreach (Transform trans in m_moveGoList3_2)
		{
			iTween.MoveAdd (trans.gameObject, iTween.Hash("z", 2.5f, "speed", speed));
		}

		foreach (Transform trans in m_moveGoList4_1)
		{
			iTween.MoveAdd (trans.gameObject, iTween.Hash("z", -1.5f, "speed", speed));
		}
		
		foreach (Transform trans in m_moveGoList4_2)
		{
			iTween.MoveAdd (trans.gameObject, iTween.Hash("z", 1.5f, "speed", speed));
		}

		foreach (Transform trans in m_moveGoList5_1)
		{
			iTween.MoveAdd (trans.gameObject, iTween.Hash("z", -0.5f, "speed", speed));
		}
		
		foreach (Transform trans in m_moveGoList5_2)
		{
			iTween.MoveAdd (trans.gameObject, iTween.Hash("z", 0.5f, "speed", speed));
		}

		// The lever turns to x -30 over 0.35 s, independent of the block moves.
		iTween.RotateTo(m_control, iTween.Hash("x", -30, "time", 0.35f));
	}
}
