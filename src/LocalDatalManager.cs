/*
 * Persists player settings in encrypted prefs under fixed keys. On the first run of each data
 * version, Awake writes the defaults before Instance is published. The properties then read and
 * write the prefs directly, with no cached copies. Setting BestScore also records on GameManager
 * whether the score beat the stored best.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LocalDatalManager : MonoBehaviour
{
    private static int KDataVersion = 1;
    private static string KDataVersionKey = "bNKAE9JZ";
	public static LocalDatalManager Instance;

    private static string KIsNewUser = "hKLB3MMm";
    /// <summary>
    /// The getter defaults to true when unset. Any assignment stores false, whatever value is
    /// given.
    /// </summary>
    public bool IsNewUser
    {
        get
        {
            return ObscuredPrefs.GetBool(KIsNewUser, true);
        }
        set
        {
            ObscuredPrefs.SetBool(KIsNewUser, false);
        }
    }


    private static string KBestScore = "0HRABfXI";
    public int BestScore
    {
        get
        {
            return ObscuredPrefs.GetInt(KBestScore);
        }
        // Only a higher value is stored. OverBest is set on every assignment, so it reflects the
        // most recent score only.
        set
        {
            int curBestScore = ObscuredPrefs.GetInt(KBestScore);
            if ( value > curBestScore)
            {
                ObscuredPrefs.SetInt(KBestScore, value);
                GameManager.Instance.OverBest = true;
			} else {
				GameManager.Instance.OverBest = false;
			}
        }
    }

    private static string KViewType = "DNHpOio3";
    public int ViewType
    {
        get
        {
            return ObscuredPrefs.GetInt(KViewType);
        }
        set
        {
            ObscuredPrefs.SetInt(KViewType, value);
        }
    }

 	private static string KEnableMusic = "BAYxsOfd";
	public bool EnableMusic {
		get {
			return ObscuredPrefs.GetBool(KEnableMusic,true);
		}
		set {
			ObscuredPrefs.SetBool(KEnableMusic,value);
		}
	}

	void Awake () {
        if (Instance != null) {
	      	Debug.LogError ("More than one LevelManager found in the scene");
	      	return;
	    }

        if(CheckNewUser())
        {
            BuildNewUserData();
        }

	    Instance = this;
	}

    private bool CheckNewUser()
    {
        // The flag key joins the version number onto the key string. Changing KDataVersion makes
        // every install look new and rebuild its defaults.
        return (!ObscuredPrefs.GetBool(LocalDatalManager.KDataVersionKey + KDataVersion, false));
    }

    private void BuildNewUserData()
    {
        ObscuredPrefs.SetBool(LocalDatalManager.KDataVersionKey + KDataVersion, true);

        ObscuredPrefs.SetBool(KIsNewUser, true);
        ObscuredPrefs.SetInt(KBestScore, 0);
        // Defaults are saved as a group. Save flushes them so a crash cannot leave the version
        // flag written without the values.
        ObscuredPrefs.SetInt(KViewType, 1);
        ObscuredPrefs.Save();
    }

}
