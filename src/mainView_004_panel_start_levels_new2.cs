/*
 * Shows the sub-levels (customs) of the big level in Global.levels as a paged strip, enlarging the
 * centred one. The next button copies that custom's data into Global and loads "005buyAction".
 * Start builds one card per matching UiCustom and hands the matching records to the cards'
 * CustomManagers in the same order. It then shows the level's display name and scrolls to where
 * the player left off. Drags, arrow taps and the centre button all go through MovePanel, which
 * moves the SpringPanel one cell, updates index and currentTransform and rescales the cards
 * through SetCenterScale.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class mainView_004_panel_start_levels_new2 : MonoBehaviour 
{
	/// <summary>
	/// Points to the latest instance, assigned in Awake.
	/// </summary>
	public static mainView_004_panel_start_levels_new2 Init;
	public GameObject CustomTipPrefab;

	bool CustomTipState = false;
	bool CustomTipInstantiateState = false;
	GameObject CustomTipGameObject;
	UISprite CustomTipUiSprite;

	public GameObject nextBtnGameObject;
	public GameObject backBtnGameObject;
	public GameObject btnLottery;

	public UIGrid level1UiGrid;
	Transform level1Transform;
	int level1ChildCount;
	public GameObject CustomPrefab;
	GameObject mainViewStartWindows;
	Transform contentsTransform;
	SpringPanel level1SpringPanel;

	Transform currentTransform;
	public UILabel levelUiLabel;
	public GameObject mUiDragPanelContents;
	bool isDrop;
	public GameObject LeftBtnGameObject;
	public GameObject RightGameObject;
	public GameObject CenterBtnGameObject;

	float level1LeftRange;
	float level1CellWidth;
	int index = 0;
	/// <summary>
	/// Sized to every custom, but only the leading slots for customs of Global.levels are filled;
	/// the rest stay null.
	/// </summary>
	Transform[] levelsManagers;
	CustomManager[] customManagers;
	/// <summary>
	/// Number of cards holding a CustomManager; bounds the loop in SetCenterScale.
	/// </summary>
	int CustomCount;

	private void Awake()
	{
		Init = this;
		UIEventListener.Get(nextBtnGameObject).onClick = ClickNext;
		UIEventListener.Get(backBtnGameObject).onClick = ClickBack;
		level1Transform = level1UiGrid.transform;

		mainViewStartWindows = mainviewUI.Init.mainViewStartWindows;
		contentsTransform = mainviewUI.Init.contectsTransform;
		// The draggable SpringPanel sits on the grid's parent, so moving it scrolls the whole
		// grid.
		level1SpringPanel = level1Transform.parent.GetComponent<SpringPanel>();

		UIEventListener.Get(mUiDragPanelContents).onDrag = OnDrag;
		UIEventListener.Get(LeftBtnGameObject).onClick = ClickLeft;
		UIEventListener.Get(LeftBtnGameObject).onDrag = OnDrag;
		UIEventListener.Get(RightGameObject).onClick = ClickRight;
		UIEventListener.Get(RightGameObject).onDrag = OnDrag;
		UIEventListener.Get(CenterBtnGameObject).onClick = ClickNext;
		UIEventListener.Get(CenterBtnGameObject).onDrag = OnDrag;
		UIEventListener.Get(btnLottery).onClick = OnLottery;
	}

	void OnLottery(GameObject go) {
		GameObject.Find("mainviewUI").GetComponent<mainviewUI>().OnBtnLottery(go);
	}

	/// <summary>
	/// Clicks the right.
	/// </summary>
	/// <param name="go">Go.</param>
	void ClickRight(GameObject go)
	{
		Vector2 delta = new Vector2(-0.5f, 0f);
		MovePanel(delta, 30f);
	}

	/// <summary>
	/// Clicks the left.
	/// </summary>
	/// <param name="go">Go.</param>
	void ClickLeft(GameObject go)
	{
		Vector2 delta = new Vector2(0.5f, 0f);
		MovePanel(delta, 30f);
	}

	/// <summary>
	/// Ons the drag.
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="delta">Delta.</param>
	void OnDrag(GameObject go, Vector2 delta)
	{
		MovePanel(delta, 30f);
	}

	/// <summary>
	/// Clicks the back.
	/// </summary>
	/// <param name="go">Go.</param>
	void ClickBack(GameObject go)
	{
		AudioController.Play("24001");
		GameObject startWindow = Instantiate(this.mainViewStartWindows) as GameObject;
		startWindow.transform.parent = contentsTransform;
		
		startWindow.transform.localPosition = new Vector3(0, 0, 1);
		startWindow.transform.localScale = Vector3.one;
		Destroy(gameObject);
	}

	void ClickNext(GameObject go)
	{
		CustomManager customManager = null;
		AudioController.Play("24001");
		// Uses the centred card, whose MUiCustom was assigned in Start.
		customManager = currentTransform.GetComponent<CustomManager>();
		bool open = customManager.GetOpen();
		if (open == true)
		{
			Global.levels = customManager.MUiCustom.Level;
			// Customs holds the custom number as a string; Convert.ToInt32 throws if it is not
			// numeric.
			Global.noLevel = Convert.ToInt32(customManager.MUiCustom.Customs);
			Global.customId = customManager.MUiCustom.ID;
			Global.SceneName = customManager.MUiCustom.SceneName;
			Global.LevelName = customManager.MUiCustom.Name;
			// Global already holds the selected custom when the power check fails and the error
			// window is queued.
			if (Global.CurrentRole.power <= 0) {
				WindowConstans.windowList.Add(WindowConstans.POWER_ERROR);
				return;
			}

			Application.LoadLevelAsync("005buyAction");
		}
		else
		{
			WindowConstans.windowList.Add(WindowConstans.LEVEL_ERROR);
		}
	}

	void Start()
	{
		Global.CurrentViewGo = gameObject;
		index = 0;
		InitializeCustoms();
		// Cards are the grid's children in creation order; the loop below filters Global.Customs
		// the same way InitializeCustoms did, so card i receives the record it was named after.
		customManagers = level1UiGrid.GetComponentsInChildren<CustomManager>();
		int size = 0;
		foreach(UiCustom custom in Global.Customs.Values.Where(uiCustom => uiCustom.Level.Equals(Global.levels)))
		{
			customManagers[size].MUiCustom = custom;
			size++;
		}
		CustomCount = customManagers.Length;
		level1CellWidth = level1UiGrid.cellWidth;

		string levelName = string.Empty;
		// If several levels match, the last one's name wins; with none, the label is cleared.
		foreach (UiLevel uiLevel in Global.Levels.Values)
		{
			if (uiLevel.Level.Equals(Global.levels))
			{
				levelName = uiLevel.Name;
			}
		}
		levelUiLabel.text = levelName;
		
		
		// Must come after CustomCount and level1CellWidth are set, since it may call MovePanel.
		SetTweenPosition();
	}

	void InitializeCustoms()
	{
		GameObject obj;
		int mlevel = Global.levels;
		levelsManagers = new Transform[Global.Customs.Count];
		int i = 0;
		foreach (UiCustom custom in Global.Customs.Values)
		{
			if (!mlevel.Equals(custom.Level))
			{
				continue;
			}
			obj = Instantiate(this.CustomPrefab) as GameObject;
			obj.transform.parent = level1Transform;
			obj.name = custom.ID;
			obj.transform.localPosition = Vector3.zero;
			// Cards start at 0.8 scale; only the current card is tweened up to full size.
			obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			levelsManagers[i] = obj.transform;
			i++;
		}
		level1UiGrid.repositionNow = true;
		// index is 0, so the first card is current; a level with no customs leaves this slot null
		// and throws.
		currentTransform = this.levelsManagers[index];
		TweenScale.Begin(currentTransform.gameObject, 0.2f, Vector3.one);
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
		Vector3 p = level1SpringPanel.transform.localPosition;

		if (!isDrop)
		{
			isDrop = true;
			// Same span as the start panel: cell width times (cards - 1).
			float width = level1CellWidth * (level1UiGrid.transform.childCount - 1);
			if (delta.x < 0)
			{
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
				// Rescale before the spring starts so the enlargement plays alongside the slide.
				SetCenterScale();
				
				SpringPanel.Begin(level1SpringPanel.gameObject, new Vector3(p.x - level1CellWidth, p.y, p.z), strength).onFinished
					= (() => isDrop = false);
			}
			else
			{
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
				SetCenterScale();
				SpringPanel.Begin(level1SpringPanel.gameObject, new Vector3(p.x + level1CellWidth, p.y, p.z), strength).onFinished
				= (() => isDrop = false);
			}
		}
	}

	/// <summary>
	/// Matches each card's custom ID against the current card's name (set to the ID in
	/// InitializeCustoms); that card tweens to scale 1 and the others to 0.8, all over 0.2 s.
	/// </summary>
	void SetCenterScale()
	{
		for(int i = 0; i < CustomCount; i++)
		{
			if (customManagers[i].MUiCustom.ID.Equals(currentTransform.name))
			{
				TweenScale.Begin(currentTransform.gameObject, 0.2f, Vector3.one);
			}
			else
			{
				TweenScale.Begin(customManagers[i].gameObject, 0.2f, new Vector3(0.8f, 0.8f, 0.8f));
			}
		}
	}


	/// <summary>
	/// Sets the tween position.
	/// </summary>
	void SetTweenPosition()
	{
		string key = Global.levels.ToString();
		// Creates an empty list for an unseen level, so Count below is 0 rather than a lookup
		// failure.
		if (!Global.CurrentRole.completeList.ContainsKey(key) || Global.CurrentRole.completeList[key] == null)
		{
			Global.CurrentRole.completeList[key] = new System.Collections.Generic.List<int>();
		}
		int count = Global.CurrentRole.completeList[key].Count;
		
		// For level 1, count is 0 when Global.LoadOnce is 0 and otherwise one more than the
		// completed entries. Example: 3 done gives 4, which pages once via ClickRight. 2 done
		// gives 3, and MoveCustoms pages three times.
		if(Global.levels == 1)
		{
			if (Global.LoadOnce == 0) {
				count = 0;
			}else {
				count ++;
			}
			if(Global.CurrentRole.completeList.Count == 0 || count == 4)
			{
				ClickRight(gameObject);
			}else
			{
				if (count > 3) {
					count = 3;
				}
				StartCoroutine(MoveCustoms(count));
			}
		}else
		{
			// For other levels, 0 or exactly 3 completed entries leave the strip on the first
			// card; 1 or 2 page that many cells, and more than 3 is clamped to 3.
			if(count == 0 || count == 3) {}
			else {
				if (count > 3) {
					count = 3;
				}
				StartCoroutine(MoveCustoms(count));
			}
		}
	}
	
	IEnumerator MoveCustoms(int count)
	{
		for (int i = 0; i < count; i++) {
			Vector2 delta = new Vector2(-0.5f, 0f);
			// Strength 200 keeps each step quick; the 0.1 s wait lets isDrop clear before the next
			// call.
			MovePanel(delta, 200f);
			yield return new WaitForSeconds(0.1f);
		}
	}
}
