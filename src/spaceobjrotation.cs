using UnityEngine;

public class spaceobjrotation : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Each second turns 1 degree about Y and minus 10 about Z, independent of frame rate.
        transform.Rotate(0, Time.deltaTime, -10 * Time.deltaTime);
    }
}
