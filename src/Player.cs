/*
 * Player car that adds sound effects, lighting objects and game-over handling to the base car.
 * Input calls DoBeginMove and DoEndMove, and their hooks play the slide sound once per release.
 * Once dead, it cannot start moving. The death callback ends the game, stores the score and shows
 * the game-over panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : CarBaseControl
{

    //=============================
    public AudioSource m_fallEffectAS;
    public AudioSource m_crushWallEffectAS;
    public AudioSource m_crushBallEffectAS;
    public AudioSource m_flipEffectAS;
    public AudioSource m_flipOverEffectAS;
    public GameObject GroundSpotLight;
    public GameObject WallLight;
    //=============================
    #region prop
    public bool IsDead
    {
        get
        {
            return m_isDead;
        }
    }
    /// <summary>
    /// This is assigned in OnStart but not read anywhere in this class.
    /// </summary>
    private Transform m_transform;

    private bool m_isPlayingSlipEffect;
    #endregion

    #region function
	protected override void OnStart () { 
		if(m_arrow != null)
		{
			m_arrow.SetActive(false);
		}
        m_transform = transform;
        m_isPlayingSlipEffect = false;
    }

	/// <summary>
	/// This resets the car to face straight ahead for play and shows the direction arrow.
	/// </summary>
	public override void OnStatusBattle()
	{
		Rigidbody curRigidbody = GetComponent<Rigidbody>();
		curRigidbody.rotation = Quaternion.identity;
		if(m_arrow != null)
		{
			m_arrow.SetActive(true);
		}
	}

	/// <summary>
	/// This turns the car to 215 degrees yaw, the same heading RoleManager gives returning users at
	/// spawn, and hides the arrow.
	/// </summary>
	public override void OnStatusIdle()
	{
		Quaternion curRotation = Quaternion.identity;
		curRotation.eulerAngles = new Vector3(0,215,0);
		m_rigidbody.rotation = curRotation;

		if(m_arrow != null)
		{
			m_arrow.SetActive(false);
		}
    }

    protected override void OnDeadAnim()
    {
        AudioManager.Instance.PlayEffect(m_fallEffectAS);
    }

    protected override void OnDeadCallback()
    {
        // Camera following stops before the car is destroyed 2 s later, so the camera stays in
        // place.
        Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().IsOpen = false;
        GameManager.Instance.GameStatus = GameManager.GameStatusType.GameOver;
        Destroy(gameObject, 2f);

        // The BestScore setter keeps only a higher score and sets OverBest first, so the flag is
        // already set when the game-over panel is shown.
        LocalDatalManager.Instance.BestScore = GameManager.Instance.CurScore;

        UIManager.Instance.ShowGameOver();
    }

	/// <summary>
	/// After death a press no longer starts thrust, but DoEndMove is still allowed, so spin and the
	/// arrow can still return.
	/// </summary>
	protected override bool PreDoBeginMove() { 
		return !m_isDead;
	}

    protected override void OnOnTriggerEnter(Collider other)
    {
        GameObject otherGameObject = other.gameObject;
        if (otherGameObject.tag == "Wall")
        {
            AudioManager.Instance.PlayEffect(m_crushWallEffectAS);
        } else if (otherGameObject.tag == "Ball")
        {
            AudioManager.Instance.PlayEffect(m_crushBallEffectAS);
        }
    }

    /// <summary>
    /// The flag marks that a slide is in progress, so the release below plays the flip-over sound
    /// once per press, not once per frame.
    /// </summary>
    protected override void OnDoBeginMove()
    {
        if (m_isPlayingSlipEffect == false)
        {
            m_isPlayingSlipEffect = true;
        }
    }

    protected override void OnDoEndMove()
    {
        if (m_isPlayingSlipEffect)
        {
            AudioManager.Instance.PlayEffect(m_flipOverEffectAS);
            m_isPlayingSlipEffect = false;
        }
    }

    #endregion


}
