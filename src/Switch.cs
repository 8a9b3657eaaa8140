/*
 * Cycles ColorBall through green, blue and red every Interval seconds, starting one second after
 * Start. The first time a Player-tagged object enters the trigger, it latches and paints the ball
 * gray, and the cycle stops changing it.
 */
using UnityEngine;

public class Switch : MonoBehaviour {

    public GameObject ColorBall;
    public float Interval = 1f;
    float m_Interval;
    //是否已经触发过了
    bool m_isTrigger;
    int m_Times;
    MeshRenderer m_ColorRender;
    // Use this for initialization
    void Start () {
        // Interval is read only here; the repeat keeps running after the latch, but UpdateColor
        // then returns early.
        InvokeRepeating("UpdateColor", 1f, Interval);
        m_ColorRender = ColorBall.GetComponent<MeshRenderer>();
    }
	
	// Update is called once per frame
	void Update () {
     
	}

    void UpdateColor()
    {
        if (m_isTrigger)
        {
            return;
        }
        ++m_Times;

        // The counter rises before the switch, so the first call shows green (1 % 3), then blue
        // (2), then red (3 % 3 is 0).
        switch (m_Times % 3)
        {

            case 0:

                // Renderer.material gives this renderer its own material instance, so only this
                // ball changes color.
                m_ColorRender.material.color = Color.red;
                break;
            case 1:
                m_ColorRender.material.color = Color.green;
                break;
            case 2:
                m_ColorRender.material.color = Color.blue;
                break;
            default:
                break;
        }
    }


    void OnTriggerEnter(Collider other)
    {
        if (m_isTrigger)
        {
            return;
        }
        GameObject go = other.gameObject;
        if (go.tag != "Player")
        {
            return;
        }
        m_isTrigger = true;
        m_ColorRender.material.color = Color.gray;
    }
}
