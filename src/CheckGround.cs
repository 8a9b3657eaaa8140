/*
 * During play, each physics step tests a 0.35 sphere at the bottom marker against the ground
 * layers. When the sphere touches nothing, it calls KillSelf on the player.
 */
using UnityEngine;

public class CheckGround : MonoBehaviour 
{
    public Transform m_bottomRay;
    public LayerMask groundMask;

    private bool m_isGrounded;

    public Player m_control;


    private Collider2D[] m_tmpCollider = new Collider2D[1];
    private float m_groundCheckRadius = 0.35f;

    void Start()
    {
       
    }

    void FixedUpdate()
    {
        
        if (GameManager.Instance.GameStatus != GameManager.GameStatusType.GameOn)
        {
            return;
        }
        m_isGrounded = Physics.OverlapSphere(m_bottomRay.position, m_groundCheckRadius, groundMask).Length > 0;

        if (!m_isGrounded)
        {
            m_control.KillSelf();
        }
    }

}
