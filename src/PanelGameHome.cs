/*
 * Home screen panel: Start finds its controls by scene name and routes every click or toggle
 * change to OnClick or OnValueChanged, which switch on the sender's name. The sound toggle mirrors
 * and writes LocalDatalManager.Instance.EnableMusic. The start button hands control to
 * MainCamera's rotation animation while this panel slides away.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PanelGameHome : MonoBehaviour
{
	public GameObject BtnStart;
	public GameObject BtnSound;
	public GameObject BtnFB;

	void Start ()
	{
		// Keys are GameObject names, which must match both an active scene object when Start runs
		// and a case label below; values pick the listener type. Hashtable order is unspecified,
		// which does not matter because each entry is wired on its own.
		Hashtable deTable = new Hashtable();
		
		deTable.Add("BtnStart", "Button");
		deTable.Add("BtnFB", "Button");
		deTable.Add("ToggleSound", "Toggle");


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
			else if (type == "Toggle")
			{
				Toggle toggle = btnObj.GetComponent<Toggle>();
				toggle.onValueChanged.AddListener(delegate (bool isOn)
				                                      {
					OnValueChanged(btnObj, isOn);
				});
			}			
		}

		// This is set after the listeners exist, so a changed value fires OnValueChanged, which
		// stores the same value back.
		BtnSound.GetComponent<Toggle> ().isOn = LocalDatalManager.Instance.EnableMusic;
	
		// Bobs the start button 10 units up and back every 2 seconds, looping without end.
		iTween.MoveAdd(BtnStart, iTween.Hash("y", 10, "easetype", iTween.EaseType.linear, "time", 2,"looptype",iTween.LoopType.pingPong));
	}


	void OnValueChanged(GameObject sender, bool isOn)
	{
		switch (sender.name)
		{
			case "ToggleSound":
				{
				    LocalDatalManager.Instance.EnableMusic = isOn;
				}
			break;
		default :                                                     
				Debug.Log("undefine name:" + sender.name);
				break;
		} 
	}

	void OnClick(GameObject sender)
	{	
		AudioManager.Instance.PlayBtnEffect();

		switch (sender.name)
		{
			case "BtnStart":
			{	
				Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().IsOpen = true;
				Camera.main.GetComponent<MainCamera> ().ReadyPosAnim ();
                // Moves the panel to 1.5 screen heights up over 4 seconds, off the top of the
                // screen.
                iTween.MoveTo(this.gameObject, iTween.Hash( "y", Screen.height * 1.5f, "time",4));
			    }
			break;

		    case "BtnFB":
			{
				Application.OpenURL ("https://social.example/gamepage");
			    }
				break;
				
			default :                                                     
				Debug.Log("undefine name:" + sender.name);
				break;
		} 
	}

	/// <summary>
	/// Pops the three buttons in from zero scale, each starting 0.1 seconds after the previous one.
	/// </summary>
	public void Show() {
		this.gameObject.SetActive(true);

		BtnStart.transform.localScale = new Vector3 (0, 0, 0);
		iTween.ScaleTo(BtnStart, iTween.Hash("scale", new Vector3 (1, 1, 1), "time", 0.65f, "easetype", iTween.EaseType.easeInOutBack));

		BtnSound.transform.localScale = new Vector3 (0, 0, 0);
		iTween.ScaleTo(BtnSound, iTween.Hash("delay", 0.1f, "scale", new Vector3 (1, 1, 1), "time", 0.65f, "easetype", iTween.EaseType.easeInOutBack));

		BtnFB.transform.localScale = new Vector3 (0, 0, 0);
		iTween.ScaleTo(BtnFB, iTween.Hash("delay", 0.2f, "scale", new Vector3 (1, 1, 1), "time", 0.65f, "easetype", iTween.EaseType.easeInOutBack));

	}
}
