/*
 * Lists the level packs from Global.Levels in a scrolling grid, lets the player buy a locked pack
 * with money, and on open scrolls the list to the first unfinished pack. Start builds one grid
 * item per pack, and each item's buy button calls SetUISpriteUILabel. That call stores the chosen
 * pack in mUiLevel and selectBigLevelGameObject and opens BuyWin; the Yes button then runs
 * BuyScene on that stored state. BuyScene unlocks a pack by writing three entries into the
 * previous level's list in Global.CurrentRole.completeList, the same data InitializeLevels and
 * SetTweenPosition read. Back and recharge buttons replace this panel and destroy it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mainView_007_panel_scene_new2: MonoBehaviour
{
	
	public UILabel BigLevelName;
	public UISprite BigLevelSprite;
	private GameObject selectBigLevelGameObject;
    public StringToNumimage MStringToNumimage;
    public GameObject[] YesNObjects;
    public GameObject BuyWin;
    /// <summary>
    /// Height of one grid row, read from the UIGrid in Awake; MovePanel steps the list by exactly
    /// this much.
    /// </summary>
    private float GridCell;

    public GameObject LevelPrefab;

    public Transform GridTransform;
  
    private UIGrid mUiGrid;

    private GlobalMethod mGlobalMethod;

    private GameObject startPanel;
    public GameObject btnStartBack;
    public GameObject dragNor;
    public GameObject targetGO;
    private GameObject mainViewStartLevelsWindows;
    private GameObject mainviewPanel;
    /// <summary>
    /// True while a scroll tween runs; MovePanel ignores new moves until the tween's onFinished
    /// clears it.
    /// </summary>
    private bool isDrop = false;
    private Transform contectsTransform;
    public GameObject RechargeWindows;
    public GameObject[] RechargeBtns;
    public UISprite RechargeTip;
    /// <summary>
    /// The pack chosen in SetUISpriteUILabel; BuyScene reads its Level and Diamond, so it must be
    /// set before Yes is clicked.
    /// </summary>
    private UiLevel mUiLevel;

    void Awake()
    {
        // Both are cached from the mainviewUI singleton: Back re-enables mainviewPanel and
        // FinishLoadScene instantiates mainViewStartLevelsWindows.
        mainViewStartLevelsWindows = mainviewUI.Init.mainViewStartLevelsWindows;
        mainviewPanel = mainviewUI.Init.mainviewPanel;
        UIEventListener.Get(btnStartBack).onClick = BackBtnGameObjectOnClick;
        UIEventListener.Get(dragNor).onDrag = OnDragNor;

        contectsTransform = mainviewUI.Init.contectsTransform;
		mUiGrid = GridTransform.GetComponent<UIGrid>();
        GridCell = mUiGrid.cellHeight;

		UIEventListener.Get(YesNObjects[0]).onClick = ClickYes;
		UIEventListener.Get(YesNObjects[1]).onClick = ClickNo;

        mGlobalMethod = GetComponent<GlobalMethod>();

        UIEventListener.Get(RechargeBtns[0]).onClick = OnClickRecharge;
        UIEventListener.Get(RechargeBtns[1]).onClick = OnClickRecharge;
    }

    void OnClickRecharge(GameObject go)
    {
        AudioController.Play("24001");
        // Both buttons share this handler and are told apart by name, so they need distinct names.
        // The first opens the recharge view under the contents root and destroys this panel; the
        // second only hides RechargeWindows.
        if (go.name.Equals(RechargeBtns[0].name))
        {
            GameObject rechargeViewWindows = Instantiate(mainviewUI.Init.rechargeViewWindows) as GameObject;
            rechargeViewWindows.transform.parent = mainviewUI.Init.contectsTransform;
            rechargeViewWindows.transform.localPosition = Vector3.zero;
            rechargeViewWindows.transform.localScale = Vector3.one;
            rechargeViewWindows = null;
            Destroy(this.gameObject);
        }
        else if (go.name.Equals(RechargeBtns[1].name))
        {
            NGUITools.SetActive(RechargeWindows, false);
        }
    }
	private void ClickYes(GameObject go)
	{
        AudioController.Play("24001");
        BuyScene();
	}

	private void ClickNo(GameObject go)
	{
        AudioController.Play("24001");
		NGUITools.SetActive(BuyWin,false);
	}
    
    private void OnDragNor(GameObject go, Vector2 delta)
    {
    }

    void Start()
    {
		// Registers this panel as the current view.
		Global.CurrentViewGo=gameObject;
        InitializeLevels();
        Global.gameStyle = 0;       //0表示游戏  1表示编辑器
        StartCoroutine(SetTweenPosition()); 
    }

    /// <summary>
    /// Swaps this panel for a new start-levels window placed under the contents root at zero offset
    /// and unit scale.
    /// </summary>
    public void FinishLoadScene()
    {
        GameObject startPanel = Instantiate(mainViewStartLevelsWindows) as GameObject;
        startPanel.transform.parent = contectsTransform;
        startPanel.transform.localPosition = Vector3.zero;
        startPanel.transform.localScale = Vector3.one;
        Destroy(this.gameObject);
    }

    //页面返回按钮回调       返回主页面
    private void BackBtnGameObjectOnClick(GameObject go)
    {
        AudioController.Play("24001");
        NGUITools.SetActive(mainviewPanel, true);
        Destroy(this.gameObject);
    }

    private void InitializeLevels()
    {
        foreach (var item in Global.Levels.Keys)
        {
            GameObject LevelItem = Instantiate(LevelPrefab) as GameObject;
            LevelItem.name = item;
            LevelItem.transform.parent = GridTransform;
            LevelItem.transform.localPosition = Vector3.zero;
            LevelItem.transform.localScale = Vector3.one;
            // A pack with a price that is still locked (the chapter before it not complete, as
            // LevelsManager counts it) offers its buy button, which opens the buy window for it.
            GameObject btnBuy = LevelItem.transform.FindChild("btn_buy").gameObject;
            UiLevel level = Global.Levels[item];
            List<int> before;
            // Example: a Level 3 pack priced 50 shows its button unless completeList["2"] exists,
            // is non-null and holds three or more entries; a pack with Diamond 0 never shows it.
            NGUITools.SetActive(btnBuy, level.Diamond > 0 && !(Global.CurrentRole.completeList.TryGetValue((level.Level - 1).ToString(), out before) && before != null && before.Count >= 3));
            // level and LevelItem are declared inside the loop, so each closure keeps its own pack
            // and grid item.
            UIEventListener.Get(btnBuy).onClick = go => SetUISpriteUILabel(level, BigLevelSprite.atlas, LevelItem);
        }		
        // Asks the UIGrid to lay out the new children on its next update.
        mUiGrid.repositionNow = true;
    }

    /// <param name="delta">代表物体的运动方向</param>
    /// <param name="duration">移动时间</param>
    public void MovePanel(Vector2 delta,float duration,int showCount)
	{ 
        // Small drags, with |delta.y| under 0.2, are ignored.
        if(Mathf.Abs(delta.y) < 0.2f)
        {
            return;
        }
		Vector3 origPosition = targetGO.transform.localPosition;
        if (!isDrop)
        {
            isDrop = true;
            // Highest y the list may reach: one cell for each item beyond the showCount visible
            // ones. Example: cell height 100, 8 items and showCount 3 give 500, so at most five
            // upward steps.
            float hGrid = GridCell * (mUiGrid.transform.childCount - showCount);
	        if (delta.y<0)
	        {
				//红色面板下拉超出屏幕
	            if (origPosition.y<= 0)
	            {
	                // Already at y 0 or below, the lower bound, so the lock is released without
	                // moving.
	                isDrop = false;
	                return;
	            }
				TweenPosition tp1 = TweenPosition.Begin(targetGO,duration,
										   new Vector3(origPosition.x, 
	                                                   origPosition.y -  GridCell, 
	                                                   origPosition.z));
				// Only the tween's completion frees isDrop, so a second drag during the move is
				// dropped, not queued.
				tp1.onFinished = delegate (UITweener tween ) {
	                isDrop = false;
					return ;
				};
				 
	        }
	        else
	        {
				//红色面板上拉到达底部位置
	            if (origPosition.y >= hGrid)
	            {
	                isDrop = false;
	                return;
	            }
				TweenPosition tp2 = TweenPosition.Begin(targetGO,duration,
											       new Vector3(origPosition.x, 
                                                               origPosition.y +  GridCell, 
	                                                           origPosition.z));
				tp2.onFinished = delegate (UITweener tween) {
	                isDrop = false;
					return ;
				};
	            
		    } 

        }
    }
 
	IEnumerator SetTweenPosition()
	{

		yield return new WaitForSeconds(0.3f);
		int moveTime = 0;
		// No progress yet, or the first pack not complete, leaves the list at its start.
		if( Global.CurrentRole.completeList.Count == 0 || Global.CurrentRole.completeList["1"].Count < 3)
		{
			moveTime = 0;
		}
		else 
		{
			foreach (UiLevel uiLevel in Global.Levels.Values)
			{				
				// Finds the first pack, in dictionary order, whose list is missing, null or under
				// three entries, and scrolls Level-1 cells. Example: packs 1 and 2 complete but
				// not 3 gives moveTime 2. If every pack is complete, moveTime stays 0.
				if(!Global.CurrentRole.completeList.ContainsKey(uiLevel.Level.ToString()) || Global.CurrentRole.completeList[uiLevel.Level.ToString()] == null || Global.CurrentRole.completeList[uiLevel.Level.ToString()].Count<3)
				{
					moveTime = uiLevel.Level -1;
					break;
				}				
			}	
		}
		for(int i=0;i<moveTime;i++)
		{
			// An upward step: the list moves up one cell to bring the next pack into view.
			Vector2 mVector2 = new Vector2(0,0.5f); 
			MovePanel(mVector2,0.1f,3);	
			// Waits the tween's 0.1 s duration between steps so each MovePanel call can pass the
			// isDrop check.
			yield return new WaitForSeconds(0.1f);
		}
		

    }
    
    #region 购买开始场景
	/// <summary>
	/// Needs mUiLevel and selectBigLevelGameObject from SetUISpriteUILabel. Every return path hides
	/// BuyWin and removes the loading overlay created below.
	/// </summary>
	private void BuyScene()
	{
        //loading
        mGlobalMethod.CreateLoading(this.transform);

		// With no progress at all, each pack's level first gets an empty list, so the lookups
		// below find keys.
		if(Global.CurrentRole.completeList.Count == 0)
		{
			foreach(KeyValuePair<string, UiLevel> mData in Global.Levels)
			{
				string mLevel = mData.Value.Level.ToString();
				List<int> lvData = new List<int>();
				Global.CurrentRole.completeList.Add(mLevel, lvData);
			}
		}		
	
		// The price is taken from money; too little opens the recharge window and records nothing.
		if(Global.CurrentRole.money < mUiLevel.Diamond)
		{
			//exchange
			NGUITools.SetActive(BuyWin, false);
			ShowRechargeWindows();
            //delete loading
		    mGlobalMethod.DeleteLoading();
			return;
		}

		int mlevel = mUiLevel.Level;
		// Maps the pack level to the first of three entry values: levels 2 to 11 give 3 × (level −
		// 2). For example, level 4 gives 6 and so entries 6, 7 and 8; any other level keeps its
		// own number.
		if( mlevel==2)
		{
			mlevel = 0;
		}
		else if( mlevel ==3 )
		{
            mlevel = 3;
		}
        else if (mlevel == 4)
        {
            mlevel = 6;
        }
        else if (mlevel == 5)
        {
            mlevel = 9;
        }
		else if( mlevel ==6 )
		{
			mlevel = 12;
		}
        else if (mlevel == 7)
        {
            mlevel = 15;
        }
        else if (mlevel == 8)
        {
            mlevel = 18;
        }
        else if (mlevel == 9)
        {
            mlevel = 21;
        }
        else if (mlevel == 10)
        {
            mlevel = 24;
        }
        else if (mlevel == 11)
        {
            mlevel = 27;
        }

		// Buying pack N fills the list of level N-1 with three entries, which is what counts as
		// that chapter complete in InitializeLevels and SetTweenPosition. When N-2 is above zero,
		// the list for level N-2 must already hold three entries.
		if(Global.CurrentRole.completeList.ContainsKey((mUiLevel.Level-1).ToString()) )
		{
			int  mL = mUiLevel.Level - 2;
			if( mL >0 )
			{
				if(Global.CurrentRole.completeList[mL.ToString()] == null || Global.CurrentRole.completeList[mL.ToString()].Count< 3)
				{
				    NGUITools.SetActive(BuyWin,false);
                    //delete loading
                    mGlobalMethod.DeleteLoading();
                    return;
				}
			}			
			if(Global.CurrentRole.completeList[(mUiLevel.Level-1).ToString()] == null)
			{
				List<int> lvData = new List<int>();
				Global.CurrentRole.completeList[(mUiLevel.Level-1).ToString()] = lvData;
			}
			// Existing entries are dropped, so the list ends with exactly three values.
			Global.CurrentRole.completeList[(mUiLevel.Level-1).ToString()].Clear();
			for(int i= mlevel ;i< mlevel + 3 ;i++)
			{
				Global.CurrentRole.completeList[(mUiLevel.Level-1).ToString()].Add(i);
			}
			// Makes sure the bought pack has its own list for later progress.
			if(!Global.CurrentRole.completeList.ContainsKey(mUiLevel.Level.ToString()))
			{
				List<int> lvData = new List<int>();

				Global.CurrentRole.completeList.Add(mUiLevel.Level.ToString(),lvData);
			}
		}
		else 
		{

            List<int> lvData = new List<int>();
            List<int> lvData1 = new List<int>();
			// Both keys are added before the level N-2 check, so they stay in completeList even
			// when that check returns early.
			Global.CurrentRole.completeList.Add((mUiLevel.Level-1).ToString(), lvData);
			Global.CurrentRole.completeList.Add(mUiLevel.Level.ToString(),lvData1);
			
			int  mL = mUiLevel.Level - 2;
			if( mL >0 )
			{
				if(!Global.CurrentRole.completeList.ContainsKey(mL.ToString()) || Global.CurrentRole.completeList[mL.ToString()].Count != 3)
                {
                    NGUITools.SetActive(BuyWin,false);
                    //delete loading
                    mGlobalMethod.DeleteLoading();
                    return;

				}
            }
            for (int i = mlevel; i < mlevel + 3; i++)
            {
                Global.CurrentRole.completeList[(mUiLevel.Level - 1).ToString()].Add(i);
            }
		}

        // Hides the selected item's buy button, then deducts the price, saves the role locally and
        // refreshes the gold display. Example: money 80 and price 50 leave 30.
        UpdateLevelState();
        NGUITools.SetActive(BuyWin, false);
        //delete loading
        mGlobalMethod.DeleteLoading();
        Global.CurrentRole.money -=mUiLevel.Diamond;
        DataSave.Instance.SaveRole(Global.CurrentRole);
        mainviewUI.Init.SetGoldNum(Global.CurrentRole.money.ToString());
	}
	/// <summary>
	/// Repeats the closing steps of BuyScene, but sends the new gold total through
	/// GlobalMethod.SaveGold and refreshes the display in saveGoldCallback.
	/// </summary>
	private void SaveCompleteListCallback(Role mRole)
	{
		UpdateLevelState();
		NGUITools.SetActive(BuyWin, false);
		//delete loading
		mGlobalMethod.DeleteLoading();
		Global.CurrentRole.money -= mUiLevel.Diamond;
		SaveGoldConfig config = new SaveGoldConfig()
		{
			Num = Global.CurrentRole.money,
			RoleId = Global.CurrentRole._id
		};
		config.starNum = Global.CurrentRole.starNum;
		mGlobalMethod.SaveGold(config, saveGoldCallback);
	}
    
    void saveGoldCallback(Role mRole)
    {
        // The returned role replaces the current one only when it has the same owner; the display
        // refreshes either way.
        if (mRole.owner.Equals(Global.CurrentRole.owner))
        {
            Global.CurrentRole = mRole;
        }
        //钻石UI刷新
        mainviewUI.Init.SetGoldNum(Global.CurrentRole.money.ToString());
    }
    private void UpdateLevelState()
    {
        // Needs selectBigLevelGameObject, which only SetUISpriteUILabel sets.
        GameObject btnBuy = selectBigLevelGameObject.transform.FindChild("btn_buy").gameObject;
        NGUITools.SetActive(btnBuy, false);
    }
    #endregion
    public void ShowRechargeWindows()
    {
        NGUITools.SetActive(RechargeWindows, true);
    }
	public void SetUISpriteUILabel(UiLevel level,UIAtlas levelUiAtlas,GameObject bigLevelGameObject)
	{
        mUiLevel = level;
        BigLevelName.text = level.Name;
        BigLevelSprite.atlas = levelUiAtlas;
        // Uses the pack's sprite name with the suffix "show" from the given atlas.
        BigLevelSprite.spriteName = level.SpriteName + "show";
		selectBigLevelGameObject = bigLevelGameObject;
        NGUITools.SetActive(BuyWin, true);
        // Shows the price as number images.
        MStringToNumimage.SetNumToImage(level.Diamond.ToString());
    }

    /// <summary>
    /// Fills the same preview as SetUISpriteUILabel but leaves the selected item, BuyWin and the
    /// price display untouched.
    /// </summary>
    public void _SetUISpriteUILabel(UiLevel level, UIAtlas levelUiAtlas)
    {
        mUiLevel = level;
        BigLevelName.text = level.Name;
        BigLevelSprite.atlas = levelUiAtlas;
        BigLevelSprite.spriteName = level.SpriteName + "show";
    }
}
