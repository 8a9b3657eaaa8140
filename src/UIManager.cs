/*
 * Scene singleton that switches between the home, in-game and game-over panels. On Start it shows
 * either the home panel or the in-game panel, depending on GameManager's NeedLoadHomeUI, and
 * always hides game over. Other scripts call ShowGameOver and RefreshGold to update the panels.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UIManager : MonoBehaviour
{

	public static UIManager Instance = null;
	
	public GameObject m_uiRoot;

	public GameObject PanelGameHome;
	public GameObject PanelGameOn;
	public GameObject PanelGameOver;

    void Awake () {
        if (Instance != null) {
			Debug.LogError ("More than one GameController found in the scene");
			return;
		}

		Instance = this;
	}


    void Start () {

        Hashtable ht = new Hashtable();
        foreach (DictionaryEntry pair in ht)
        {
            string key = pair.Key as string;
            string type = pair.Value as string;
            GameObject btnObj = GameObject.Find(key);
            if(type == "Button")
            {
                Button btn = btnObj.GetComponent<Button>();
                btn.onClick.AddListener(() => OnClick(btnObj));
            }
        }

		// The home panel is opened through its own Show method, but the other panels are simply
		// toggled.
		if (GameManager.Instance.NeedLoadHomeUI) {
			PanelGameHome.GetComponent<PanelGameHome>().Show();
			PanelGameOn.SetActive(false);
		} else {
			PanelGameHome.SetActive(false);
			PanelGameOn.SetActive(true);
		}
    	// Game over always starts hidden and only appears through ShowGameOver.
    	PanelGameOver.SetActive(false);
	}

    public void ShowGameOver()
    {
        // The in-game panel is hidden first so the two panels never show together.
        PanelGameOn.SetActive(false);
        PanelGameOver.GetComponent<PanelGameOver>().Show();
    }


    private void OnClick(GameObject sender)
    {

		// A name that matches no case is only logged, and nothing else happens.
		switch (sender.name)
        {
            case "**":
                break;
            default:
			Debug.Log("undefine name:"+sender.name);
                break;
        }
    }

	//金錢
	public void RefreshGold() {
		// The GoldNum setter calls this on every assignment, so the gold shown follows the stored
		// value.
		PanelGameOn.GetComponent<PanelGameOn>().UpdateGold();
	}
}
