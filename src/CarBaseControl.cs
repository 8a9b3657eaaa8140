/*
 * Drives a physics car that either spins in place or thrusts forward, never both at once. Start
 * leaves it spinning at rotaSpeed with no thrust. DoBeginMove and DoEndMove swap between thrust
 * and spin, and FixedUpdate applies the chosen mode each step. Subclasses hook in through the
 * virtual Pre, On and OnOn methods. KillSelf runs a scripted fall and then calls OnDeadCallback.
 */
using UnityEngine;

public class CarBaseControl : MonoBehaviour {

	public float moveForce = 60;
    public float rotaSpeed = 4;
    public enum CarType {
		Player,
		AI
	}
    public CarType carType;

    protected Rigidbody m_rigidbody;
	protected float m_moveForce;
    protected float m_rotaSpeed;
    protected float m_freezeMoveTime;
    /// <summary>
    /// Update counts this down every frame. The setter clamps it at zero, so a value above zero
    /// means thrust is paused for that many seconds.
    /// </summary>
    public float FreezeMoveTime {
		get {
			return m_freezeMoveTime;
		}
		set {
			m_freezeMoveTime = value;
			if (m_freezeMoveTime < 0f) {
				m_freezeMoveTime = 0f;
			}
		}
	}

    protected bool m_closeRota;

    public GameObject m_arrow;
    protected bool m_isDead;

	void Start () {
	    m_rigidbody = GetComponent<Rigidbody>();
		m_moveForce = 0f;
        m_rotaSpeed = rotaSpeed;

        m_isDead = false;

        OnStart();
    }
	
	void Update ()
	{
		// The clamp in the FreezeMoveTime setter stops repeated subtraction from pushing the value
		// below zero.
		FreezeMoveTime -= Time.deltaTime;

		OnUpdate();
    }

	public void DoBeginMove()
	{
		// A subclass can veto the switch. When it does, thrust, spin and the arrow all stay as
		// they were.
		if(!PreDoBeginMove())
		{
			return;
		}
		m_moveForce = moveForce;
        m_rotaSpeed = 0;

		if(m_arrow != null)
		{
			m_arrow.SetActive(false);
		}

		OnDoBeginMove();
	}

	public void DoEndMove()
	{
		if(!PreDoEndMove())
		{
			return;
		}
		m_moveForce = 0;
        m_rotaSpeed = rotaSpeed;

		if(m_arrow != null)
		{
			m_arrow.SetActive(true);
		}

		OnDoEndMove();
	}

	private void FixedUpdate()
	{
		// Thrust is paused while FreezeMoveTime is positive, but the spin and the upward clamp
		// below still run.
		if(m_moveForce!= 0 && FreezeMoveTime <= 0f)
		{
			// 120 is a squared speed, so force stops being added above about 10.95 units per
			// second.
			if(m_rigidbody.velocity.sqrMagnitude < 120)
			{
				Vector3 temp = transform.TransformDirection(Vector3.forward);
                m_rigidbody.AddForce( m_moveForce * temp);
			}
		}

	    if (!m_closeRota)
	    {
	        // This overwrites the angular velocity every step, so the yaw rate never drifts from
	        // m_rotaSpeed and collisions cannot add spin.
	        m_rigidbody.angularVelocity = Vector3.up * m_rotaSpeed;
	    }
	    else
	    {
	        m_rigidbody.angularVelocity = Vector3.up * 0;
	    }
			

		Vector3 velocity = m_rigidbody.velocity;
		// Upward velocity is cut to zero while downward velocity is kept, so the car can fall but
		// never bounce or climb.
		if (velocity.y > 0)
		{
			velocity.y = 0f;
		}
		m_rigidbody.velocity = velocity;
	}

	protected virtual void OnUpdate(){}
	public virtual void OnStatusBattle(){}
	public virtual void OnStatusIdle(){}

    private void OnTriggerEnter(Collider other)
	{
		GameObject otherGameObject = other.gameObject;
        // Touching another Player or Enemy pauses that other car's thrust for 0.2 seconds.
        if(otherGameObject.tag.CompareTo("Player")==0||otherGameObject.tag.CompareTo("Enemy")==0)
        {
            if(otherGameObject.tag == "Player")
            {
                Player player=otherGameObject.GetComponent<Player>();
                if(player)
                {
                    player.FreezeMoveTime = 0.2f;
                }
            }
            if (otherGameObject.tag == "Enemy")
            {
                Enermy enermy=otherGameObject.GetComponent<Enermy>();
                if(enermy)
                {
                    enermy.FreezeMoveTime = 0.2f;
                }
            }
        }
		OnOnTriggerEnter(other);
	}

    public void OpenRota()
    {
        m_closeRota = false;
    }

    public void CloseRota()
    {
        m_closeRota = true;
    }

    private void DeadAnim()
    {
        Rigidbody curRigidbody = gameObject.GetComponent<Rigidbody>();
        curRigidbody.useGravity = false;
        curRigidbody.isKinematic = true;
        // The three tweens rise 0.85 in 0.6 s and turn to 90 degrees yaw in 0.35 s. After a 0.485
        // s delay the car drops 20.5 over 4 s.
        iTween.MoveAdd(gameObject,iTween.Hash("y",0.85f,"time",0.6f));
        iTween.RotateTo(gameObject, iTween.Hash("y", 90, "time", 0.35f));
        iTween.MoveAdd(gameObject, iTween.Hash("delay",0.485f,"y", -20.5f, "time", 4f));
        OnDeadAnim();
    }

    public void KillSelf()
    {
        // Death is ignored while the current player car is at or above CurRolePosY, whichever car
        // this script is on.
        if (RoleManager.Instance.CurP1Transform.position.y >= RoleManager.Instance.CurRolePosY)
        {
            return;
        }
        // This guard makes repeated calls, such as one per physics step, start the animation and
        // callback only once.
        if (m_isDead)
        {
            return;
        }
        m_isDead = true;
        CloseRota();
        DeadAnim();
        // The 2.25 s delay plays out part of the 4 s drop before the subclass callback runs.
        Invoke("OnDeadCallback", 2.25f);
    }

    protected virtual void OnDeadAnim() { }
    protected virtual void OnDeadCallback() { }

    protected virtual void OnStart() { }
    protected virtual void OnOnTriggerEnter(Collider other) { }

	protected virtual bool PreDoBeginMove() { return true; }
	protected virtual bool PreDoEndMove() { return true;}

	protected virtual void OnDoBeginMove() { }
	protected virtual void OnDoEndMove() { }
}
