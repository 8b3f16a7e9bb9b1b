/*
 * Shows the big levels from Global.Levels as a horizontal strip that the player pages through one
 * card at a time, and opens the chosen one. Awake wires the buttons and drag targets, and every
 * move goes through MovePanel. MovePanel slides a SpringPanel by one grid cell and keeps index and
 * currentTransform on the centred card. Start builds the cards, sets Global.gameStyle to 0 and
 * starts a coroutine that scrolls to the first level not yet fully completed. The next button
 * checks the centred card's LevelsManager, then either downloads that level's scene into the
 * slider or, for level 1, swaps straight to the levels window.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class mainView_003_panel_start_new: MonoBehaviour 
{
	public GameObject[] ControlsGameObjects;
		
	/// <summary>
	/// Width of one grid cell; each MovePanel step shifts the panel by exactly this amount.
	/// </summary>
	float GridCell;
	Transform[] levelsManagers;
	/// <summary>
	/// Position of the centred card within levelsManagers, clamped by MovePanel to 0..Length-1.
	/// </summary>
	int index = 0;
	Transform currentTransform;
	public GameObject LevelPrefab;
	public Transform GridTransform;
	UIGrid mUiGrid;
	public UISlider MUiSlider;
	DownloadUpdatePanelScript mDownloadUpdatePanelScript;
	/// <summary>
	/// Cleared in Start and set when a scene download begins; while set, MovePanel and the next
	/// button ignore input.
	/// </summary>
	bool isLoading;
	GameObject startPanel;
	public GameObject btnStartBack;
	public GameObject btnStartNext;
	public GameObject btnLottery;
	
	public GameObject dragNor;
	public SpringPanel startSpringPanelNor;

	GameObject mainViewStartLevelsWindows;
	GameObject mainviewPanel;
	/// <summary>
	/// True while a one-cell spring move runs and cleared by that spring's onFinished, so drag
	/// events arriving mid-move are dropped.
	/// </summary>
	bool isDrop;

	private void Awake()
	{
		mainViewStartLevelsWindows = mainviewUI.Init.mainViewStartLevelsWindows;
		mainviewPanel = mainviewUI.Init.mainviewPanel;
		UIEventListener.Get(btnStartBack).onClick = BackBtnGameObjectOnClick;
		UIEventListener.Get(btnStartNext).onClick = NextBtnGameObjectOnClick;
		UIEventListener.Get(btnLottery).onClick = OnLottery;
		UIEventListener.Get(dragNor).onDrag = OnDragNor;
		
		// Each control also forwards drags, so a swipe that starts over a button still pages the
		// strip.
		for (int i = 0, j = ControlsGameObjects.Length; i < j; i++) {
			UIEventListener.Get(ControlsGameObjects[i]).onDrag = OnDragNor;
		}
		// Elements 0, 1 and 2 act as left arrow, centre (same as next) and right arrow; an array
		// shorter than three throws here.
		UIEventListener.Get(ControlsGameObjects[0]).onClick = ClickLeft;
		UIEventListener.Get(ControlsGameObjects[1]).onClick = NextBtnGameObjectOnClick;
		UIEventListener.Get(ControlsGameObjects[2]).onClick = ClickRight;
		mDownloadUpdatePanelScript = DownloadUpdatePanelScript.Init;

		
		contectsTransform = mainviewUI.Init.contectsTransform;
		mUiGrid = GridTransform.GetComponent<UIGrid>();

		GridCell = mUiGrid.cellWidth;
	}

	void OnLottery(GameObject go) {
		GameObject.Find("mainviewUI").GetComponent<mainviewUI>().OnBtnLottery(go);
	}


	void ClickRight(GameObject go)
	{
		AudioController.Play("24001");
		// A negative x moves to the next card (the panel slides left one cell); 0.5 clears
		// MovePanel's 0.1 threshold.
		Vector2 delta = new Vector2(-0.5f, 0f);
		MovePanel(delta, 30f);
	}
	
	void ClickLeft(GameObject go)
	{
		AudioController.Play("24001");
		Vector2 delta = new Vector2(0.5f, 0f);
		MovePanel(delta, 30f);
	}

	void OnDragNor(GameObject go, Vector2 delta)
	{
		// Any horizontal drag of at least 0.1 moves exactly one cell, whatever its size.
		MovePanel(delta, 30f);
	}
	
	void Start()
	{
		Global.CurrentViewGo = gameObject;
		// Must run before SetTweenPosition, whose MovePanel calls need levelsManagers and
		// currentTransform.
		InitializeLevels();
		/** 挑战模式 **/
		Global.gameStyle = 0;
		
		isLoading = false;
		StartCoroutine(SetTweenPosition());
	}

	Transform contectsTransform;

	/// <summary>
	/// Finishs the load scene.
	/// </summary>
	public void FinishLoadScene()
	{
		GameObject go = Instantiate(this.mainViewStartLevelsWindows) as GameObject;
		// Setting parent keeps world placement, so local position and scale are reset to fit the
		// new parent.
		go.transform.parent = contectsTransform;

		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		Destroy(gameObject);
	}

	/// <summary>
	/// Next the btn game object on click.
	/// </summary>
	/// <param name="go">Go.</param>
	public void NextBtnGameObjectOnClick(GameObject go)
	{
		AudioController.Play("24001");
		// The click sound still plays when a load in progress makes the click a no-op.
		if (isLoading)
		{
			return;
		}
		Color color = Color.gray;
		
		LevelsManager levelsManager = currentTransform.GetComponent<LevelsManager>();
		
		// Without a LevelsManager, Global.levels and Global.AssetName keep whatever they held
		// before.
		if (levelsManager != null)
		{
			color = levelsManager.MUiSprite.color;
			// A non-white sprite tint marks a locked level; the error window is queued and nothing
			// loads.
			if (color != Color.white)
			{
				WindowConstans.windowList.Add(WindowConstans.BIGLEVEL_ERROR);
				return;
			}
			Global.levels = levelsManager.MUiLevel.Level;
			Global.AssetName = levelsManager.MUiLevel.Sdscene;
		}
		// Level 1 opens without a scene download; other levels download first and swap panels only
		// in the completion callback.
		if (Global.levels != 1)
		{
			isLoading = true;
			mDownloadUpdatePanelScript.LoadScene(Global.AssetName, MUiSlider, () => {
				FinishLoadScene();
			});
		}
		else
		{
			FinishLoadScene();
		}
	}
	
	void BackBtnGameObjectOnClick(GameObject go)
	{
		AudioController.Play("24001");
		NGUITools.SetActive(mainviewPanel, true);
		mainviewUI.Init.btnGoldAndPower.SetActive(true);
		Destroy(gameObject);
	}

	/// <summary>
	/// Initializes the levels.
	/// </summary>
	void InitializeLevels()
	{
		int count = Global.Levels.Count;
		levelsManagers = new Transform[count];
		
		int slot = 0;
		// One card per key, named after it and placed in the order the dictionary enumerates its
		// keys.
		foreach (string tmp in Global.Levels.Keys)
		{
			GameObject go = Instantiate(this.LevelPrefab) as GameObject;
			
			go.name = tmp;
			go.transform.parent = GridTransform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			
			levelsManagers[slot] = go.transform;
			slot++;
		}
		mUiGrid.repositionNow = true;
		// index is 0 here, so the first card starts as current; an empty Global.Levels throws
		// here.
		currentTransform = this.levelsManagers[index];
	}
	
	/// <summary>
	/// Moves the panel.
	/// </summary>
	/// <param name="delta">Delta.</param>
	/// <param name="strength">Strength.</param>
	public void MovePanel(Vector2 delta, float strength)
	{
		if (Mathf.Abs(delta.x) < 0.1f) 
		{
			return;	
		}
		if (isLoading) 
		{
			return;	
		}
		Vector3 p = startSpringPanelNor.transform.localPosition;
		if (!isDrop) 
		{
			isDrop = true;
			// Total scroll span: with 5 cards and a 300-wide cell it is 1200, so x runs from 0
			// (first card) to -1200 (last).
			float width = GridCell * (mUiGrid.transform.childCount - 1);
			if (delta.x < 0)
			{
				// Already on the last card, so release the lock and stay.
				if (p.x <= -width)
				{
					isDrop = false;
					return;
				}
				index++;
				if (index > this.levelsManagers.Length - 1)
				{
					index = this.levelsManagers.Length - 1;
				}
				currentTransform = this.levelsManagers[index];
				// The target comes from the current position, not from index; the two stay in step
				// only because isDrop blocks a new move until this one ends.
				SpringPanel.Begin(startSpringPanelNor.gameObject, new Vector3(p.x - this.GridCell, p.y, p.z), strength).onFinished
					= (() => isDrop = false);
			}
			else
			{
				// At x = 0 the first card is centred and there is nothing further left.
				if (p.x >= 0)
				{
					isDrop = false;
					return;
				}
				index--;
				if (index < 0)
				{
					index = 0;
				}
				currentTransform = levelsManagers[index];
				SpringPanel.Begin(startSpringPanelNor.gameObject, new Vector3(p.x + this.GridCell, p.y, p.z), strength).onFinished 
					= (() => isDrop = false);
			}
		}
	}
	
	IEnumerator SetTweenPosition()
	{
		yield return new WaitForSeconds(0.3f);
		int moveTime = 0;
		// completeList maps a level number as a string to a list, and a level counts as done at 3
		// or more entries; if level 1 is not done, the strip stays on the first card.
		if (Global.CurrentRole.completeList.Count == 0 || Global.CurrentRole.completeList["1"].Count < 3) {
			moveTime = 0;
		}else {
			// Stops at the first level, in Global.Levels order, whose list is missing, null or
			// under 3 long: with levels 1 and 2 done and 3 not, moveTime is 2; if all are done it
			// stays 0.
			foreach (UiLevel uiLevel in Global.Levels.Values)
			{
				if(!Global.CurrentRole.completeList.ContainsKey(uiLevel.Level.ToString())
				   ||	Global.CurrentRole.completeList[uiLevel.Level.ToString()] == null || Global.CurrentRole.completeList[uiLevel.Level.ToString()].Count<3)
				{
					moveTime = uiLevel.Level - 1;
					break;
				}
			}
		}
		for (int i = 0; i < moveTime; i++) {
			Vector2 delta = new Vector2(-0.5f, 0f);
			// Strength 200 makes each spring fast; the 0.1 s pause gives it time to finish and
			// clear isDrop, since a call made while isDrop is set is ignored.
			MovePanel(delta, 200f);
			yield return new WaitForSeconds(0.1f);
		}
	}
}
