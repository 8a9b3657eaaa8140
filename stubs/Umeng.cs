// Stand-in for the Umeng analytics package: logs the call and sends nothing.
namespace Umeng
{
	public static class Analytics
	{
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			UnityEngine.Debug.Log("Analytics started (channel " + channelId + "), nothing is sent");
		}
	}
}
