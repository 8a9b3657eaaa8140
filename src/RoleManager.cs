/*
 * Persistent singleton that spawns the chosen player car from Resources under the stage and points
 * the main camera at it. On Start it picks a random car if none is set. For returning users it may
 * switch to a dim, spotlit scene. CurP1Transform is the position other scripts use for the score
 * and the death height check.
 */
using UnityEngine;
using System.Collections.Generic;
public class RoleManager : MonoBehaviour
{
    private const int c_RoleMax = 6;

    public static RoleManager Instance = null;

    void Awake () {
        if (Instance != null) {
			Debug.LogError ("More than one RoleManager found in the scene");
			return;
		}
        DontDestroyOnLoad(this.gameObject);
        m_RoleList = new List<GameObject>();
		Instance = this;
	}

	public Transform CurP1Transform {
		get {
			return m_curP1Transform;
		}
	}

	public Light DirectionalLight;

	private Transform m_curP1Transform;
	private GameObject m_curP1;
    private GameObject m_curP2;

    private List<GameObject> m_RoleList;

	public int CurRoleIndex;
	public float CurRolePosY;
	public float playerScale=0.75f;

    void Start ()
    {
		// Zero means no car is chosen. The draw then picks 1..6, one per Player_1..Player_6.
		if (CurRoleIndex == 0) {
			CurRoleIndex = Random.Range (1, c_RoleMax + 1);
		}
		ChangeP1(CurRoleIndex);
		// Random.Range(0,100) returns 0 to 99, so "> 50" passes for 49 values of 100. New users
		// never get this lighting.
		if (!LocalDatalManager.Instance.IsNewUser
		    &&  Random.Range(0,100) > 50) 
		{
			// Both branches dim the sun to 0.2 and raise the car's spotlight to local y 5.9 at
			// intensity 3, in the same colour. They differ only in the light's range, 50 or 10.
			if (Random.Range (0, 100) > 50) {
				DirectionalLight.intensity = 0.2f;
			
				Vector3 tempPos=m_curP1.GetComponent<Player> ().GroundSpotLight.transform.localPosition;
				tempPos.y=5.9f;
				m_curP1.GetComponent<Player> ().GroundSpotLight.transform.localPosition=tempPos;



				m_curP1.GetComponent<Player> ().GroundSpotLight.GetComponent<Light> ().intensity = 3f;
				m_curP1.GetComponent<Player> ().GroundSpotLight.GetComponent<Light> ().range =50;
				m_curP1.GetComponent<Player> ().GroundSpotLight.GetComponent<Light> ().color =new Color(1f,0f,0.6f,1f);

			} else {
				DirectionalLight.intensity = 0.2f;

				Vector3 tempPos=m_curP1.GetComponent<Player> ().GroundSpotLight.transform.localPosition;
				tempPos.y=5.9f;
				m_curP1.GetComponent<Player> ().GroundSpotLight.transform.localPosition=tempPos;
				
				
				
				m_curP1.GetComponent<Player> ().GroundSpotLight.GetComponent<Light> ().intensity =3f;
				m_curP1.GetComponent<Player> ().GroundSpotLight.GetComponent<Light> ().range = 10;
				m_curP1.GetComponent<Player> ().GroundSpotLight.GetComponent<Light> ().color =new Color(255/255f,0/255f,153/255f,1f);
				}
			// The wall light is turned on in both cases, so any returning user who gets the dim
			// scene also gets it.
			m_curP1.GetComponent<Player> ().WallLight.SetActive (true);
		}

		// ChangeP1 also sets it, so CurP1Transform follows each new car.
		m_curP1Transform = m_curP1.transform;
    }

	

    public void ChangeP1(int index)
    {
        if (m_curP1)
        {
            // Choosing the car that is already spawned does nothing, so the same car is never
            // destroyed and rebuilt.
            if (CurRoleIndex == index)
			{
				return;
			}
            // Destroy takes effect at the end of the frame, so for that frame the old and new cars
            // both exist.
            Destroy(m_curP1);
        }
        CurRoleIndex = index;
        
		Quaternion initRotation = Quaternion.identity;
		Vector3 initPosition;
		// New users spawn at x = 13 facing 90 degrees, and returning users at x = 4.5 facing 215
		// degrees.
		if (LocalDatalManager.Instance.IsNewUser) {
			initPosition=new Vector3(13,2,0);
			initRotation.eulerAngles = new Vector3(0,90,0);
		}else{
			initPosition=new Vector3(4.5f,2,0);
			initRotation.eulerAngles = new Vector3(0,215,0);
		}

        m_curP1 = Instantiate(Resources.Load("Player/Player_"+index, typeof(GameObject)), initPosition, initRotation) as GameObject;
		m_curP1.transform.SetParent (ConfigManager.Instance.GameStage.transform);

        m_curP1Transform = m_curP1.transform;
        m_curP1.SetActive(true);
        // Scale and physics flags are forced after spawning so that every car prefab behaves the
        // same whatever its own settings.
        m_curP1.transform.localScale = new Vector3(playerScale,playerScale,playerScale);
        m_curP1.GetComponent<Rigidbody>().useGravity=true;
        m_curP1.GetComponent<Rigidbody>().isKinematic=false;
		// New users get a car that does not spin. It only turns again after OpenRota is called.
		if (LocalDatalManager.Instance.IsNewUser) {
			m_curP1.GetComponent<Player>().CloseRota();
		}
        Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().Target = m_curP1.transform;
    }

    public List<GameObject> RoleList
    {
        get
        {
            return m_RoleList;
        }
    }

	public GameObject CurP1
    {
        get
        {
            return m_curP1;
        }
        set
        {
            m_curP1 = value;
        }
    }

    public GameObject CurP2
    {
        get
        {
            return m_curP2;
        }
        set
        {
            m_curP2 = value;
        }
    }
}
