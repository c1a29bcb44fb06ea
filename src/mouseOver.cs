/*
 * Logs a message each frame the pointer is over this collider.
 */
using UnityEngine;

public class mouseOver : MonoBehaviour {

void OnMouseOver()
{
	Debug.Log("aaya re");
}

}
