/*
 * Pause menu: resume restarts time and hides this panel, while home restores time, marks the home
 * UI as needed and reloads GameScene. Buttons are found by scene name at Start and dispatched by
 * name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PanelPause : MonoBehaviour
{
    void Start ()
    {
 		Hashtable deTable = new Hashtable();

		deTable.Add("BtnResume", "Button");
		deTable.Add("BtnHome", "Button");
		
		foreach (DictionaryEntry de in deTable)
		{
			string path = de.Key as string;
			string type = de.Value as string;
			
			GameObject btnObj = GameObject.Find(path);
			
			if (type == "Button")
			{
				Button button = btnObj.GetComponent<Button>();
				button.onClick.AddListener(delegate ()
				                           {
					OnClick(btnObj);
				});
			}
		}

    }

    void OnClick(GameObject sender)
    {
		switch (sender.name)
		{
			case "BtnResume":
				{
				    Time.timeScale = 1;
				    gameObject.SetActive(false); 
				}
				break;

			case "BtnHome":
				{
				    GameManager.Instance.NeedLoadHomeUI = true;
				    GameManager.Instance.GameStatus = GameManager.GameStatusType.GameHome;
				    // Time.timeScale is global and persists across the scene load, so it must be
				    // reset here or the reloaded scene stays frozen.
				    Time.timeScale = 1;
				    Application.LoadLevel("GameScene");    
				}
				break;
                
            default :                                                     
                Debug.Log("undefine name:" + sender.name);
                break;
        } 
    }
}
