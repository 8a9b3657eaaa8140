// Stand-in for the Facebook SDK (sign-in service): initialises at once; nobody is ever logged in here.
using System;
using UnityEngine;

public static class FB
{
	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get { return false; } }
	public static string UserId { get { return ""; } }

	public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse = null)
	{
		IsInitialized = true;
		onInitComplete();
	}

	public static void ActivateApp() { Debug.Log("FB.ActivateApp"); }
}

public class FBResult
{
	public string Error { get; private set; }
	public FBResult(string text, string error = null) { Error = error; }
}
