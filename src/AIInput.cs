/*
 * Drives an enemy car during play. While m_forceTime runs, it calls DoBeginMove on the Enermy
 * component every frame. Otherwise it calls DoEndMove and may start a new timed push. That happens
 * by chance when the player is within m_warningRange and inside a 10-degree cone ahead, or
 * sometimes when the car faces a fixed world point.
 */
using UnityEngine;

public class AIInput : MonoBehaviour
{
    private Enermy m_carControl;

    const float c_MIN_FORCE_TIME = 0.3f;
    Transform m_transform;
    public float m_warningRange = 6f;
    float m_forceTime;
    float m_IQ;
    float m_sleepTime;

    private void Start()
    {

        m_transform = transform;
        // get the car controller
        m_carControl = GetComponent<Enermy>();
    }

    private void Update()
    {
        if (GameManager.Instance.GameStatus != GameManager.GameStatusType.GameOn)
        {
            return;
        }
        GameObject player = RoleManager.Instance.CurP1;

        if (m_forceTime > 0)
        {
            m_forceTime -= Time.deltaTime;
            m_carControl.DoBeginMove();
        }
        else
        {
            bool result = true;


            if (Vector3.Distance(m_transform.position, player.transform.position) > m_warningRange)
            {
                result = false;
            }

            // The sleep timer only counts down on frames outside a push, so a push does not use up
            // the 1.2 s block.
            if (m_sleepTime > 0)
            {
                m_sleepTime -= Time.deltaTime;
                result = false;
            }
            if (result)
            {
                //如果当玩家足够接近，而且在人工智障前面的话，可能触发人工智障，释放挤压技能
                Vector3 d2p = player.transform.position - m_transform.position;

                float angle = Vector3.Angle(m_transform.forward, d2p);
                // Vector3.Angle is never negative, so only the 10-degree limit decides.
                if (angle >= 0 && angle <= 10)
                {
                    // The int overload of Random.Range excludes 100, giving 1 to 99; with m_IQ at
                    // 0, values 1 to 49 pass.
                    if (Random.Range(1, 100) < 50 + m_IQ)
                    {
                        float dis = Vector3.Distance(m_transform.position, player.transform.position);
                        // Push length scales with distance but has a floor: 5 units gives 0.5 s, 2
                        // units gives 0.3 s.
                        m_forceTime = Mathf.Max(dis * 0.1f, c_MIN_FORCE_TIME);
                        m_sleepTime = 1.2f;
                    }
                    result = false;
                }
            }

            if (result)
            {
                Vector3 d2x = new Vector3(-0.2f, 0.3f, 0.4f) - m_transform.position;

                float angle = Vector3.Angle(m_transform.forward, d2x);
                if (angle >= 0 && angle <= 10)
                {
                    if (Random.Range(1, 100) < 30)
                    {
                        float dis = Vector3.Distance(m_transform.position, player.transform.position);
                        m_forceTime = Mathf.Max(dis * 0.1f, c_MIN_FORCE_TIME);
                    }
                }
            }

            if (m_carControl)

                m_carControl.DoEndMove();
        }
    }
}
