/*
 * Drives a tool shop screen: Start shows the role's money, wires the back, buy, yes and no
 * buttons, and subscribes to the centering and drag-finished events of the item list. Buy opens
 * the purchase window, yes and no both close it, and back loads the shop scene. When the list
 * centers a child, that child is scaled to 1.3 over 0.1 seconds, and the next drag end scales the
 * same child back to 1.
 */
using UnityEngine;

public class toolInterfaceUI : MonoBehaviour {
	
	public GameObject BackBtn;			//返回按钮
	public GameObject BuyBtn;			//购买按钮
	public GameObject BuyWin;			//购买窗口
	public GameObject YesBtn;			//确认按钮
	public GameObject NoBtn;			//取消按钮
	public GameObject ToolPanel;		//竖向滑动层
	public GameObject Grids;			//传递的容器
	public GameObject ToolItemPrefab;	//物品预制件
	public UILabel labelGold;			//拥有的金币数

	private UIGrid gd;	
	private UICenterOnChild coc;
	private UIDraggablePanel dp;		//相对位置
	private GameObject centerObject;


	void Start () {
		labelGold.text = System.Convert.ToString(Global.CurrentRole.money);
		UIEventListener.Get(BackBtn).onClick = BtnBack;
		UIEventListener.Get(BuyBtn).onClick = BtnBuy;
		UIEventListener.Get(YesBtn).onClick = BtnYes;
		UIEventListener.Get(NoBtn).onClick = BtnNo;
		
		coc = Grids.GetComponent<UICenterOnChild>();		
		// Each subscription is skipped when its component is absent from the object.
		if (coc)
		{
			coc.onFinished += onSceneFinished;
		}
		dp = ToolPanel.GetComponent<UIDraggablePanel>();
		if (dp)
		{
			dp.onDragFinished += onSceneDragFinished;		//滑动结束时监听的事件
		}
	}

	void Update () {
	
	}
	//gird的实例化 可以先预设好有几个传送门
	void InitializeSceneGrid()
	{
		gd = Grids.GetComponent<UIGrid>();
		Transform parentTransform = Grids.transform;

		for (int i = 0; i < 10; i++)
		{
			GameObject go = Instantiate(ToolItemPrefab, Vector3.zero, Quaternion.identity) as GameObject;

			if (i < 10)
			{
				// Names are zero-padded, so i = 3 gives "03Item".
				go.name = "0" + i + "Item";
			}
			else
			{
				go.name = i + "Item";
			}
			
			go.transform.parent = parentTransform;
			go.transform.localScale = Vector3.one;
		}
		// repositionNow makes the grid lay out the newly added children.
		gd.repositionNow = true;
	}
	//MG版本的预制体实例化
	void InitializeGrid(UIGrid grid,GameObject grids,GameObject item,int Num)
	{
		grid = grids.GetComponent<UIGrid>();
		Transform parentTransform = grids.transform;
		
		for (int i = 0; i < Num; i++)
		{
			GameObject go = Instantiate(item, Vector3.zero, Quaternion.identity) as GameObject;
			if (i < 10)
			{
				go.name = "0" + i + "Item";
			}
			else
			{        
				go.name = i + "Item";
			}
			go.transform.parent = parentTransform;
			go.transform.localScale = Vector3.one;
		}
		grid.repositionNow = true;
	}
	
	void BtnBack(GameObject backBtn)
	{
		Application.LoadLevel("006shopInterface");
	}
	//购买按钮
	void BtnBuy(GameObject buyBtn)
	{
		NGUITools.SetActive(BuyWin, true);
	}
	//购买确认按钮
	void BtnYes(GameObject yesBtn)
	{
		NGUITools.SetActive(BuyWin, false);
	}
	//取消按钮
	void BtnNo(GameObject noBtn)
	{
		NGUITools.SetActive(BuyWin, false);
	}
	private void onSceneFinished()
	{
		// Kept in a field so onSceneDragFinished can scale the same object back down.
		centerObject = coc.centeredObject;
		
		
		if (centerObject)
		{
			
			TweenScale.Begin(centerObject, 0.1f, new Vector3(1.3f, 1.3f, 1.3f));
		}
	}
	
	
	private void onSceneDragFinished()
	{
		if (centerObject)
		{
			
			TweenScale.Begin(centerObject, 0.1f, new Vector3(1.0f, 1.0f, 1.0f));
		}
	}
}
