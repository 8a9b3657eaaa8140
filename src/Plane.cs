using UnityEngine;

/// <summary>
/// In global-namespace code this name takes precedence over UnityEngine.Plane, which then needs its
/// full name.
/// </summary>
public class Plane : MonoBehaviour
{

    
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    void OnTriggerEnter(Collider other)
    {
       
    }
}
