using UnityEngine;
using System;

/***************************************
 * 		内容：        装扮界面
 * ************************************/ 


public class fashionInterfaceUI : MonoBehaviour 
{
	public GameObject BackBtn;
	public GameObject BuyBtn;
	public GameObject BuyWin;
	public GameObject YesBtn;
	public GameObject NoBtn;

	//Panel objects
	public GameObject HatObject;
	public GameObject TieObject;
	public GameObject ClothesObject;
	public GameObject ShoseObject;
	
	//panel
	public GameObject HatPanel;
	public GameObject TiePanel;
	public GameObject ClothesPanel;
	public GameObject ShosePanel;
	
	//item
	public GameObject fashionItem;
	
	//button_image
	public GameObject HatImage;
	public GameObject TieImage;
	public GameObject ClothesImage;
	public GameObject ShoseImage;
	
	//label
	public UILabel labelGold;
	//center
	private GameObject HatCenterObject;
	/// <summary>
	/// These fields, together with HatCenterObject, hold the item each category's UICenterOnChild
	/// last centered; each stays null until its first centering finishes.
	/// </summary>
	private GameObject TieCenterObject;
	private GameObject ClothesCenterObject;
	private GameObject ShoseCenterObject;
	
	//Grid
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
	/// Active category: 0 hat, 1 tie, 2 clothes, 3 shoes. It starts at the hat category, is written
	/// by the OnActivate methods and is read by BtnYes.
	/// </summary>
	private int CheckStyle = 0;
	
	private GlobalMethod MyGlobalMethod;
	private GameObject BuyObject;
		
	/// <summary>
	/// Spring panels of the four category panels; BtnYes hands one to costChoose, which reads its
	/// target position.
	/// </summary>
	private SpringPanel HatSpring;
	private SpringPanel TieSpring;
	private SpringPanel ClothesSpring;
	private SpringPanel ShoseSpring;


	void Start() {
		// The gold label is filled once here from the current role's money.
		labelGold.text = Convert.ToString(Global.CurrentRole.money);
		// Needs a scene object named UI_Scripts_Control; without it Find returns null and the
		// GetComponent call throws.
		MyGlobalMethod = GameObject.Find("UI_Scripts_Control").GetComponent<GlobalMethod>();
		
		HatSpring = HatPanel.GetComponent<SpringPanel>();
		TieSpring = TiePanel.GetComponent<SpringPanel>();
		ClothesSpring = ClothesPanel.GetComponent<SpringPanel>();
		ShoseSpring = ShosePanel.GetComponent<SpringPanel>();


		UIEventListener.Get(BackBtn).onClick = BtnBack;
		UIEventListener.Get(BuyBtn).onClick = BtnBuy;
		UIEventListener.Get(YesBtn).onClick = BtnYes;
		UIEventListener.Get(NoBtn).onClick = BtnNo;
		
		HatCenter = HatObject.GetComponent<UICenterOnChild>();
		// A category object without UICenterOnChild gets no handler, so its centered items are
		// never enlarged.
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
		
		// The drag-end handlers shrink the previously centered item back to normal size; a panel
		// without UIDraggablePanel gets none.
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
	
	void Update() 
	{
		
	}
	
	void InitializeFashionGrid()
	{
		// Each category gets seven items, all cloned from the same fashionItem prefab.
		InitializeGrid(HatGrid,HatObject,fashionItem,7);
		InitializeGrid(TieGrid,TieObject,fashionItem,7);
		InitializeGrid(ClothesGrid,ClothesObject,fashionItem,7);
		InitializeGrid(ShoseGrid,ShoseObject,fashionItem,7);
	}
	
	void InitializeGrid(UIGrid grid,GameObject grids,GameObject item,int Num)
	{
		grid = grids.GetComponent<UIGrid>();
		Transform mGridsTransform = grids.transform;

		string  item_mouldID = string.Empty;
		for(int i = 0;i < Num;i++)
		{

			GameObject fashionItem_clone = Instantiate(item,Vector3.zero,Quaternion.identity) as GameObject;
			// The name prefix is chosen from the grid object's name; a name matching none of the
			// four leaves the prefix empty.
			if(grids.name == "001_Grids_Hat")
			{
				item_mouldID = "11";
			}
			else if(grids.name == "001_Grids_Tie")
			{
				item_mouldID = "12";
				
			}
			else if(grids.name == "001_Grids_Clothes")
			{
				item_mouldID = "13";	
			}
			else if(grids.name == "001_Grids_Shose")
			{
				item_mouldID = "14";
			}

			// Pads the index to two digits, so the hat grid yields names 1101 to 1107, and a tenth
			// item would be 1110.
			if(i + 1 < 10)
			{
				fashionItem_clone.name = item_mouldID + "0" + (i+1);		//0F+01 ~ 0F+09 装饰品
			}
			else 
			{
				fashionItem_clone.name = item_mouldID + (i+1);		//0F+10 ~ 0F+... 装饰品
			}

			UILabel label = fashionItem_clone.GetComponentInChildren<UILabel>();
			label.text = fashionItem_clone.name;
			
			// Reparenting keeps the clone's world scale, so local scale is reset to one to take
			// the grid's scale.
			fashionItem_clone.transform.parent = mGridsTransform ;
			fashionItem_clone.transform.localScale = Vector3.one;
			
		}
		
		// Asks the UIGrid to lay out its children on its next update, after all clones have been
		// attached.
		grid.repositionNow = true;
		
	}
	
	void BtnBack(GameObject backBtn)
	{
		Application.LoadLevel("006shopInterface");
	}
	
	void BtnBuy(GameObject buyBtn)
	{
		// Opens the confirmation window; nothing is bought until Yes is pressed.
		NGUITools.SetActive(BuyWin,true);
	}
	
	void BtnYes(GameObject yesBtn)
	{
		// The price is a flat 1000. With less money the handler does nothing and the window stays
		// open.
		if(Global.CurrentRole.money >= 1000)
		{
			Global.CurrentRole.money  -=1000;
		
			switch(CheckStyle)
			{
			case 0:
				costChoose(HatSpring);
				break;
			case 1:
				costChoose(TieSpring);
				break;
			case 2:
				costChoose(ClothesSpring);
				break;
			case 3:
				costChoose(ShoseSpring);
				break;
			default:
				break;
			}
			NGUITools.SetActive(BuyWin,false);
		}
		

	}
	void costCallback(TestRole mTestRole)
	{

	}
	void costChoose(SpringPanel msp)
	{
		// Chooses a case by the exact target x of the spring panel, at steps of 300 from 300 down
		// to -1200; any other value matches no branch.
		if( msp.target.x == 300f)
		{

		}
		else if( msp.target.x == 0f)
		{
			
			
		}
		else if( msp.target.x == -300f)
		{
			
			
		}
		else if( msp.target.x == -600f)
		{
			
			
		}
		else if( msp.target.x == -900f)
		{
			
			
		}
		else if( msp.target.x == -1200f)
		{
			
			
		}
	}
	
	void BtnNo(GameObject noBtn)
 	{
		NGUITools.SetActive(BuyWin,false);
	}
	
	void onHatFinished()
	{
		// Enlarges the newly centered item to 1.3 over 0.1 s, but only once an earlier centering
		// has been recorded. The item centered at startup is therefore not enlarged, while later
		// ones are.
		if(HatCenterObject)
		{
			TweenScale.Begin(HatCenter.centeredObject, 0.1f ,new Vector3(1.3f,1.3f,1.3f));
		}
		HatCenterObject = HatCenter.centeredObject;
		
	}
	
	void onTieFinished()
	{
		if(TieCenterObject)
		{
			TweenScale.Begin(TieCenter.centeredObject, 0.1f ,new Vector3(1.3f,1.3f,1.3f));	
		}
		TieCenterObject = TieCenter.centeredObject;

	}
	void onClothesFinished()
	{
		if(ClothesCenterObject)
		{
			TweenScale.Begin(ClothesCenter.centeredObject, 0.1f ,new Vector3(1.3f,1.3f,1.3f));	
		}
		ClothesCenterObject = ClothesCenter.centeredObject;

	}
	void onShoseFinished()
	{
		if(ShoseCenterObject)
		{
			TweenScale.Begin(ShoseCenter.centeredObject, 0.1f ,new Vector3(1.3f,1.3f,1.3f));	
		}
		ShoseCenterObject = ShoseCenter.centeredObject;

	}

	void onHatDragFinished()
	{
		// Shrinks the last centered item back to scale 1 when a drag ends, so that only the next
		// centered item ends up enlarged.
		if(HatCenterObject)
		{
			TweenScale.Begin(HatCenterObject, 0.1f ,new Vector3(1f,1f,1f));
		}
	}
	void onTieDragFinished()
	{
		if(TieCenterObject)
		{
			TweenScale.Begin(TieCenterObject, 0.1f ,new Vector3(1f,1f,1f));
		}
	}
	void onClothesDragFinished()
	{
		if(ClothesCenterObject)
		{
			TweenScale.Begin(ClothesCenterObject, 0.1f ,new Vector3(1f,1f,1f));
		}
	}
	void onShoseDragFinished()
	{
		if(ShoseCenterObject)
		{
			TweenScale.Begin(ShoseCenterObject, 0.1f ,new Vector3(1f,1f,1f));
		}
	}
	void OnActivateHat(bool isActive)
	{
		CheckStyle = 0;
		if(HatPanel != null)
		{
			NGUITools.SetActive(HatPanel, isActive);
			// Refreshes the enclosing UIPanel so NGUI redraws after the child was shown or hidden.
			UIPanel mUIPanel = NGUITools.FindInParents<UIPanel>(HatPanel);
			
			if(mUIPanel != null)
			{
				mUIPanel.Refresh();
			}
		}
		if(HatImage != null)
		{
			NGUITools.SetActive(HatImage, isActive);
			UIPanel mUIPanel = NGUITools.FindInParents<UIPanel>(HatImage);
			
			if(mUIPanel != null)
			{
				mUIPanel.Refresh();
			}
		}	
	}
	void OnActivateTie(bool isActive)
	{
		CheckStyle = 1;
		if(TiePanel != null)
		{
			NGUITools.SetActive(TiePanel, isActive);
			UIPanel mUIPanel = NGUITools.FindInParents<UIPanel>(TiePanel);
			
			if(mUIPanel != null)
			{
				mUIPanel.Refresh();
			}
		}
		if(TieImage != null)
		{
			NGUITools.SetActive(TieImage, isActive);
			UIPanel mUIPanel = NGUITools.FindInParents<UIPanel>(TieImage);
			
			if(mUIPanel != null)
			{
				mUIPanel.Refresh();
			}
		}	
	}
	void OnActivateClothes(bool isActive)
	{
		CheckStyle = 2;
		if(ClothesPanel != null)
		{
			NGUITools.SetActive(ClothesPanel, isActive);
			UIPanel mUIPanel = NGUITools.FindInParents<UIPanel>(ClothesPanel);
			
			if(mUIPanel != null)
			{
				mUIPanel.Refresh();
			}
		}
		if(ClothesImage != null)
		{
			NGUITools.SetActive(ClothesImage, isActive);
			UIPanel mUIPanel = NGUITools.FindInParents<UIPanel>(ClothesImage);
			
			if(mUIPanel != null)
			{
				mUIPanel.Refresh();
			}
		}	
	}
	void OnActivateShose(bool isActive)
	{
		CheckStyle = 3;
		if(ShosePanel != null)
		{
			NGUITools.SetActive(ShosePanel, isActive);
			UIPanel mUIPanel = NGUITools.FindInParents<UIPanel>(ShosePanel);
			
			if(mUIPanel != null)
			{
				mUIPanel.Refresh();
			}
		}
		if(ShoseImage != null)
		{
			NGUITools.SetActive(ShoseImage, isActive);
			UIPanel mUIPanel = NGUITools.FindInParents<UIPanel>(ShoseImage);
			
			if(mUIPanel != null)
			{
				mUIPanel.Refresh();
			}
		}	
	}

}
