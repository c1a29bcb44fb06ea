/*
 * When enabled, the object's x is tweened to 0.25 over 0.2 seconds; when disabled, it snaps back
 * to x 1.21.
 */
using UnityEngine;

public class crashTween : MonoBehaviour {
    Vector3 _playPos = new Vector3(0.25f, 0.03f, 1.45f);
	void OnEnable () {
       
                iTween.MoveTo(gameObject, iTween.Hash("x", _playPos.x, "time", 0.2f, "easetype", "easeInStrong"));
	}
    void OnDisable()
    {
        gameObject.transform.position = new Vector3(1.21f, 0.21f, 1.45f);
    }
}
