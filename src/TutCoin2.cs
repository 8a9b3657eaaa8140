/*
 * Added by TutCoin1 to the coin it spawns. The first Player-tagged entry clears IsNewUser in
 * LocalDatalManager and shows tutorial tip 3, and later entries are ignored.
 */
using UnityEngine;

public class TutCoin2 : MonoBehaviour {
    

    bool m_isTrigger;

    private void Start()
    {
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

        LocalDatalManager.Instance.IsNewUser = false;

        UIManager.Instance.PanelGameOn.GetComponent<PanelGameOn>().ShowTutTips(3);
    }
}
