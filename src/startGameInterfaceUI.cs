/*
 * Runs the start-game screen, where the player picks a difficulty from a centering carousel and
 * then moves on to level selection. The left and right buttons shift the grid panel in 500-unit
 * steps within fixed bounds. Centering enlarges the chosen item and a finished drag shrinks it
 * back. Next reads the spring panel's target to decide the difficulty.
 */
using UnityEngine;

public class startGameInterfaceUI : MonoBehaviour {
	
	public GameObject LeftBtn;
	public GameObject RightBtn;
	public GameObject BackBtn;
	public GameObject NextBtn;
	
	public GameObject GridsPanel;
	public GameObject Grids;
	public UILabel labelGold;
	
	private UICenterOnChild uiGrids;
	private SpringPanel spPanel;
	private UIDraggablePanel gridsPanel;
	private GameObject centerObj;
	
	// Use this for initialization
	void Start () {
		
		// Needs an object named Panel_Contents carrying a SpringPanel, because BtnNext reads its
		// target.
		spPanel = GameObject.Find("Panel_Contents").GetComponent<SpringPanel>();
		
		gridsPanel = GridsPanel.GetComponent<UIDraggablePanel>();
		if(gridsPanel)
		{
			gridsPanel.onDragFinished += onGridsDragFinished;
		}
		
		labelGold.text = System.Convert.ToString(Global.CurrentRole.money);
		uiGrids = Grids.GetComponent<UICenterOnChild>();
		uiGrids.onFinished += onFinishedGrids;
		
		UIEventListener.Get(LeftBtn).onClick = BtnLeft;
		UIEventListener.Get(RightBtn).onClick = BtnRight;
		UIEventListener.Get(BackBtn).onClick = BtnBack;
		UIEventListener.Get(NextBtn).onClick = BtnNext;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void BtnLeft(GameObject btnLeft)
	{
		// Moves left only while x is in (-1500, 0]: from 0 the steps go -500, -1000, -1500 and
		// then stop.
		if(GridsPanel.transform.localPosition.x <= 0)
		{
			if(GridsPanel.transform.localPosition.x > -1500)
			{
			    GridsPanel.transform.localPosition = new Vector3(GridsPanel.transform.localPosition.x - 500, GridsPanel.transform.localPosition.y, GridsPanel.transform.localPosition.z);
			}
		}
	}
	
	private void BtnRight(GameObject btnRight)
	{
		// Moves right only while x is in [-1500, 0): from -1500 the steps go -1000, -500, 0 and
		// then stop.
		if(GridsPanel.transform.localPosition.x >= -1500)
		{
			if(GridsPanel.transform.localPosition.x < 0)
			{
			    GridsPanel.transform.localPosition = new Vector3(GridsPanel.transform.localPosition.x + 500, GridsPanel.transform.localPosition.y, GridsPanel.transform.localPosition.z);
			}
		}
	}
	
	private void BtnBack(GameObject btnBack)
	{
		Application.LoadLevel("003mainInterface");
	}
	
	private void BtnNext(GameObject btnNext)
	{
		// Exact matches on the target x pick the level: 300 gives 1, 0 gives 2, -300 gives 3. Any
		// other position leaves Global.levels unchanged and stays on this screen.
		if(spPanel.target.x == 300)
		{
			Global.levels = 1; //简单
			Application.LoadLevel("012levelsInterface");
		}
		else if(spPanel.target.x == 0)
		{
			Global.levels = 2; //普通
			Application.LoadLevel("012levelsInterface");
		}
		else if(spPanel.target.x == -300)
		{
			Global.levels = 3; //困难
			Application.LoadLevel("012levelsInterface");
		}
		
	}
	
	private void OnActivateNor(bool mCheck)
	{
		// A false state changes nothing, so only a checked toggle writes the game style.
		if(mCheck)
		{
			Global.gameStyle = 1;
		}
	}
	
	private void OnActivateUnlimited(bool mCheck)
	{
		if(mCheck)
		{
			Global.gameStyle = 2;
		}
	}
	
	private void OnActivateMix(bool mCheck)
	{
		if(mCheck)
		{
			Global.gameStyle = 3;
		}
	}
	
	private void onFinishedGrids()
	{		
		if(uiGrids.centeredObject)
		{
			centerObj = uiGrids.centeredObject;
			TweenScale.Begin(uiGrids.centeredObject, 0.1f, new Vector3(1.3f, 1.3f, 1.3f));
		}
	}
	
	private void onGridsDragFinished()
	{
		if(centerObj)
		{
			TweenScale.Begin(centerObj, 0.1f, new Vector3(1f, 1f, 1f));
		}
	}
}
