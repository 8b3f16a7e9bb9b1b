/*
 * Makes an arrow bob: at Awake its TweenPosition is set to run from Vector3Y above its placed
 * local position down to that position.
 */
using UnityEngine;
// 箭头动画类
public class ArrowsManager : MonoBehaviour {
	// 起始位置
	private Vector3 fromVector3;
	// 结束位置
	private Vector3 toVector3;
	// 上下偏移量
	public float Vector3Y;
	
	private TweenPosition mTweenPosition;
	
	
	void Awake ()
	{
		mTweenPosition = GetComponent<TweenPosition> ();
		toVector3 = transform.localPosition;
		fromVector3 = new Vector3 (toVector3.x, toVector3.y + Vector3Y, toVector3.z);
		mTweenPosition.from = fromVector3;
		mTweenPosition.to = toVector3;
	}
}
