using UnityEngine;

public class OnLevelTriggerListener : MonoBehaviour
{
	bool m_onLevel;
	bool m_offLevel;
	bool m_isDead;

	public bool OnLevel
	{
		get { return m_onLevel; }
		set { m_onLevel = value; }
	}

	public bool OffLevel
	{
		get { return m_offLevel; }
		set { m_offLevel = value; }
	}

	public bool IsDead
	{
		get { return m_isDead; }
		set { m_isDead = value; }
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
