using UnityEngine;

public class secretStoreInterfaceUI : MonoBehaviour {
	
	public GameObject BackBtn;
	public GameObject BuyBtn;
	
	public GameObject BuyWin;
	public GameObject YesBtn;
	public GameObject NoBtn;
	
	public GameObject HatObject;
	public GameObject TieObject;
	public GameObject ClothesObject;
	public GameObject ShoseObject;
	
	public GameObject HatPanel;
	public GameObject TiePanel;
	public GameObject ClothesPanel;
	public GameObject ShosePanel;
	
	public GameObject fashionItem;

    public GameObject HatImage;
    public GameObject TieImage;
    public GameObject ClothesImage;
    public GameObject ShoseImage;
	
	public UILabel labelGold;
	
	private GameObject HatCenterObject;
	private GameObject TieCenterObject;
	private GameObject ClothesCenterObject;
	private GameObject ShoseCenterObject;
	
	private UIGrid HatGrid;
	private UIGrid TieGrid;
	private UIGrid ClothesGrid;
	private UIGrid ShoseGrid;
	
	private UICenterOnChild HatCenter;
	private UICenterOnChild TieCenter;
	private UICenterOnChild ClothesCenter;
	private UICenterOnChild ShoseCenter;
	
	private UIDraggablePanel HatDrag;
	private UIDraggablePanel TieDrag;
	private UIDraggablePanel ClothesDrag;
	private UIDraggablePanel ShoseDrag;
	
	/// <summary>
	/// Which carousel was dragged last: 0 hat, 1 tie, 2 clothes, 3 shoes. It starts at 0, so
	/// confirming before any drag takes the hat carousel's item.
	/// </summary>
	private int CheckStyle;
	private GlobalMethod MyGlobalMethod;

    /// 当前选择的商品对应的场景对象
    private GameObject BuyObject;
	
	// Use this for initialization
	void Start () {
		
		labelGold.text = System.Convert.ToString(Global.CurrentRole.money);
		// Requires an object named UI_Scripts_Control in the loaded scene; Find returns null when
		// none exists, and calling GetComponent on that null throws.
		MyGlobalMethod = GameObject.Find("UI_Scripts_Control").GetComponent<GlobalMethod>();

        UIEventListener.Get(BackBtn).onClick = BtnBack;
        UIEventListener.Get(BuyBtn).onClick = BtnBuy;
        UIEventListener.Get(YesBtn).onClick = BtnYes;
        UIEventListener.Get(NoBtn).onClick = BtnNo;
		
		// Each of the four carousels subscribes only when its component exists, so a missing
		// component just leaves that carousel without the enlarge step.
		HatCenter = HatObject.GetComponent<UICenterOnChild>();
		if(HatCenter)
		{
			HatCenter.onFinished += onHatFinished;
		}
		
		TieCenter = TieObject.GetComponent<UICenterOnChild>();
		if(TieCenter)
		{
			TieCenter.onFinished += onTieFinished;
		}
		
		ClothesCenter = ClothesObject.GetComponent<UICenterOnChild>();
		if(ClothesCenter)
		{
			ClothesCenter.onFinished += onClothesFinished;
		}
		
		ShoseCenter = ShoseObject.GetComponent<UICenterOnChild>();
		if(ShoseCenter)
		{
			ShoseCenter.onFinished += onShoseFinished;
		}
		
		HatDrag = HatPanel.GetComponent<UIDraggablePanel>();
		if(HatDrag)
		{
			HatDrag.onDragFinished += onHatDragFinished;
		}
		
		TieDrag = TiePanel.GetComponent<UIDraggablePanel>();
		if(TieDrag)
		{
			TieDrag.onDragFinished += onTieDragFinished;
		}
		
		ClothesDrag = ClothesPanel.GetComponent<UIDraggablePanel>();
		if(ClothesDrag)
		{
			ClothesDrag.onDragFinished += onClothesDragFinished;
		}
		
		ShoseDrag = ShosePanel.GetComponent<UIDraggablePanel>();
		if(ShoseDrag)
		{
			ShoseDrag.onDragFinished += onShoseDragFinished;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void InitializeFashionGrid()
	{
		// All four carousels get seven items from the same prefab; the grid's object name picks
		// their code prefix.
		InitializeGrid(HatGrid, HatObject, fashionItem, 7);
		InitializeGrid(TieGrid, TieObject, fashionItem, 7);
		InitializeGrid(ClothesGrid, ClothesObject, fashionItem, 7);
		InitializeGrid(ShoseGrid, ShoseObject, fashionItem, 7);
	}
	
	private void InitializeGrid(UIGrid grid, GameObject grids, GameObject item, int Num)
	{
		grid = grids.GetComponent<UIGrid>();
		Transform gridTrans = grids.transform;
		string code = string.Empty;
		for(int i=0; i<Num; i++)
		{
            GameObject go = Instantiate(item, Vector3.zero, Quaternion.identity) as GameObject;
			// The prefix comes from the exact grid object name: 11 for hat, 12 for tie, 13 for
			// clothes, 14 for shoes.
			if(grids.name == "001_Grids_Hat")
			{
				code = "11";
			}
			else if(grids.name == "001_Grids_Tie")
			{
				code = "12";
			}
			else if(grids.name == "001_Grids_Clothes")
			{
				code = "13";
			}
			else if(grids.name == "001_Grids_Shose")
			{
				code = "14";
			}
			
			// Names are the prefix plus a one-based, zero-padded index: for the hat grid, i = 0
			// gives 1101 and i = 6 gives 1107.
			if(i < 10)
			{
				go.name = code + "0" + (i+1);
			}
			else
			{
				go.name = code + (i+1);
			}
			
			UILabel label = go.GetComponentInChildren<UILabel>();
			// The first label found on the item or its children displays the generated name.
			label.text = go.name;
			
			go.transform.parent = gridTrans;
			go.transform.localScale = Vector3.one;
		}
		// Has the grid rearrange the newly parented children.
		grid.repositionNow = true;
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
		// Only the carousel chosen by the last drag end is read; a value outside 0 to 3 leaves
		// BuyObject unchanged.
		switch(CheckStyle)
		{
		case 0:
			BuyObject = HatCenter.centeredObject;
			break;
		case 1:
			BuyObject = TieCenter.centeredObject;
			break;
		case 2:
			BuyObject = ClothesCenter.centeredObject;
			break;
		case 3:
			BuyObject = ShoseCenter.centeredObject;
			break;
		}
        
		NGUITools.SetActive(BuyWin, false);
	}
	
	private void CostCallback(TestRole mTestRole)
	{
	}
	
	private void BtnNo(GameObject noBtn)
	{
		NGUITools.SetActive(BuyWin, false);
	}
	
	private void onHatFinished()
	{		
		// On the first centering nothing is stored yet, so no tween runs and the item is only
		// recorded; later centerings enlarge the newly centered item to 1.3 over 0.1 seconds. The
		// tie, clothes and shoe handlers follow the same pattern.
		if(HatCenterObject)
		{
			TweenScale.Begin(HatCenter.centeredObject, 0.1f, new Vector3(1.3f, 1.3f, 1.3f));
		}
        HatCenterObject = HatCenter.centeredObject;
	}
	
	private void onTieFinished()
	{		
		if(TieCenterObject)
		{
			TweenScale.Begin(TieCenter.centeredObject, 0.1f, new Vector3(1.3f, 1.3f, 1.3f));
		}
        TieCenterObject = TieCenter.centeredObject;
	}
	
	private void onClothesFinished()
	{		
		if(ClothesCenterObject)
		{
			TweenScale.Begin(ClothesCenter.centeredObject, 0.1f, new Vector3(1.3f, 1.3f, 1.3f));
		}
        ClothesCenterObject = ClothesCenter.centeredObject;
	}
	
	private void onShoseFinished()
	{		
		if(ShoseCenterObject)
		{
			TweenScale.Begin(ShoseCenter.centeredObject, 0.1f, new Vector3(1.3f, 1.3f, 1.3f));
		}
        ShoseCenterObject = ShoseCenter.centeredObject;
	}
	
	/// <summary>
	/// Shrinking back applies only to the object stored at the last centering, not to whatever is
	/// centered now. The carousel dragged last is the one whose item the buy dialog records.
	/// </summary>
	private void onHatDragFinished()
	{
		CheckStyle = 0;
		if(HatCenterObject)
		{
			TweenScale.Begin(HatCenterObject, 0.1f, new Vector3(1f, 1f, 1f));
		}
	}
	
	private void onTieDragFinished()
	{
		CheckStyle = 1;
		if(TieCenterObject)
		{
			TweenScale.Begin(TieCenterObject, 0.1f, new Vector3(1f, 1f, 1f));
		}
	}
	
	private void onClothesDragFinished()
	{
		CheckStyle = 2;
		if(ClothesCenterObject)
		{
			TweenScale.Begin(ClothesCenterObject, 0.1f, new Vector3(1f, 1f, 1f));
		}
	}
	
	private void onShoseDragFinished()
	{
		CheckStyle = 3;
		if(ShoseCenterObject)
		{
			TweenScale.Begin(ShoseCenterObject, 0.1f, new Vector3(1f, 1f, 1f));
		}
	}

}
