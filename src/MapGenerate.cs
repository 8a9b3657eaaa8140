using UnityEngine;
/// <summary>
/// Entering this object's trigger has no effect.
/// </summary>
public class MapGenerate : MonoBehaviour
{

	void Start ()
	{
       
    }
	
	void Update ()
	{
	
	}

	private void OnTriggerEnter(Collider other)
	{
    }
}
