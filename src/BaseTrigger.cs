/*
 * Base for level triggers. Each frame it polls the required OnLevelTriggerListener and calls
 * OnLevel, OffLevel and OnDead at most once each, on the first frame the matching flag is true, in
 * that order. It then calls OnUpdate, and FixedUpdate forwards to OnFixedUpdate.
 */
using UnityEngine;

[RequireComponent(typeof(OnLevelTriggerListener))]
public class BaseTrigger : MonoBehaviour
{
	protected bool m_onLevel;
	protected bool m_offLevel;
	protected bool m_isDead;
	
	OnLevelTriggerListener triggerListener;

	void Start()
	{
		triggerListener = GetComponent<OnLevelTriggerListener>();
		m_onLevel = false;
		m_offLevel = false;
		OnStart();
	}

	void Update()
	{
		if (!m_onLevel && triggerListener.OnLevel)
		{
			m_onLevel = true;
			OnLevel();
		}
		
		if (!m_offLevel && triggerListener.OffLevel)
		{
			m_offLevel = true;
			OffLevel();
		}

		// A subclass that sets m_isDead itself keeps OnDead from ever being called.
		if (!m_isDead && triggerListener.IsDead)
		{
			m_isDead = true;
			OnDead();
		}

		OnUpdate();
	}

	protected void FixedUpdate()
	{
		OnFixedUpdate();
	}

	protected virtual void OnStart()
	{
	}

	protected virtual void OnUpdate()
	{
	}

	protected virtual void OnFixedUpdate()
	{
	}


	protected virtual void OnLevel()
	{
	}

	protected virtual void OffLevel()
	{
	}

	protected virtual void OnDead()
	{
	}

}
