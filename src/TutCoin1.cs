/*
 * The first time a Player-tagged object enters, calls OpenRota on its Player component and spawns
 * the Tile/Coin prefab at (6, 0, 0) with a TutCoin2 attached. It then shows tutorial tip 2.
 * m_isTrigger makes later entries do nothing.
 */
using UnityEngine;

public class TutCoin1 : MonoBehaviour {

    bool m_isTrigger;

	// Use this for initialization
	void Start () {
		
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

        go.GetComponent<Player>().OpenRota();
        GameObject go1 = Instantiate(Resources.Load("Tile/Coin", typeof(GameObject)), new Vector3(6, 0, 0), Quaternion.identity) as GameObject;
        go1.AddComponent<TutCoin2>();
        

        UIManager.Instance.PanelGameOn.GetComponent<PanelGameOn>().ShowTutTips(2);
    }
}
