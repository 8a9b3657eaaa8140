/*
 * Builds the opening track of level prefabs under the stage, laid out toward negative x. Then it
 * keeps a rolling window, where each new level is added at the far end and the oldest one is
 * destroyed. Numbered levels are drawn from a shuffled bag of indices so that none repeats within
 * a cycle.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour {
	private const int c_pkCycle = 5;
    public static LevelManager Instance = null;

    private GameObject m_curLevel;
    private List<Level> m_levelList;

    public List<Level> LevelList {
        get
        {
            return m_levelList;
        }
    }

    void Awake () {
		if (Instance != null) {
			Debug.LogError ("More than one LevelManager found in the scene");
			return;
		}
        m_levelList = new List<Level>();
		Instance = this;
	}

	private List<int> m_indexList;

	public int TestMapIndex=30;
	public int MapMax=20;
	public int InitMapNum=4;
    // Use this for initialization
    void Start ()
	{
		// The bag must be filled before the first draw below. Without it, Random.Range(0, 0) would
		// index an empty list.
		m_indexList = new List<int>();
		GenerateIndexList();
		
		//创建首页
		GameObject curLv = Instantiate(Resources.Load("Level/1/Home1", typeof(GameObject)),new Vector3(10,0,-4.5f),Quaternion.identity) as GameObject;
		curLv.transform.SetParent(ConfigManager.Instance.GameStage.transform);
		m_levelList.Add(curLv.GetComponent<Level>());
		
		float initMapPosX=0;
		
		//第一关
		GameObject outLv = Instantiate(Resources.Load("Level/1/Lv0", typeof(GameObject)),new Vector3(0,0,-4.5f),Quaternion.identity) as GameObject;
		outLv.transform.SetParent(ConfigManager.Instance.GameStage.transform);
		m_levelList.Add(outLv.GetComponent<Level>());
		
		// initMapPosX adds up the lengths placed so far, and each next level starts at its
		// negative. For example, if Lv0's BlockLen is 12, the next level goes at x = -12.
		initMapPosX+=outLv.GetComponent<Level>().BlockLen;
		
		// A TestMapIndex above zero puts that numbered level straight after Lv0. Zero or below
		// skips it.
		if(TestMapIndex>0){
			GameObject testLv = Instantiate(Resources.Load("Level/1/Lv"+TestMapIndex, typeof(GameObject)),new Vector3(-initMapPosX,0,-4.5f),Quaternion.identity) as GameObject;
			testLv.transform.SetParent(ConfigManager.Instance.GameStage.transform);
			m_levelList.Add(testLv.GetComponent<Level>());
			initMapPosX+=testLv.GetComponent<Level>().BlockLen;
		}
		for (int i = 0; i < InitMapNum; i++) {
			m_loadMapNum++;
			GameObject curGo;
			// The first two random levels come from the simple list. The others come from the bag
			// as Lv1 to LvMapMax, since the bag values run from 0 to MapMax-1.
			if(i<2){
				//简单随机
				curGo=Instantiate(ConfigManager.Instance.SimpleLevelList[Random.Range(0,ConfigManager.Instance.SimpleLevelList.Length)],new Vector3(-initMapPosX,0,-4.5f),Quaternion.identity) as GameObject;
			}else{
				//乱序且不重复
				curGo=Instantiate(Resources.Load("Level/1/Lv"+(GetValueFromDisturbList()+1), typeof(GameObject)),new Vector3(-initMapPosX,0,-4.5f),Quaternion.identity) as GameObject;
			}

			curGo.transform.SetParent(ConfigManager.Instance.GameStage.transform);
			m_levelList.Add(curGo.GetComponent<Level>());
			initMapPosX+=curGo.GetComponent<Level>().BlockLen;
		}

    }

	/// <summary>
	/// This draws without replacement. When the last index is taken the bag is refilled at once, so
	/// every index appears once per cycle and the list is never empty on entry.
	/// </summary>
	private int GetValueFromDisturbList(){
		int randomIndex=Random.Range(0,m_indexList.Count);
		int curIndex=m_indexList[randomIndex];
		m_indexList.RemoveAt(randomIndex);

		if(m_indexList.Count==0){
			GenerateIndexList();
		}
		return curIndex;
	}

	/// <summary>
	/// This appends rather than clears, which relies on it only being called on an empty list.
	/// </summary>
	private void GenerateIndexList(){
		for (int i = 0; i < MapMax; i++) {
			m_indexList.Add(i);
		}
	}

    public void GenerateNewMap()
    {
        GameObject lastLv = m_levelList[m_levelList.Count-1].gameObject;
        float posX = lastLv.GetComponent<Level>().BlockLen;
		m_loadMapNum++;
        // The new level sits one BlockLen of the last level beyond that level's x. Random.Range
        // excludes its upper bound, and starting at 1 skips LvList[0].
        GameObject curLv = Instantiate(LevelArr.Instance.LvList[Random.Range(1,LevelArr.Instance.LvList.Length)], new Vector3(-posX + lastLv.transform.position.x, 0, -4.5f), Quaternion.identity) as GameObject;
		curLv.transform.SetParent(ConfigManager.Instance.GameStage.transform);
        m_levelList.Add(curLv.GetComponent<Level>());


        // Removing the oldest level keeps the window size constant, so the list is never empty
        // here after Start.
        GameObject firstLv = m_levelList[0].gameObject;
        firstLv.GetComponent<Level>().DestroySelf();
        m_levelList.RemoveAt(0);
    }

	private int m_loadMapNum;
}
