/*
 * Keeps one Facebook helper alive across scene loads, created the first time the class is touched.
 * CallFBInit leaves the component disabled until SetInit runs as the init callback. The app is
 * activated after init and on each resume. A successful login hands off to Share.
 */
using UnityEngine;

public class FacebookSDK : MonoBehaviour
{
	//单例
	public static FacebookSDK Instance;
	static FacebookSDK()
	{
		GameObject go = new GameObject("FacebookSDK");
		DontDestroyOnLoad(go);
		Instance = go.AddComponent<FacebookSDK>();
	}


	public void CallFBInit()
	{
		enabled = false;
		FB.Init(SetInit, OnHideUnity, null);
	}
	public void LogInCallBack(FBResult result)
	{
		if (FB.IsLoggedIn)
		{
			//登陆成功
			Debug.Log(FB.UserId);
			Share();
		}
		else
		{
			Debug.LogWarning(result.Error);
		}
	}
	private void SetInit()
	{
		enabled = true;
		Debug.Log("Facebook SDK Is Init");
		if (FB.IsInitialized)
		{
			//激活app
			FB.ActivateApp();
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (!pauseStatus)
		{
			if (FB.IsInitialized)
			{
				FB.ActivateApp();
			}
		}
	}
	void OnHideUnity(bool isGameShown)
	{
		if (!isGameShown)
		{
			// A time scale of 0 halts time-based movement while the game is hidden, and 1 restores
			// normal speed.
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}

	}
	public void Share()
	{

	}
}
