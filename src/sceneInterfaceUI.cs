/*
 * Runs a scene-purchase screen: on start it shows the role's money, fills a grid with three items
 * from a prefab, and wires the back, buy, yes and no buttons. The grid's center-on-child component
 * enlarges whichever item it centers, and finishing a drag on the panel shrinks that stored item
 * back, so centerObject links the two callbacks. Buy only opens the dialog; yes and no both close
 * it.
 */
using UnityEngine;

public class sceneInterfaceUI : MonoBehaviour
{
	
	public GameObject BackBtn;
	public GameObject BuyBtn;
	
	public GameObject BuyWin;
	public GameObject YesBtn;
	public GameObject NoBtn;
	
	public GameObject ScenePanel;
	public GameObject Grids;
	public GameObject SceneItemPrefab;
	
	public UILabel labelGold;
	
	private UIGrid gd;
	
	private UICenterOnChild coc;
	
	private UIDraggablePanel dp;
	
	private GameObject centerObject;
	
	private void Start()
	{
		labelGold.text = System.Convert.ToString(Global.CurrentRole.money);

		InitializeSceneGrid();
		UIEventListener.Get(BackBtn).onClick = BtnBack;
		UIEventListener.Get(BuyBtn).onClick = BtnBuy;
		UIEventListener.Get(YesBtn).onClick = BtnYes;
		UIEventListener.Get(NoBtn).onClick = BtnNo;
		
		coc = Grids.GetComponent<UICenterOnChild>();
		if(coc)
		{
			coc.onFinished += onSceneFinished;
		}
		
		dp = ScenePanel.GetComponent<UIDraggablePanel>();
		if(dp)
		{
			dp.onDragFinished += onSceneDragFinished;
		}
	}
	
	private void Update()
	{
		
		
		
	}
	
	private void InitializeSceneGrid()
	{
		gd = Grids.GetComponent<UIGrid>();
		
		Transform grid = Grids.transform;

		// Names come out as 00Item, 01Item and 02Item, because every index in this loop is below
		// ten.
		for(int i=0; i<3; i++)
		{
			GameObject item = Instantiate(SceneItemPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			if(i < 10)
			{
				item.name = "0" + i + "Item";
			}
			else
			{
				item.name = i + "Item";
			}
			item.transform.parent = grid;
			item.transform.localScale = Vector3.one;
		}
		// Asks the grid to lay out the new children, which were all created at the origin.
		gd.repositionNow = true;
	}
	
	private void BtnBack(GameObject backBtn)
	{
		Application.LoadLevel("006shopInterface");
	}
	
	private void BtnBuy(GameObject buyBtn)
	{
		NGUITools.SetActive(BuyWin, true);
	}
	
	private void BtnYes(GameObject yesBtn)
	{
		NGUITools.SetActive(BuyWin, false);
	}
	
	private void BtnNo(GameObject noBtn)
	{
		NGUITools.SetActive(BuyWin, false);
	}
	
	private void onSceneFinished()
	{
		centerObject = coc.centeredObject;
		if(centerObject)
		{
			TweenScale.Begin(centerObject, 0.1f, new Vector3(1.3f, 1.3f, 1.3f));
		}
	}
	
	private void onSceneDragFinished()
	{
		if(centerObject)
		{
			TweenScale.Begin(centerObject, 0.1f, new Vector3(1f, 1f, 1f));
		}
	}
}
