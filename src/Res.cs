/*
 * Coin and coin-box pickup, driven by the object's tag, which is cached at Start. Coins spin every
 * frame. The first Player trigger contact credits gold to GameManager, and later contacts are
 * ignored.
 */
using UnityEngine;

public class Res : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        m_tag = gameObject.tag;
        m_isDead = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (m_tag == "Coin")
        {
            // At the default speed of 9, this turns 9 × 40 = 360 degrees per second around the y
            // axis.
            gameObject.transform.Rotate(0, CoinRotateSpeed * 40f * Time.deltaTime, 0);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        GameObject target = other.gameObject;

        if (target.tag != "Player" || m_isDead)
            return;

        // This is set before any gold is credited, so later trigger contacts add nothing. A coin
        // box is not destroyed, so this flag alone keeps it paying only once.
        m_isDead = true;

        switch (m_tag)
        {

            case "Coin":

                GameManager.Instance.GoldNum += 1;


                Instantiate(ParticleResManager.Instance.Coin, transform.position, Quaternion.identity);
                Destroy(gameObject);

                break;
            case "CoinBox":

                GameManager.Instance.GoldNum += CoinNum;

                break;
            default:
                break;
        }
    }



    private string m_tag;
    private bool m_isDead;
    public float CoinRotateSpeed = 9f;
    public int CoinNum = 1;
}
