/*
 * Maps the primary pointer to the player car each frame. While the pointer is held, thrust is on,
 * and when it is released the car spins. Input is ignored over UI elements and on the home and
 * game-over screens.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayerInput : MonoBehaviour
{

     Player m_carControl;

    // Use this for initialization
    void Start ()
    {
        m_carControl = GetComponent<Player>();
    }
	
	// Update is called once per frame
	void Update ()
	{
		if (EventSystem.current.IsPointerOverGameObject ()) {
			return;
		}

        // Input passes through in both the Ready and On states, so a press during Ready already
        // moves the car.
        if(GameManager.Instance.GameStatus == GameManager.GameStatusType.GameHome ||GameManager.Instance.GameStatus == GameManager.GameStatusType.GameOver)
        {
            return;
        }

	    // Begin or end is called every frame, not only on change. The car methods only set values,
	    // so repeating them has no further effect.
	    if (Input.GetMouseButton(0))
	    {
			if (m_carControl != null)
			{
				m_carControl.DoBeginMove();
			}
	    }
	    else
	    {
			if (m_carControl != null)
			{
				m_carControl.DoEndMove();
			}
	    }
	}
}
