using UnityEngine;

public class TutArrow : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }
}
