/*
 * Runs a three-page level selector on an NGUI SpringPanel. Each horizontal drag on the level
 * buttons or on the strip springs the panel one 320-unit page, so it rests at 0, -320 or -640.
 * Start colours each level sprite white when Global.CurrentRole.completeList shows that level
 * unlocked, and the click handlers later test only that white colour. On Next, the page the panel
 * rests on sets Global.levels, a difficulty window is instantiated under Contents and this
 * selector destroys itself; a locked page instead shows a two-second tip made from levelTipPrefab.
 * All four drag handlers share isDrop, and every tip-showing handler shares the two tip flags.
 */
using UnityEngine;
using System.Collections;


public class mainView_007_panel_scene_new : MonoBehaviour 
{
    GameObject startPanel;
	public GameObject btnStartBack;				//返回按钮
	public GameObject btnStartNext;				//下一步按钮
	public GameObject dragNor;					//显示三个button栏
	public GameObject NoUnNoMixTipPrefab;				//没有进行两两消除的提示的预制体
	
	public SpringPanel startSpringPanelNor;				//Nor模式的普通弹动面板
	public GameObject btnLevel1;					//第一关
	public GameObject btnLevel2;					//第二关
	public GameObject btnLevel3;					//第三关
	UISprite LevelOneUiSprite;						//button上面的大图标
	UISprite LevelTwoUiSprite;
	UISprite LevelThreeUiSprite;
	 /// <summary>
	 /// Taken from mainviewUI.Init in Awake, so that must already be set up when this selector
	 /// wakes.
	 /// </summary>
	 GameObject mainViewStartLevelsWindows;			//不同难度选择框
	 GameObject mainviewPanel;						//主界面
	public GameObject firstGameObject;
	public GameObject firstGameObject2;
	GameObject mainViewfirstGameObject;

	public GameObject levelTipPrefab;				//选择关卡的提示
	/// <summary>
	/// True while a tip is being shown; a locked press starts another ShowLevelTip only when this
	/// is false.
	/// </summary>
	bool levelTipState;
	/// <summary>
	/// Set once the tip prefab has been instantiated; later locked presses reuse levelTipGameObject
	/// instead of making another copy.
	/// </summary>
	bool levelTipInstantiateState;
	/// <summary>
	/// The single tip copy made by the first locked press; its Tips child sprite is cached in
	/// levelTipUiSprite.
	/// </summary>
	GameObject levelTipGameObject;
	UISprite levelTipUiSprite;
	
	/// <summary>
	/// Shared lock for all four drag handlers: true from the start of a page move until its
	/// SpringPanel reports onFinished, so the many onDrag calls of one gesture move the panel only
	/// one page.
	/// </summary>
	bool isDrop;
	public GameObject Level2LockGameObject;			//第二关锁住的游戏Object
	public GameObject Level3LockGameObject;			//第三关锁住的游戏Object
	
	void Awake()
	{
		// These sprite colours act as the unlock flags: Start turns them white and every click
		// handler compares them with Color.white.
		this.LevelOneUiSprite = this.btnLevel1.GetComponent<UISprite>();	//将button上的Sprite存起来
		this.LevelTwoUiSprite = this.btnLevel2.GetComponent<UISprite>();
		this.LevelThreeUiSprite = this.btnLevel3.GetComponent<UISprite>();
		
		mainViewStartLevelsWindows = mainviewUI.Init.mainViewStartLevelsWindows;
		mainviewPanel = mainviewUI.Init.mainviewPanel;
		
		
		UIEventListener.Get(this.btnStartBack).onClick = new UIEventListener.VoidDelegate(this.BackBtnGameObjectOnClick);
		UIEventListener.Get(this.btnStartNext).onClick = new UIEventListener.VoidDelegate(this.NextBtnGameObjectOnClick);
		// Drag is hooked on each level button as well as on the strip, so a swipe that starts on
		// any of them pages the panel; all four handlers behave the same.
		UIEventListener.Get(this.btnLevel1).onDrag = new UIEventListener.VectorDelegate(this.OnDragLevel1);		//将我们button加上拖动的监听

		UIEventListener.Get(this.btnLevel2).onDrag = new UIEventListener.VectorDelegate(this.OnDragLevel2);

		UIEventListener.Get(this.btnLevel3).onDrag = new UIEventListener.VectorDelegate(this.OnDragLevel3);

		UIEventListener.Get(this.dragNor).onDrag = new UIEventListener.VectorDelegate(this.OnDragNor);
		
		
	}

	private void OnDragLevel3(GameObject go, Vector2 delta)
	{
		// Near-zero horizontal movement returns before isDrop is touched, so a tiny or vertical
		// drag neither moves the panel nor takes the lock.
		if (Mathf.Abs(delta.x)<0.1f)
		{
			return;
		}
		Vector3 v3 = startSpringPanelNor.transform.localPosition;
		// Only the first qualifying onDrag of a gesture acts; later calls find isDrop set and do
		// nothing until the spring finishes.
		if (!this.isDrop)
		{
			this.isDrop = true;
			if (delta.x < 0f)
			{
				// A leftward drag shows the next page. Example: at -320 the target becomes -640;
				// at -640 the panel is already on the last page, so the lock is released at once
				// and nothing moves.
				if (this.startSpringPanelNor.transform.localPosition.x <= -640f)
				{
					this.isDrop = false;
					return;
				}
				// Target is the current x minus 320 with y and z kept; 30 is the strength passed
				// to SpringPanel.Begin.
				SpringPanel springPanel = SpringPanel.Begin(startSpringPanelNor.gameObject, new Vector3(v3.x - 320, v3.y, v3.z), 30);	//进行弹动动画
				// isDrop is cleared only here, when the spring arrives, which limits each gesture
				// to one page.
				springPanel.onFinished = delegate()
				{
					this.isDrop = false;
				};
			}
			else
			{
				// A rightward drag at x 0 is already on the first page, so the lock is released
				// and the drag is dropped.
				if (this.startSpringPanelNor.transform.localPosition.x >= 0f)
				{
					this.isDrop = false;
					return;
				}
				SpringPanel springPanel = SpringPanel.Begin(startSpringPanelNor.gameObject, new Vector3(v3.x + 320, v3.y, v3.z), 30);	//进行弹动动画
				springPanel.onFinished = delegate()
				{
					this.isDrop = false;
				};
			}
		}
	}


	/// <summary>
	/// Same paging rules as OnDragLevel3, with the same bounds and the shared isDrop.
	/// </summary>
	private void OnDragLevel2(GameObject go, Vector2 delta)
	{
		if (Mathf.Abs(delta.x)<0.1f)
		{
			return;
		}
		Vector3 v3 = startSpringPanelNor.transform.localPosition;
		if (!this.isDrop)
		{
			this.isDrop = true;
			if (delta.x < 0f)
			{
				if (this.startSpringPanelNor.transform.localPosition.x <= -640f)
				{
					this.isDrop = false;
					return;
				}
				SpringPanel springPanel = SpringPanel.Begin(startSpringPanelNor.gameObject, new Vector3(v3.x - 320, v3.y, v3.z), 30);	//进行弹动动画
				springPanel.onFinished = delegate()
				{
					this.isDrop = false;
				};
			}
			else
			{
				if (this.startSpringPanelNor.transform.localPosition.x >= 0f)
				{
					this.isDrop = false;
					return;
				}
				SpringPanel springPanel = SpringPanel.Begin(startSpringPanelNor.gameObject, new Vector3(v3.x + 320, v3.y, v3.z), 30);	//进行弹动动画
				springPanel.onFinished = delegate()
				{
					this.isDrop = false;
				};
			}
		}
	}


	/// <summary>
	/// Same paging rules as OnDragLevel3, with the same bounds and the shared isDrop.
	/// </summary>
	private void OnDragLevel1(GameObject go, Vector2 delta)
	{
		if (Mathf.Abs(delta.x)<0.1f)
		{
			return;
		}
		Vector3 v3 = startSpringPanelNor.transform.localPosition;
		if (!this.isDrop)
		{
			this.isDrop = true;
			if (delta.x < 0f)
			{
				if (this.startSpringPanelNor.transform.localPosition.x <= -640f)
				{
					this.isDrop = false;
					return;
				}
				SpringPanel springPanel = SpringPanel.Begin(startSpringPanelNor.gameObject, new Vector3(v3.x - 320, v3.y, v3.z), 30);	//进行弹动动画
				springPanel.onFinished = delegate()
				{
					this.isDrop = false;
				};
			}
			else
			{
				if (this.startSpringPanelNor.transform.localPosition.x >= 0f)
				{
					this.isDrop = false;
					return;
				}
				SpringPanel springPanel = SpringPanel.Begin(startSpringPanelNor.gameObject, new Vector3(v3.x + 320, v3.y, v3.z), 30);	//进行弹动动画
				springPanel.onFinished = delegate()
				{
					this.isDrop = false;
				};
			}
		}
	}

	/// <summary>
	/// Same paging rules as the level handlers, for drags that start on the strip.
	/// </summary>
	private void OnDragNor(GameObject go, Vector2 delta)
	{
		if (Mathf.Abs(delta.x)<0.1f)
		{
			return;
		}
		Vector3 localPosition = startSpringPanelNor.transform.localPosition;
		if (!this.isDrop)
		{
			this.isDrop = true;
			if (delta.x < 0f)
			{
				if (this.startSpringPanelNor.transform.localPosition.x <= -640f)
				{
					this.isDrop = false;
					return;
				}
				SpringPanel springPanel = SpringPanel.Begin(startSpringPanelNor.gameObject, new Vector3(localPosition.x - 320, localPosition.y, localPosition.z), 30);	//进行弹动动画
				springPanel.onFinished = delegate()
				{
					this.isDrop = false;
				};
			}
			else
			{
				if (this.startSpringPanelNor.transform.localPosition.x >= 0f)
				{
					this.isDrop = false;
					return;
				}
				SpringPanel springPanel = SpringPanel.Begin(startSpringPanelNor.gameObject, new Vector3(localPosition.x + 320, localPosition.y, localPosition.z), 30);	//进行弹动动画
				springPanel.onFinished = delegate()
				{
					this.isDrop = false;
				};
			}
		}
	}


	
	void Start() 
	{

		// Level 1 opens for a role with an empty completeList or one holding an entry under key
		// "1".
		if (Global.CurrentRole.completeList.Count == 0 || Global.CurrentRole.completeList.ContainsKey("1"))
		{
			this.LevelOneUiSprite.color = Color.white;
		}
		
		// Level 2 unlocks when the entry under "1" holds at least 6 items; with 5 its sprite keeps
		// its inspector colour and Level2LockGameObject stays active.
		if (Global.CurrentRole.completeList != null && Global.CurrentRole.completeList.ContainsKey("1") && Global.CurrentRole.completeList["1"].Count >= 6)		//通过第一关解锁第二关
		{
			this.LevelTwoUiSprite.color = Color.white;
			NGUITools.SetActive(Level2LockGameObject, false);
		}
		
		
		// Same rule one step on: key "2" must be present, non-null and hold 6 or more items to
		// unlock level 3.
		if (Global.CurrentRole.completeList != null && Global.CurrentRole.completeList.ContainsKey("2") && Global.CurrentRole.completeList["2"] != null && Global.CurrentRole.completeList["2"].Count >= 6)		//通过第二关卡解锁第三关
		{
			this.LevelThreeUiSprite.color = Color.white;
			NGUITools.SetActive(Level3LockGameObject, false);
		}
		
		
		// LoadOnce equal to 0 shows both first-time hint objects; any other value hides them.
		if (Global.LoadOnce.Equals(0))			//首次加载弹出提示箭头
        {
            NGUITools.SetActive(firstGameObject, true);
            NGUITools.SetActive(firstGameObject2, true);
        }
        else
        {
            NGUITools.SetActive(firstGameObject, false);
            NGUITools.SetActive(firstGameObject2, false);
        }
	}
	
	/// <summary>
	/// Checks which page the panel rests on (0, -320 or -640). Each accepted window is 20 units
	/// wide, so a panel still springing between pages opens nothing.
	/// </summary>
	private void NextBtnGameObjectOnClick(GameObject go)								//下一步按钮的事件监听，选择模式下一步按钮
	{
		AudioController.Play("24001");
		// Only gameStyle 0 picks a level. Styles 1 and 2, and any value with no case, fall
		// straight to the hint hiding and Destroy below.
		switch (Global.gameStyle)
		{
            case 0:
                // Example: a panel at x = -4 picks level 1, while x = -160 matches no window and
                // returns with nothing opened.
                if (startSpringPanelNor.transform.localPosition.x <= 10f && startSpringPanelNor.transform.localPosition.x >= - 10f)		//第一关，springPanel滑到某个点的位置
                {
                    if (this.LevelOneUiSprite.color != Color.white)										//大图标为灰色，表示没进入过第一关卡，不让进去
                    {
                        return;
                    }
                    Global.levels = 1;
                }
                else if (startSpringPanelNor.transform.localPosition.x <= -310f && startSpringPanelNor.transform.localPosition.x >= -330f)		//第二关，springPanel滑到某个点的位置
                {
                    if (this.LevelTwoUiSprite.color != Color.white)	
                    {
						// The first locked press instantiates the tip under this object at z -50
						// and shows it; later presses reuse that copy and start a new show only
						// while levelTipState is false.
						if (!levelTipInstantiateState)
						{
							levelTipGameObject = GameObject.Instantiate(levelTipPrefab) as GameObject;
							if (levelTipGameObject!=null)
							{
								levelTipGameObject.transform.parent = transform;
								levelTipGameObject.transform.localPosition = new Vector3(0f, 0f, -50f);
								levelTipGameObject.transform.localScale = Vector3.one;
								
								levelTipUiSprite = levelTipGameObject.transform.FindChild("Tips").GetComponent<UISprite>();			//获取到提示的sprite，设置为未通过前一局游戏
			                    levelTipUiSprite.spriteName = "nopasslevel";
			                    // StartCoroutine runs ShowLevelTip up to its first yield right
			                    // away, while levelTipInstantiateState is still false, so this
			                    // first show takes the branch that sets levelTipState.
			                    StartCoroutine(ShowLevelTip(levelTipGameObject));
							}
							
							levelTipInstantiateState = true;
						}
						else if (!levelTipState)
						{
							levelTipState = true;
							levelTipUiSprite.spriteName = "nopasslevel";
							StartCoroutine(ShowLevelTip(levelTipGameObject));						//协程，隔一段时间提示，然后将其隐藏
						}
						// This return skips the window, the hint hiding and Destroy, so the
						// selector stays open on the locked page.
						return;
                    }
                    Global.levels = 2;
                }
                else if(startSpringPanelNor.transform.localPosition.x <= -630f && startSpringPanelNor.transform.localPosition.x >= -650f)			//第三关
                {
                    if (this.LevelThreeUiSprite.color != Color.white)
                    {
                        // Same tip handling as the level 2 branch.
                        if (!levelTipInstantiateState)
						{
							levelTipGameObject = GameObject.Instantiate(levelTipPrefab) as GameObject;
							if (levelTipGameObject!=null)
							{
								levelTipGameObject.transform.parent = transform;
								levelTipGameObject.transform.localPosition = new Vector3(0f, 0f, -50f);
								levelTipGameObject.transform.localScale = Vector3.one;
								
								levelTipUiSprite = levelTipGameObject.transform.FindChild("Tips").GetComponent<UISprite>();
			                    levelTipUiSprite.spriteName = "nopasslevel";
			                    StartCoroutine(ShowLevelTip(levelTipGameObject));
							}
							
							levelTipInstantiateState = true;
						}
						else if (!levelTipState)
						{
							levelTipState = true;
							levelTipUiSprite.spriteName = "nopasslevel";
							StartCoroutine(ShowLevelTip(levelTipGameObject));
						}
                        return;
                    }
                    Global.levels = 3;
                }
                else
                {
                    return;
                }
			
                // Reached only after Global.levels is set to 1, 2 or 3. The window goes under the
                // object GameObject.Find returns for Contents, at zero local position and unit
                // scale.
                GameObject levelsWindow = GameObject.Instantiate(mainViewStartLevelsWindows) as GameObject;
                levelsWindow.transform.parent = GameObject.Find("Contents").transform;
                levelsWindow.transform.localPosition = Vector3.zero;
                levelsWindow.transform.localScale = Vector3.one;
                break;
            case 1:
				break;
            case 2:
				break;
		}
		
		// Hides the first-time hints before the selector goes away; LoadOnce itself is left
		// unchanged.
		if (Global.LoadOnce.Equals(0))						//第一次加载，隐藏提示
        {
            NGUITools.SetActive(firstGameObject, false);
            NGUITools.SetActive(firstGameObject2, false);
        }
		
		// Reached only when no locked-level or between-pages return happened. The selector is
		// rebuilt from scratch next time, so Start re-reads unlock state.
		Destroy (this.gameObject);
	}
	
	private void BackBtnGameObjectOnClick(GameObject go)		//返回事件监听
	{
		AudioController.Play("24001");
        // Back reopens the main panel and destroys the selector without changing Global.levels.
        NGUITools.SetActive(mainviewPanel, true);
        if (Global.LoadOnce.Equals(0))
        {
            NGUITools.SetActive(mainViewfirstGameObject, true);
        }
        
        Destroy(this.gameObject);
	}
	
	private void NorBtnLevel1(GameObject mGameObject)			//第一关的点击事件监听
	{
		AudioController.Play("24001");
		// Accepts the same x window of -10 to 10 as NextBtnGameObjectOnClick; on success it opens
		// the difficulty window itself and destroys the selector.
		if (startSpringPanelNor.transform.localPosition.x <= 10f && startSpringPanelNor.transform.localPosition.x >= -10f)		//第一关，springPanel滑到某个点的位置
        {
            if (this.LevelOneUiSprite.color != Color.white)
            {
                return;
            }
            Global.levels = 1;
            GameObject levelsWindow = GameObject.Instantiate(mainViewStartLevelsWindows) as GameObject;
            levelsWindow.transform.parent = GameObject.Find("Contents").transform;
            levelsWindow.transform.localPosition = Vector3.zero;
            levelsWindow.transform.localScale = Vector3.one;
            Destroy(this.gameObject);
        }
        else	//达不到某个滑动到对应点的范围就回回弹
        {
            // Outside the window, writing target and re-enabling the existing SpringPanel sends
            // the panel back to x 0, keeping the target's y and z.
            startSpringPanelNor.target = new Vector3(0f, startSpringPanelNor.target.y, startSpringPanelNor.target.z);				//绝对设置springPanel的位置
            startSpringPanelNor.enabled = true;
        }
	}
	
	private void NorBtnLevel2(GameObject mGameObject)		//第二关的点击事件监听
	{
		AudioController.Play("24001");
		// Page two here accepts -270 to -350. Otherwise it snaps to -320.
		if (startSpringPanelNor.transform.localPosition.x <= -270f && startSpringPanelNor.transform.localPosition.x >= -350f)		//第二关，springPanel滑到某个点的位置
        {
            // Lock test and tip handling match the Next button's level 2 branch; only the accepted
            // range is wider.
            if (this.LevelTwoUiSprite.color != Color.white)
            {
                if (!levelTipInstantiateState)
				{
					levelTipGameObject = GameObject.Instantiate(levelTipPrefab) as GameObject;
					if (levelTipGameObject!=null)
					{
						levelTipGameObject.transform.parent = transform;
						levelTipGameObject.transform.localPosition = new Vector3(0f, 0f, -50f);
						levelTipGameObject.transform.localScale = Vector3.one;
						
						levelTipUiSprite = levelTipGameObject.transform.FindChild("Tips").GetComponent<UISprite>();
	                    levelTipUiSprite.spriteName = "nopasslevel";
	                    StartCoroutine(ShowLevelTip(levelTipGameObject));
					}
					
					levelTipInstantiateState = true;
				}
				else if (!levelTipState)
				{
					levelTipState = true;
					levelTipUiSprite.spriteName = "nopasslevel";
					StartCoroutine(ShowLevelTip(levelTipGameObject));
				}
				
                return;
            }
            
            Global.levels = 2;
            GameObject levelsWindow = GameObject.Instantiate(mainViewStartLevelsWindows) as GameObject;
            levelsWindow.transform.parent = GameObject.Find("Contents").transform;
            levelsWindow.transform.localPosition = Vector3.zero;
            levelsWindow.transform.localScale = Vector3.one;
            Destroy(this.gameObject);
        }
        else
        {
            // Snaps to the level 2 page, not to the nearest page: from x = -100 the panel springs
            // to -320.
            startSpringPanelNor.target = new Vector3(-320f, startSpringPanelNor.target.y, startSpringPanelNor.target.z);
            startSpringPanelNor.enabled = true;
        }
	}
	
	private void NorBtnLevel3(GameObject mGameObject)		//第三关的点击事件监听
	{
		AudioController.Play("24001");
		// Page three here accepts -550 to -680. Otherwise it snaps to -640.
		if (startSpringPanelNor.transform.localPosition.x <= -550f && startSpringPanelNor.transform.localPosition.x >= -680f)		//第三关，springPanel滑到某个点的位置
        {
            // Lock test and tip handling match the Next button's level 3 branch.
            if (this.LevelThreeUiSprite.color != Color.white)
            {
                if (!levelTipInstantiateState)
				{
					levelTipGameObject = GameObject.Instantiate(levelTipPrefab) as GameObject;
					if (levelTipGameObject!=null)
					{
						levelTipGameObject.transform.parent = transform;
						levelTipGameObject.transform.localPosition = new Vector3(0f, 0f, -50f);
						levelTipGameObject.transform.localScale = Vector3.one;
						
						levelTipUiSprite = levelTipGameObject.transform.FindChild("Tips").GetComponent<UISprite>();
	                    levelTipUiSprite.spriteName = "nopasslevel";
	                    StartCoroutine(ShowLevelTip(levelTipGameObject));
					}
					
					levelTipInstantiateState = true;
				}
				else if (!levelTipState)
				{
					levelTipState = true;
					levelTipUiSprite.spriteName = "nopasslevel";
					StartCoroutine(ShowLevelTip(levelTipGameObject));
				}
                return;
            }
            Global.levels = 3;
            GameObject levelsWindow = GameObject.Instantiate(mainViewStartLevelsWindows) as GameObject;
            levelsWindow.transform.parent = GameObject.Find("Contents").transform;
            levelsWindow.transform.localPosition = Vector3.zero;
            levelsWindow.transform.localScale = Vector3.one;
            Destroy(this.gameObject);
        }
        else
        {
            // Example: from x = -400 the panel springs on to -640, the level 3 page.
            startSpringPanelNor.target = new Vector3(-640f, startSpringPanelNor.target.y, startSpringPanelNor.target.z);
            startSpringPanelNor.enabled = true;
        }
	}
	
	/// <summary>
	/// Shows the hint for two seconds and then hides it. levelTipState is held while either branch
	/// shows it, so a press in those two seconds starts no second timer.
	/// </summary>
	private IEnumerator ShowLevelTip(GameObject mGameObject)				//协程，提示通过下一局游戏开启此局
	{
		// True only after the tip object exists. This branch switches the kept copy on, waits and
		// switches it off; the caller has already set levelTipState.
		if (levelTipInstantiateState)
		{
			NGUITools.SetActive(mGameObject, true);			//该提示物体初始化为自身是关闭的，通过协程开启该物体，然后隔2秒关闭
			yield return new WaitForSeconds(2f);
			NGUITools.SetActive(mGameObject, false);
			levelTipState = false;
		}
		else
		{
			// First show: this branch never activates the object, so the tip is visible only if
			// the copy comes out of Instantiate active. Setting levelTipState before the yield
			// blocks repeat shows during the wait.
			levelTipState = true;
			yield return new WaitForSeconds(2f);
			NGUITools.SetActive(mGameObject, false);
			levelTipState = false;
		}
	}
}
