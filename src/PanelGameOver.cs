/*
 * Game-over screen: Start wires its controls by scene name, and Show fills the score labels and
 * runs the entry animation. Restart and home both reload GameScene. They differ in the
 * NeedLoadHomeUI flag, which MainCamera.HomePos reads after the reload to decide whether to tilt
 * the camera for the home UI.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PanelGameOver : MonoBehaviour
{
	public GameObject LabelScore;
	public GameObject LabelBest;

	public GameObject BtnRestart;
	public GameObject BtnHomeInOver;
	public GameObject BtnSound;
	public GameObject BtnFB;

	public GameObject LabelNew;

	void Start ()
	{
		// Keys must match active scene object names and the case labels in OnClick and
		// OnValueChanged. Here the scene names carry an InOver suffix, which those case labels
		// use.
		Hashtable deTable = new Hashtable();
		
		deTable.Add("BtnRestart", "Button");
		deTable.Add("BtnHomeInOver", "Button");
		deTable.Add("BtnFBInOver", "Button");
		deTable.Add("ToggleSoundInOver", "Toggle");
		
		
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
	}
	
	
	public void Show() {

		this.gameObject.SetActive (true);

		// Setting isOn fires onValueChanged only when the value changes, and that handler writes
		// the same value back.
		BtnSound.GetComponent<Toggle> ().isOn = LocalDatalManager.Instance.EnableMusic;

		// Buttons pop in at delays of 0 for restart, 0.1 for home, 0.2 for sound and 0.3 for
		// BtnFB.
		BtnRestart.transform.localScale = new Vector3 (0, 0, 0);
		iTween.ScaleTo(BtnRestart, iTween.Hash("scale", new Vector3 (1, 1, 1), "time", 0.65f, "easetype", iTween.EaseType.easeInOutBack));

		BtnSound.transform.localScale = new Vector3 (0, 0, 0);
		iTween.ScaleTo(BtnSound, iTween.Hash("delay", 0.2f, "scale", new Vector3 (1, 1, 1), "time", 0.65f, "easetype", iTween.EaseType.easeInOutBack));

		BtnFB.transform.localScale = new Vector3 (0, 0, 0);
		iTween.ScaleTo(BtnFB, iTween.Hash("delay", 0.3f, "scale", new Vector3 (1, 1, 1), "time", 0.65f, "easetype", iTween.EaseType.easeInOutBack));

		BtnHomeInOver.transform.localScale = new Vector3 (0, 0, 0);
		iTween.ScaleTo(BtnHomeInOver, iTween.Hash("delay", 0.1f, "scale", new Vector3 (1, 1, 1), "time", 0.65f, "easetype", iTween.EaseType.easeInOutBack));

		LabelBest.GetComponent<Text>().text = LocalDatalManager.Instance.BestScore + "<size=30>m</size>";
		LabelScore.GetComponent<Text>().text = GameManager.Instance.CurScore + "<size=40>m</size>";


		// Each label is moved to x -300 and tweened back to its laid-out x. The best label starts
		// 0.1 seconds later.
		Vector3 scorePos = LabelScore.transform.position;
		float x = scorePos.x;
		scorePos.x = -300;
		LabelScore.transform.position = scorePos;	
		iTween.MoveTo (LabelScore, iTween.Hash ("x", x,  "time", 0.65f, "easetype", iTween.EaseType.easeOutExpo));


		Vector3 bestPos = LabelBest.transform.position;
		float bestX = bestPos.x;
		bestPos.x = -300;
		LabelBest.transform.position = bestPos;	
		iTween.MoveTo (LabelBest, iTween.Hash ("delay",0.1f, "x", bestX,  "time", 0.65f, "easetype", iTween.EaseType.easeOutExpo));

		// The new-record badge rises from one screen height below starting at 0.75 seconds and
		// arrives at 0.85. It then shrinks from 15 times its size to normal by 1.0 seconds.
		if (GameManager.Instance.OverBest) {
			LabelNew.SetActive(true);


			LabelNew.transform.localScale = new Vector3 (15, 15, 15);
			iTween.ScaleTo(LabelNew, iTween.Hash("delay", 0.85f, "scale", new Vector3 (1, 1, 1), "time", 0.15f, "easetype", iTween.EaseType.easeOutExpo));


			Vector3 newPos = LabelNew.transform.position;
			float y = newPos.y;
			newPos.y = -Screen.height;
			LabelNew.transform.position = newPos;	
			iTween.MoveTo (LabelNew, iTween.Hash ("delay",0.75f, "y", y,  "time", 0.10f, "easetype", iTween.EaseType.easeOutExpo));

		}
		else {
			LabelNew.SetActive(false);

		}


	}
	
	
	void OnClick(GameObject sender)
	{	
		AudioManager.Instance.PlayBtnEffect();

		switch (sender.name)
		{
			case "BtnRestart":
			{	
                // Keeps the home UI off after the reload; Time.timeScale is left as it is.
                GameManager.Instance.NeedLoadHomeUI = false;
			    GameManager.Instance.GameStatus = GameManager.GameStatusType.GameReady;
				Application.LoadLevel("GameScene");
			}
			break;


		case "BtnHomeInOver":
			{	
                GameManager.Instance.NeedLoadHomeUI = true;
				// Time.timeScale is global and survives the scene load, so it is reset here.
				Time.timeScale = 1;	
				Application.LoadLevel("GameScene");
			}
		break;

		case "BtnFBInOver":
		{
				Application.OpenURL ("https://social.example/gamepage");
			}
			break;
				
		default :                                                     
			Debug.Log("undefine name:" + sender.name);
			break;
		} 
	}


	void OnValueChanged(GameObject sender, bool isOn)
	{
		switch (sender.name)
		{
			case "ToggleSoundInOver":
			{
				LocalDatalManager.Instance.EnableMusic = isOn;
			}
			break;
		default :                                                     
			Debug.Log("undefine name:" + sender.name);
			break;
		} 
	}
}
