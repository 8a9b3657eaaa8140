/*
 * Sets up one level segment. On Start it caches its transform and adds side-face tiles to ground
 * blocks with no neighbour at x+1, picking a random material for each by block row. GameController
 * calls CheckTriggerLevel on each poll, and this needs Start to have run first because it reads
 * m_transform. Once the player has reached the level's x and is within 10 units, it sets OnLevel
 * on the attached listener a single time. DestroySelf marks both the level and its listener dead.
 */
using System;
using System.Collections;
using UnityEngine;

public class Level : MonoBehaviour {

	//检查地图是否超出屏幕的时间间隔
	private const float m_checkMapOutSideInterval = 1f;

	public GameObject m_ground;		//地板
	public GameObject m_wall;		//墙壁

	/// <summary>
	/// Used as the x extent of the ground blocks when deciding which blocks get a side face.
	/// </summary>
	public float m_blockLen;

	private Transform m_transform;
	public Transform GoTransform
	{
		get {return m_transform;}
	}

	private bool m_isTriggerNewMap;		//是否已经触发了New Map
	public bool IsTriggerNewMap
	{
		get {return m_isTriggerNewMap;}
		set {m_isTriggerNewMap = value;}
	}

	private int m_dropNum;

	private bool m_isDead;			//是否已经死亡
	public bool IsDead
	{
		get {return m_isDead;}
	}

	private float m_checkMapOutSideTime;

	private float m_fallTime;

	public float BlockLen
	{
		get {return m_blockLen;}
	}
	
	// Use this for initialization
	void Start () 
	{
		m_transform = this.transform;

		m_isTriggerNewMap = false;

		m_isDead = false;

		m_checkMapOutSideTime = m_checkMapOutSideInterval;

		m_isTriggerLevel = false;

		this.SkinSide();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// 材质侧面
	/// </summary>
	private void SkinSide()
	{
		// leftX starts at 0 and only decreases, so it ends as the smaller of 0 and the lowest
		// block x.
		int leftX = 0;
		Hashtable xyzhash = new Hashtable();

		foreach (Transform _block in m_ground.transform)
		{
			// The key rounds each local coordinate with the format "00". For example, (3, -1, 2)
			// becomes "03-0102", and repeated positions are skipped.
			string _key =
				_block.localPosition.x.ToString("00") +
					_block.localPosition.y.ToString("00") +
					_block.localPosition.z.ToString("00");
			if (xyzhash[_key] != null)
			{
				continue;
			}

			if (_block.localPosition.x < leftX)
			{
				leftX = (int)_block.localPosition.x;
			}

			xyzhash.Add(_key, _block.gameObject);
		}

		//加侧面 =======================================================
		foreach (Transform _block in m_ground.transform)
		{
			// The x position is truncated to an int before the edge tests and the neighbour
			// lookup.
			int _x = (int)_block.localPosition.x;
			
			//只有是第一个方块才加前面墙面 || 只有是最后一个才加后面的墙面
			if(this.name == "Lv0(Clone)" && _x == leftX + m_blockLen - 1)
			{
			}
			else
			{
				// For blocks other than the special Lv0 clone case, blocks at or left of leftX or
				// at or beyond m_blockLen - 1 get no face. Blocks with a neighbour at x+1 also get
				// none.
				if ((_x <= leftX) || (_x >= m_blockLen - 1))
				{
					continue;
				}

				string _key = (_x + 1).ToString("00") +
					_block.localPosition.y.ToString("00") +
					_block.localPosition.z.ToString("00");
				if (xyzhash[_key] != null)
				{
					continue;
				}
			}

			Vector3 pos = _block.position;
			// The face sits 0.51 units along world +x from the block and is turned -90 degrees
			// about y.
			pos.x += 0.51f;
			Quaternion rot = Quaternion.identity;
			rot.eulerAngles = new Vector3(0, -90f, 0);
			GameObject skinSide = Instantiate(LevelArr.Instance.TileSide, pos, rot) as GameObject;
			skinSide.transform.parent = _block;
			// The collider is removed, so the face is visual only and is parented to its block.
			Destroy(skinSide.GetComponent<MeshCollider>());
			
			// Row y 0 uses TileSide1 and rows with |y| of 1 use TileSide2. Faces on other rows
			// keep the prefab's material.
			if(_block.localPosition.y == 0)
			{
				skinSide.GetComponent<MeshRenderer>().sharedMaterial = Theme.Instance.TileSide1[UnityEngine.Random.Range (0, Theme.Instance.TileSide1.Count)];
			} 
			else if (Mathf.Abs(_block.localPosition.y) == 1)
			{
				skinSide.GetComponent<MeshRenderer>().sharedMaterial = Theme.Instance.TileSide2[UnityEngine.Random.Range (0, Theme.Instance.TileSide2.Count)];
			}
		}
		
	}

	private bool m_isTriggerLevel;		//已经触发关卡

	//检查是否已经触发主关卡，有混在一起的东西在出来
	public void CheckTriggerLevel(Transform playerTransform)
	{
		if (m_isTriggerLevel)
		{
			return ;
		}

		// The level triggers only once the player's x is at or past the level's x.
		if (m_transform.position.x > playerTransform.position.x)
		{
			return ;
		}

		// The 10-unit limit is a full 3D distance, not an x gap.
		float distance = Vector3.Distance (m_transform.position, playerTransform.position);
		if (distance <= 10f)
		{
			m_isTriggerLevel = true;
			OnTriggerLevel ();
		}
	}

	//触发关卡处理
	private void OnTriggerLevel()
	{
		OnLevelTriggerListener listener = this.GetComponent<OnLevelTriggerListener> ();
		if (listener == null)
		{
			return ;
		}

		listener.OnLevel = true;
	}

	public void DestroySelf()
	{
		m_isDead = true;

		OnLevelTriggerListener listener = this.GetComponent<OnLevelTriggerListener> ();
		if (listener != null)
		{
			listener.IsDead = true;
		}
	}

	/// <summary>
	/// Gives the block a Rigidbody if it has none and counts down m_dropNum. With m_dropNum at its
	/// default of 0, the first call schedules the level's destruction after 3 s.
	/// </summary>
	private void blockDrop(GameObject go)
	{
		if (go.GetComponent<Rigidbody>() == null)
		{
			go.AddComponent<Rigidbody>();
		}

		m_dropNum--;
		if (m_dropNum <= 0)
		{
			Destroy (this.gameObject, 3f);
		}
	}
}
