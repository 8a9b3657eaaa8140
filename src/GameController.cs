/*
 * Keeps one scene-wide instance. While the game status is GameOn, it polls every 0.1 s, lets each
 * level check whether the player has reached it, and requests one new map section for the first
 * untriggered level ahead of the player.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour {

	public static GameController Instance = null;

	public Camera m_mainCamera;

	private float m_interval;

	private float interval = 0.1f;

	void Awake()
	{
		// A second instance only logs an error and leaves Instance pointing at the first one.
		if(Instance != null)
		{
			Debug.LogError("More than one GameController found in the scene");
			return;
		}
		else
		{
			Instance = this;
		}
	}

    // Use this for initialization
	void Start () {
		AudioManager.Instance.MusicType = MusicType.MusicHome;
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.Instance.GameStatus != GameManager.GameStatusType.GameOn)
		{
			return ;
		}

		if(m_interval < 0)
		{
			List<Level> levels = LevelManager.Instance.LevelList;
			Transform playTransform = RoleManager.Instance.CurP1Transform;

			foreach (Level level in levels)
			{
				level.CheckTriggerLevel (playTransform);

				if (level.IsTriggerNewMap)
				{
					continue;
				}

				// The walk stops at the first untriggered level that lies behind the player on x,
				// so levels after it are not examined.
				if (level.GoTransform.position.x < playTransform.position.x)
				{
					break;
				}

				int distance = (int)Mathf.Abs(playTransform.position.x - level.GoTransform.position.x);
				// The distance is truncated to an int and the threshold is zero. For example, a
				// gap of 0.7 gives 0 and waits, while 3.4 gives 3 and triggers.
				if (distance > 0.0f * level.m_blockLen)
				{
					LevelManager.Instance.GenerateNewMap ();
					level.IsTriggerNewMap = true;
				}
				break;
			}

			m_interval = interval;
		}
		else
		{
			m_interval -= Time.deltaTime;
		}
	}
}
