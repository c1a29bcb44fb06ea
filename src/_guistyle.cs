using UnityEngine;

/// <summary>
/// Only carries a GUIStyle set in the Inspector; it has no behaviour.
/// </summary>
public class _guistyle : MonoBehaviour {
    public GUIStyle gangamstyle;
	// Use this for initialization
	void Start () 
    {

	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
