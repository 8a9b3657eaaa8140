/*
 * Moves m_tile back and forth along z by setting its Rigidbody velocity, once delayTime has
 * counted down. It starts toward negative z, turns back when local z reaches -7, and turns again
 * at 0. Once dead, it zeroes the velocity a single time and stops writing.
 */
using UnityEngine;


[RequireComponent(typeof(OnLevelTriggerListener))]
public class Lv32Trigger : BaseTrigger
{
	public GameObject m_tile;
	public float speed = 4f;
	public float delayTime = 0.0f;
	enum Direction
	{
		Left,
		Right,
	}
	Rigidbody m_rigid;
	Transform m_transform;
	bool m_hasDealWithDead;
	Direction m_curDirection;
	protected override void OnStart()
	{
		m_rigid = m_tile.GetComponent<Rigidbody>();
		m_transform = m_tile.transform;
		m_curDirection = Direction.Left;
	}

	protected override void OnFixedUpdate()
	{

		if (m_hasDealWithDead)
		{
			return;
		}
		if (m_isDead)
		{
			m_hasDealWithDead = true;
			m_rigid.velocity = new Vector3(0, 0, 0);
			return;
		}
		delayTime -= Time.deltaTime;
		if (delayTime < 0)
		{
			// Both bounds are checked every step; at z -7.1 the direction becomes Right and
			// velocity turns to +speed.
			if (m_transform.localPosition.z <= -7)
			{
				m_curDirection = Direction.Right;
			}
			if (m_transform.localPosition.z >= 0)
			{
				m_curDirection = Direction.Left;
			}
			if (m_curDirection == Direction.Left)
			{
				m_rigid.velocity = new Vector3(0, 0, -speed);
			}
			else
			{
				m_rigid.velocity = new Vector3(0, 0, speed);
			}
		}
	}
}
