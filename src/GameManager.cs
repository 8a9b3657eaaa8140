/*
 * Global game state, created by its static constructor rather than placed in a scene. It holds the
 * status, current score, gold and flags for the UI. Setting gold refreshes the UI. While playing,
 * each frame turns the player's distance travelled along negative x into the score.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	//static constructor
	static GameManager()
	{
        // This runs before the first use of any static member, so Instance exists before any scene
        // script reads it and survives scene loads.
        GameObject go = new GameObject("GameManager");
		DontDestroyOnLoad(go);
		Instance = go.AddComponent<GameManager>();
	}

    public enum GameStatusType {
        GameHome=0,
        GameReady,
        GameOn,
        GameOver
	}

	public GameStatusType GameStatus;
	
	public int CurScore;

	//金錢
	private	int m_goldNum;
	public int GoldNum {
		get {
			return m_goldNum;
		}
		set {
			m_goldNum = value;
			UIManager.Instance.RefreshGold();
		}
	}

	public bool OverBest;
	public bool NeedLoadHomeUI = true;
	// Use this for initialization
	void Start ()
	{
        GameStatus = GameStatusType.GameHome;
        m_goldNum = 0;
        NeedLoadHomeUI = true;
		Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY","GooglePlay");
		FacebookSDK.Instance.CallFBInit();
	}

    void Update()
    {
		if (Instance.GameStatus != GameStatusType.GameOn)
        {
			return;
        }
		int newScore=0;
		// Distance is measured along negative x. For example, x = -12.7 gives a score of 12, and
		// any positive x gives 0.
		if (RoleManager.Instance.CurP1Transform.position.x>0) {
			newScore=0;
		} else {
			newScore = Mathf.FloorToInt (Mathf.Abs (RoleManager.Instance.CurP1Transform.position.x));
		}
		CurScore = newScore;
    }
	

}
