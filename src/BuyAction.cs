/*
 * Runs the screen where items are bought before a level starts. Awake publishes the instance as
 * BuyAction.Init, wires the buttons and turns on free mode when the saved "Gift" string holds the
 * fixed code. Start resets the Global purchase totals and then creates one ActionManager tile per
 * item tied to the current level. Each tile registers itself and may select itself at its own
 * Start. The buttons select all items, go back, pay and load the game scene, or place an order
 * through gunshiTest.
 */
using UnityEngine;
// 购买道具界面类
public class BuyAction : MonoBehaviour {
	// 是否开始游戏
	public  bool is_start ;
	// 面板节点
	public Transform PanelTransform;
	//静态单例对象
	public static BuyAction Init;
	// 道具预制件
	public GameObject actionPrefab;
	// 购买按钮
	public GameObject buyNstartBtnGameObject;
	//返回按钮
	public GameObject BackBtnGameObject;
	// 全部购买按钮
	public GameObject AllBuyGameObject;
	
	public GameObject btnLottery;
	// 商城按钮
	public GameObject shopView;
	//道具节点
	public Transform actionTransform;
	// 道具宫格
	private UIGrid actionUiGrid;
	// 数字显示
	private StringToNumimage mStringToNumimage;
	// 花费的钱
	public StringToNumimage CostStringToNumimage;
	// 普通动画
	public SkeletonAnimation putongSkeletonAnimation;
	// 特殊动画
	public SkeletonAnimation teshuSkeletonAnimation;
	// 名称
	public UILabel nameLabel;
	
	public GameObject  HandGameObject;
	// 手指动画位置数组
	public Transform[] Trans;
	// 第几个
	private int index;
	
	// 提示信息
	public GameObject Tips;
	
	// 通用方法近
	private GlobalMethod mGlobalMethod;
	
	[HideInInspector]
	public bool isFree;
	public GameObject isFreeTag;

	void Awake ()
	{
	
		// Static, so that tiles can reach SetAnimation and SetHandPosition. Any later-awakened
		// instance replaces this one.
		Init = this;
		actionUiGrid = actionTransform.GetComponent<UIGrid> ();
		mStringToNumimage = GetComponent<StringToNumimage> ();
		mGlobalMethod = GetComponent<GlobalMethod>();

		UIEventListener.Get (buyNstartBtnGameObject).onClick = ClickBuyStart;
		UIEventListener.Get (BackBtnGameObject).onClick = ClickBack;
		UIEventListener.Get (AllBuyGameObject).onClick = ClickAllBuy;
		UIEventListener.Get (btnLottery).onClick = OnLottery;

		NGUITools.SetActive(isFreeTag,false);
		if(PlayerPrefs.HasKey("Gift")){
			string gifts = PlayerPrefs.GetString("Gift");
			if(gifts.Contains("30000824934006")){
				isFree = true;
				NGUITools.SetActive(isFreeTag,true);
			}
		}
	}

	/// <summary>
	/// 发起支付
	/// </summary>
	/// <param name="go"></param>
	void OnLottery (GameObject go)
	{
		
		// Needs a "Main Camera2" object with a gunshiTest component in the scene.
		gunshiTest iap=GameObject.Find("Main Camera2").GetComponent<gunshiTest>();
		iap.Order("30000824934014");
	}
	// 全部购买
	void ClickAllBuy (GameObject go)
	{
		// is_start blocks this button while the buy-and-start transition is running.
		if (!is_start) {
			if (!isFree) {
				
				// Checks against the price of every item, including ones already selected; free
				// mode skips the check.
				if (Global.AllBuyMoney > Global.CurrentRole.money) {
					WindowConstans.windowList.Add (WindowConstans.GOLD_ERROR);
					return;
				}
				
			}
			// Each tile adds its own price to actionGold, so the displays are refreshed once after
			// the loop.
			for (int i = 0, size = Global.ActionManagers.Count; i < size; i++) {
				
				Global.ActionManagers [i].BuyAllAction ();
				
			}
			AudioController.Play ("24002");
			CostStringToNumimage.SetNumToImage (Global.actionGold.ToString ());
			int currentGolds = Global.CurrentRole.money - Global.actionGold;
			mStringToNumimage.SetNumToImage (currentGolds.ToString ());
		}
	}
	// 返回
		
	void ClickBack (GameObject go)
	{
		if (!is_start) {
			AudioController.Play ("24001");

			// During the tutorial Back does nothing; Start also hides the button then.
			if(Global.noLevel==99&&Global.LoadOnce==0){
				return ;
			}
			Application.LoadLevelAsync ("03mainView");
		}
	}
	
	// 购买并开始
	void ClickBuyStart (GameObject go)
	{
		// Set first so the other buttons ignore clicks until the fade finishes.
		is_start = true;
		Global.BoxNum = 0;
		AudioController.Play ("24001");
		if(isFree){
			
		}else{
			// Money is deducted only when it covers the total; otherwise the balance stays
			// unchanged and the level still starts.
			if (Global.CurrentRole.money >= Global.actionGold) {
				
				Global.CurrentRole.money -= Global.actionGold;
				
			}
		}
		mStringToNumimage.SetNumToImage (Global.CurrentRole.money.ToString());

		NGUITools.SetActive (Tips, true);

		// After a 0.5 s fade-in of Tips, one power is spent unless PowerUI is in its ShowTime
		// state. Then is_start is cleared and "06gameAnimate" loads.
		TweenAlpha.Begin (Tips, 0.5f, 1).onFinished = delegate(UITweener tween) {
			
			if(PowerUI.BtnState==PowerUI.State.ShowTime){
				
				
			}else{
				Global.CurrentRole.power--;
			}
			is_start = false;
			
			Application.LoadLevelAsync ("06gameAnimate");
		
		};
		
		// When every tile on the screen is selected, BuyNum goes up and is saved under "buyNum".
		if (Global.ActionBuyList.Count == Global.ActionManagers.Count) {
			Global.BuyNum ++;
			PlayerPrefs.SetInt("buyNum",Global.BuyNum);
		}
	
	}
	

	void Start ()
	{
		// These resets run before InitializeAction creates the tiles, so the tiles' own Start
		// calls build the totals from zero.
		Global.ActionManagers.Clear ();
		Global.AllBuyMoney=0;
		Global.playingGold=0;
		Global.RewardGold=0;
		Global.actionGold=0;
		
		mStringToNumimage.SetNumToImage (Global.CurrentRole.money.ToString ());
		CostStringToNumimage.SetNumToImage (Global.actionGold.ToString ());
		putongSkeletonAnimation.animationName = "paobu";

		NGUITools.SetActive (teshuSkeletonAnimation.gameObject, false);
		InitializeAction ();

		index = 0;

		if (Global.noLevel == 99 && Global.LoadOnce == 0) {
			
			NGUITools.SetActive (HandGameObject, true);
			NGUITools.SetActive(BackBtnGameObject,false);
			SetHandPosition ();
			
		} else {

			NGUITools.SetActive (HandGameObject, false);

		}
	}
	
	void Update ()
	{

	}

	/// <summary>
	///  初始化道具
	/// </summary>
	private void InitializeAction ()
	{
		
		int madeCount = 0;
		Global.ActionBuyList.Clear ();
		
		GameObject go = null;
		foreach (UiAction mUiAction in Global.Actions.Values) {
			
			// Customs is read as a comma-separated list of level numbers, and only values that
			// contain a comma are split. Example: "3,7" with noLevel 7 creates a tile named with
			// the item ID.
			if (mUiAction.Customs.Contains (",")) {
				string[] levelIds = mUiAction.Customs.Split (',');
				foreach (string levelId in levelIds) {
					
					if (levelId.Equals (Global.noLevel.ToString ())) {
						go = Instantiate (actionPrefab) as GameObject;
						go.name = mUiAction.ID;
						go.transform.parent = actionTransform;
						go.transform.localPosition = Vector3.zero;
						go.transform.localScale = Vector3.one;
						// madeCount marks only the first tile created as isFirst.
						if (madeCount == 0) {
							
							ActionManager actionManager = go.GetComponent<ActionManager> ();
							actionManager.isFirst = true;
							madeCount++;

						}
					}
				}
			}
		}
		// Asks the grid to lay out the new children.
		actionUiGrid.repositionNow = true;
		go = null;
	}

	/// <summary>
	/// 设置动画
	/// </summary>
	/// <param name="mUiAction">M UI action.</param>
	public void SetAnimation (UiAction mUiAction)
	{
		// The named skeleton is reset by clearing its animation name and disabling it, then given
		// the new name and re-enabled, while the other skeleton is hidden. Any other name changes
		// neither skeleton but still updates the label.
		if (mUiAction.SkeletionName.Equals ("putong")) {
			putongSkeletonAnimation.animationName = null;
			putongSkeletonAnimation.gameObject.SetActive (false);
			putongSkeletonAnimation.animationName = mUiAction.AnimationName;
			NGUITools.SetActive (putongSkeletonAnimation.gameObject, true);
			NGUITools.SetActive (teshuSkeletonAnimation.gameObject, false);
		} else if (mUiAction.SkeletionName.Equals ("teshu")) {
			teshuSkeletonAnimation.animationName = null;
			teshuSkeletonAnimation.gameObject.SetActive (false);
			teshuSkeletonAnimation.animationName = mUiAction.AnimationName;
			NGUITools.SetActive (teshuSkeletonAnimation.gameObject, true);
			NGUITools.SetActive (putongSkeletonAnimation.gameObject, false);
		}
		nameLabel.text = mUiAction.Name;
	}
	
	/// <summary>
	/// 设置手指位置
	/// </summary>
	public void SetHandPosition ()
	{


		// Stops after four steps. Each step tweens the hand over 0.5 s to the next target, 30
		// units lower in z.
		if (index >= 4) {

			return;

		}
		Vector3 to = new Vector3 (Trans [index].localPosition.x, Trans [index].localPosition.y, Trans [index].localPosition.z-30);
		TweenPosition.Begin (HandGameObject, 0.5f, to);
		index ++;


	}
}
