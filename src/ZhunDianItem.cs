/*
 * One reward slot. Awake binds its button's click, and each click hands the slot's state, Gold,
 * Power and GameObject to ZhunDianManager.SetTextShow, which grants or refuses the reward.
 */
using UnityEngine;

public class ZhunDianItem : MonoBehaviour {
	public int index;
	public ZhunDianManager ZhunDian;
	public int begin;
	public int end;
	public UIButton GetBtn;
	public UISprite GetBtnSprite;
	public int Gold;
	public int Power;
	public int state;//0尚未开启1已结束2领取3已领取
	void Awake(){
		UIEventListener.Get (GetBtn.gameObject).onClick = OnClickGetBtn;
	}
	void OnClickGetBtn(GameObject go){	
		ZhunDian.SetTextShow (state, Gold, Power,gameObject);
	}
	void Start () {
	
	}
	
	void Update () {
	
	}
}
