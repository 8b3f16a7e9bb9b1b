/*
 * Turns a drag on MGameObject into whole-page moves of the SpringPanel. Each drag event stores its
 * latest delta. On the next hover-in, a leftward delta below -2 moves the target 280 left, as far
 * as -560, and a rightward delta above 2 moves it 280 right, back to 0. Example: target 0 → -280 →
 * -560, then further left swipes are ignored. The delta is then cleared, so one drag gives at most
 * one page step.
 */
using UnityEngine;
// 拖拽控制器
public class DragControl : MonoBehaviour {
	// 弹性面板
	public SpringPanel MSpringPanel;
	
	
	public GameObject MGameObject;
	
	private Vector2 dragDelta;
	
	void Start ()
	{
		dragDelta = Vector2.zero;
		UIEventListener.Get (MGameObject).onDrag = OnDragText;
		UIEventListener.Get (MGameObject).onHover = OnHoverTest;
	}
	/// <summary>
	/// 处理拖拽动画
	/// </summary>
	/// <param name="go"></param>
	/// <param name="state"></param>
	void OnHoverTest (GameObject go, bool state)
	{
		if (!state)
				return;
		if (dragDelta.x < -2 && MSpringPanel.target.x > -560) {
			
				MSpringPanel.target.x -= 280;
				MSpringPanel.enabled = true;
				
		} else if (dragDelta.x > 2 && MSpringPanel.target.x < -1) {
				
				MSpringPanel.target.x += 280;
				MSpringPanel.enabled = true;
		}
		dragDelta = Vector2.zero;
	}
	/// <summary>
	/// 记录位置
	/// </summary>
	/// <param name="go"></param>
	/// <param name="delta"></param>
	void OnDragText (GameObject go, Vector2 delta)
	{
			dragDelta = delta;
	}
	
	void Update ()
	{
	
	}
}
