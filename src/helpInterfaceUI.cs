/*
 * Sets up a help screen with four categories of help entries, each shown on its own draggable
 * panel. Awake binds the back button and four left/right button pairs, and caches the UIGrid on
 * each of the four parent transforms. Start plays an opening scale tween on obGameObject, then
 * fills the grids from Global.Helps. Button pair n (1 to 4) moves MDragScriptHelps[n-1], so the
 * array needs at least four entries. Back loads the system scene asynchronously.
 */
using UnityEngine;

public class helpInterfaceUI : MonoBehaviour {
	/// <summary>
	/// 返回按钮
	/// </summary>
	public GameObject BackBtn;
	/// <summary>
	/// 左边按钮
	/// </summary>
	public GameObject LeftBtn1;
	public GameObject LeftBtn2;
	public GameObject LeftBtn3;

	/// <summary>
	/// 右边按钮
	/// </summary>
	public GameObject RightBtn1;
	public GameObject RightBtn2;
	public GameObject RightBtn3;
	
	public GameObject LeftBtn4;
	public GameObject RightBtn4;
	public GameObject HelpPrefab;
	public GameObject obGameObject;
	/// <summary>
	/// 载体
	/// </summary>
	public Transform slowTransform;
	public Transform attachTransform;
	public Transform buffTransform;
	public Transform actionTransform;
	/// <summary>
	/// 滑动界面脚本
	/// </summary>
	public DragScriptHelp[] MDragScriptHelps;
	/// <summary>
	/// 组件
	/// </summary>
	private UIGrid slowUiGrid;
	private UIGrid attachUiGrid;
	private UIGrid buffUiGrid;
	private UIGrid actionUiGrid;
	/// <summary>
	/// The grids are cached here so they already exist when InitializeMethod, called from Start,
	/// sets repositionNow on them. If a transform has no UIGrid, its field stays null.
	/// </summary>
	void Awake () {
		UIEventListener.Get (BackBtn).onClick = BtnBack;
		UIEventListener.Get (LeftBtn1).onClick = BtnLeft1;
		UIEventListener.Get (LeftBtn2).onClick = BtnLeft2;
		UIEventListener.Get (LeftBtn3).onClick = BtnLeft3;
		UIEventListener.Get (RightBtn1).onClick = BtnRight1;
		UIEventListener.Get (RightBtn2).onClick = BtnRight2;
		UIEventListener.Get (RightBtn3).onClick = BtnRight3;
		UIEventListener.Get (LeftBtn4).onClick=BtnLeft4;
		UIEventListener.Get (RightBtn4).onClick=BtnRight4;


		slowUiGrid=slowTransform.GetComponent<UIGrid>();
		attachUiGrid=attachTransform.GetComponent<UIGrid>();
		buffUiGrid=buffTransform.GetComponent<UIGrid>();
		actionUiGrid=actionTransform.GetComponent<UIGrid>();
	}
	/// <summary>
	/// 右边按钮响应
	/// </summary>
	/// <param name="go.">Go.</param>
	void BtnRight4(GameObject go)
	{
		AudioController.Play ("24001");
		Vector2 temp = new Vector2 (0.5f, 0);
		// A positive x of 0.5 moves the fourth panel the opposite way from BtnLeft4's -0.5.
		MDragScriptHelps [3].MovePanel (temp);
	}


	/// <summary>
	/// 左边按钮响应
	/// </summary>
	/// <param name="go.">Go.</param>
	void BtnLeft4(GameObject go)
	{
		AudioController.Play ("24001");
		Vector2 temp = new Vector2 (-0.5f, 0);
		MDragScriptHelps [3].MovePanel (temp);
	}
	// Use this for initialization
	void Start () {
		// The x scale shrinks to 0.01 over 0.2 seconds, and the finish callback scales it back to
		// one over another 0.2 seconds, so the whole effect lasts 0.4 seconds.
		TweenScale tweenScale = TweenScale.Begin (obGameObject, 0.2f, new Vector3 (0.01f, 1f, 1f));
		tweenScale.onFinished += delegate(UITweener tween) {
			TweenScale.Begin (obGameObject, 0.2f, Vector3.one);
			};
		InitializeMethod ();
	}
	/// <summary>
	/// 返回今按钮响应
	/// </summary>
	/// <param name="mbackBtn">Mbacb.</param>
	void BtnBack(GameObject mbackBtn)
	{
		AudioController.Play ("24001");
		Application.LoadLevelAsync ("015systemInterface");

	}
	/// <summary>
	/// 左边按钮响应
	/// </summary>
	/// <param name="mBtnLeft1"></param>
	void BtnLeft1(GameObject mBtnLeft1)
	{
		AudioController.Play ("24001");
		Vector2 temp = new Vector2 (-0.5f, 0);
		MDragScriptHelps [0].MovePanel (temp);
	}
	void BtnLeft2(GameObject mBtnLeft2)
	{
		AudioController.Play ("24001");
		Vector2 temp = new Vector2 (-0.5f, 0);
		MDragScriptHelps [1].MovePanel (temp);
	}
	void BtnLeft3(GameObject mBtnLeft3)
	{
		AudioController.Play ("24001");
		Vector2 temp = new Vector2 (-0.5f, 0);
		MDragScriptHelps [2].MovePanel (temp);
	}

	/// <summary>
	/// 右边按钮响应
	/// </summary>
	/// <param name="mBtnRight1.">M button right1.</param>
	void BtnRight1(GameObject mBtnRight1)
	{
		AudioController.Play ("24001");
		Vector2 temp = new Vector2 (0.5f, 0);
		MDragScriptHelps [0].MovePanel (temp);
	}
	void BtnRight2(GameObject mBtnRight2)
	{
		AudioController.Play ("24001");
		Vector2 temp = new Vector2 (0.5f, 0);
		MDragScriptHelps [1].MovePanel (temp);
	}
	void BtnRight3(GameObject mBtnRight3)
	{
		AudioController.Play ("24001");
		Vector2 temp = new Vector2 (0.5f, 0);
		MDragScriptHelps [2].MovePanel (temp);
	}
	/// <summary>
	/// 初始化相应的帮助界面
	/// </summary>
	void InitializeMethod()
	{
		//遍历帮助字典
		foreach (UiHelp mUiHelp in Global.Helps.Values) {

			// One prefab instance is made per help entry. Its Type string picks the parent: "0",
			// "1", "2" or "3". Any other Type leaves the instance unparented at the scene root.
			GameObject go=Instantiate(HelpPrefab) as GameObject;
			go.name=mUiHelp.ID;
			if(mUiHelp.Type.Equals("0"))
			{
				go.transform.parent=slowTransform;
			}
			else if(mUiHelp.Type.Equals("1"))
			{
				go.transform.parent=attachTransform;
			}

			else if(mUiHelp.Type.Equals("2"))
			{
				go.transform.parent=buffTransform;
			}

			else if(mUiHelp.Type.Equals("3"))
			{
				go.transform.parent=actionTransform;
			}
			// Setting parent keeps the world transform, so the local position and scale change
			// with it. Resetting them makes each entry match its grid's space.
			go.transform.localPosition=Vector3.zero;
			go.transform.localScale=Vector3.one;
		}

		// The flags are set after every entry is parented, so each grid lays out all of its
		// children in one pass on its next update.
		slowUiGrid.repositionNow = true;
		attachUiGrid.repositionNow = true;
		buffUiGrid.repositionNow = true;
		actionUiGrid.repositionNow = true;
	}
	

}
