using UnityEngine;

/// <summary>
/// Attached to a vehicle object; it changes nothing per frame.
/// </summary>
public class rotatevehicle : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
