/*
 * In-game HUD: shows the running distance only while GameStatus is GameOn, plus the best score and
 * gold count, and handles the view-switch and pause buttons. View switching cycles
 * LocalDatalManager.Instance.ViewType and asks MainCamera to reposition. Pausing flips
 * Time.timeScale between 1 and 0 and shows PanelPause. ShowTutTips and HideTutTips, which
 * MainCamera calls for new users, slide tutorial text in and out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PanelGameOn : MonoBehaviour
{
    public GameObject LabelDistance;
    public GameObject LabelBest;

	public GameObject LabelGold;
	public GameObject LabelTutTipsBg;
	public GameObject LabelTutTips;

	public GameObject PanelPause;
	public GameObject BtnViewBox;
	public GameObject BtnPause;


	public string[] TutTips;

	int m_viewSwitchTouchNum = 0;


	void Start ()
	{	
		PanelPause.SetActive (false);

		Hashtable deTable = new Hashtable();
		
		deTable.Add("BtnViewSwitch", "Button");
		deTable.Add("BtnPause", "Button");

		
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

        m_labelDistanceText = LabelDistance.GetComponent<Text>();
        m_labelDistanceTransform = LabelDistance.transform;
		m_labelDistanceText.text = string.Empty;

		LabelBest.GetComponent<Text> ().text = LocalDatalManager.Instance.BestScore + "m";
		UpdateGold();

		// Sprite arrays are indexed directly. BtnViewBox is indexed by ViewType, so it needs an
		// entry for each of 0 to 2. BtnPause is indexed by the truncated time scale, which is 0
		// when paused and 1 when running.
		BtnViewBox.GetComponent<Image> ().overrideSprite = UIResManager.Instance.BtnViewBox [LocalDatalManager.Instance.ViewType];
		BtnPause.GetComponent<Image> ().overrideSprite = UIResManager.Instance.BtnPause [(int)Time.timeScale];
	}

	Transform m_labelDistanceTransform;
	Text m_labelDistanceText;
    Text m_labelGoldText;

    void Update()
    {
		// Outside GameOn the distance label is blanked every frame.
		if (GameManager.Instance.GameStatus != GameManager.GameStatusType.GameOn) {			
			m_labelDistanceText.text = string.Empty;
			return;
		}

        m_labelDistanceText.text = GameManager.Instance.CurScore + "<size=35>m</size>";
    }

	public void UpdateGold() {
		// The Text is cached lazily because UpdateGold is public and may run before Start, which
		// also calls it.
		if (m_labelGoldText == null) {
			m_labelGoldText = LabelGold.GetComponent<Text>();
		}
		m_labelGoldText.text = GameManager.Instance.GoldNum.ToString();
	}
	

    void OnClick(GameObject sender)
    {	
		AudioManager.Instance.PlayBtnEffect();

        switch (sender.name)
        {		

			case "BtnViewSwitch" :
					{
					    // Cycles 0, 1, 2, 0. UpdatePos then snaps the camera to the new view's
					    // position and rotation.
					    LocalDatalManager.Instance.ViewType = (LocalDatalManager.Instance.ViewType + 1) % 3;
					    sender.GetComponent<Image>().overrideSprite = UIResManager.Instance.BtnViewBox[LocalDatalManager.Instance.ViewType];
						Camera.main.GetComponent<MainCamera>().UpdatePos();
					}
					break;

			case "BtnPause":
				{
				    // Taking the absolute value of timeScale minus one toggles 1 to 0 and 0 to 1.
				    Time.timeScale = Mathf.Abs(Time.timeScale - 1);

                     sender.GetComponent<Image>().overrideSprite = UIResManager.Instance.BtnPause[(int)Time.timeScale];
					PanelPause.SetActive(Time.timeScale == 0);

					if (Time.timeScale == 0) {	
						// With time stopped, the pulse must ignore the time scale or it would not
						// play. It grows the button by 0.2 and back every 0.6 seconds.
						iTween.ScaleAdd(BtnPause, iTween.Hash("x", 0.2f, "y", 0.2f,"z",0.2f,  "ignoretimescale",true,"easetype", iTween.EaseType.linear, "time", 0.6f, "looptype", iTween.LoopType.pingPong));
					} else {
						// Stop removes the looping pulse, and the scale is reset because the pulse
						// may have left it part-way.
						BtnPause.transform.localScale = new Vector3(1,1,1);
						iTween.Stop(BtnPause);
					}
				}
                break;
				
            default :                                                     
                Debug.Log("undefine name:" + sender.name);
                break;
        } 
    }


	/// <summary>
	/// step is 1-based and indexes TutTips at step minus one, so it must lie between 1 and the
	/// array length. Step 1 slides the background in from the left and the text in from the right
	/// to their placed x. Later steps send the text out to twice the screen width and, 0.35 seconds
	/// later, back to where it was, while the new text is set at once.
	/// </summary>
	public void ShowTutTips(int step) {

		LabelTutTipsBg.SetActive (true);

		if (step == 1) {
			Vector3 tipsBgPos = LabelTutTipsBg.transform.position;
			float x = tipsBgPos.x;
			tipsBgPos.x = -Screen.width;
			LabelTutTipsBg.transform.position = tipsBgPos;	
			iTween.MoveTo (LabelTutTipsBg, iTween.Hash ("x", x,  "time", 0.65f, "easetype", iTween.EaseType.easeOutExpo));

			Vector3 tipPos = LabelTutTips.transform.position;
			float tipX = tipPos.x;
			tipPos.x = Screen.width;
			LabelTutTips.transform.position = tipPos;	
			iTween.MoveTo (LabelTutTips, iTween.Hash ("x", tipX,  "time", 0.65f, "easetype", iTween.EaseType.easeOutExpo));

		} else {
			Vector3 tipPos = LabelTutTips.transform.position;
			float d = Screen.width*2;
			iTween.MoveTo (LabelTutTips, iTween.Hash ("x", d, "time", 0.65f, "easetype", iTween.EaseType.easeOutExpo));

			iTween.MoveTo (LabelTutTips, iTween.Hash ("delay",0.35f, "x", tipPos.x,  "time", 0.65f, "easetype", iTween.EaseType.easeOutExpo));
		}

		LabelTutTips.SetActive (true);
		LabelTutTips.GetComponent<Text> ().text = TutTips [step - 1];
	}

	/// <summary>
	/// Slides both out over 1.35 seconds, the background to the left and the text to the right,
	/// without deactivating them.
	/// </summary>
	public void HideTutTips() {
		float x = -Screen.width*2;
		iTween.MoveTo (LabelTutTipsBg, iTween.Hash ("x", x,  "time", 1.35f, "easetype", iTween.EaseType.easeOutExpo));

		float d = Screen.width*2;
		iTween.MoveTo (LabelTutTips, iTween.Hash ("x", d, "time", 1.35f, "easetype", iTween.EaseType.easeOutExpo));
	}

}
