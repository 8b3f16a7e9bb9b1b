/*
 * Fades a Spine skeleton from opaque to transparent. Start logs the current alpha, then an iTween
 * value tween from 1 to 0 over one second calls animationUpdate each step to set skeleton.a, and
 * animationComplete at the end.
 */
using UnityEngine;

public class colorTest : MonoBehaviour {

    private SkeletonAnimation mAnimation;

    private float value;

	// Use this for initialization
	void Start () {
        mAnimation = GetComponent<SkeletonAnimation>();
        Debug.Log(mAnimation.skeleton.a);
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 1f, "onupdate", "animationUpdate", "onupdatetarget", gameObject, "onupdateparams", value, "oncomplete", "animationComplete", "oncompletetarget", gameObject));
	}

    void animationUpdate(float value)
    {
        mAnimation.skeleton.a = value;        
    }

    void animationComplete()
    {
        Debug.Log("complete");
    }
}
