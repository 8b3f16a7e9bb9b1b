/*
 * Runs the fashion shop panel: four checkboxes switch between hat, tie, clothes and shoe
 * carousels, and a "next" button turns the centred carousel item into an offer in a buy window.
 * Switching categories sets the shared fashionStyle index and points both side drag colliders at
 * that category's panel. onBtnFashionNext reads the selected panel's x offset to pick an item id,
 * price and buff text, then opens the buy window only when the role's Entitys does not already
 * hold that id. costCallback applies a returned role by updating gold, hiding the item's buy badge
 * and clearing itemIdFashion. ShowTip and ShowLevelTip share two flags so one no-gold tip object
 * is created once and then reshown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mainView_006_panel_fashion : MonoBehaviour
{
	private GameObject fashionBuyWin; //购买的物品的窗口
	private GameObject btnFashionBack;
	private GameObject btnFashionNext;
	private GameObject btnFashionBuyYes;
	private GameObject btnFashionBuyNo;

	private UICheckbox cboxHat;
	private UICheckbox cboxTie;
	private UICheckbox cboxClothes;
	private UICheckbox cboxShose;

	private GameObject controlHat;
	private GameObject controlTie;
	private GameObject controlClothes;
	private GameObject controlShose;
	/// <summary>
	/// Two drag areas, left and right of the carousel, whose draggablePanel is retargeted to
	/// whichever category is active so drags on them scroll that carousel.
	/// </summary>
	UIDragPanelContents[] colliders;	

	/// <summary>
	/// Each category has a centring grid and, on the grid's parent, a SpringPanel; that parent also
	/// carries the UIDraggablePanel whose name and local x select the item.
	/// </summary>
	private UICenterOnChild cocFashionHat;
	private SpringPanel fashionSpringPanelHat;
	private UICenterOnChild cocFashionTie;
	private SpringPanel fashionSpringPanelTie;
	private UICenterOnChild cocFashionClothes;
	private SpringPanel fashionSpringPanelClothes;
	private UICenterOnChild cocFashionShose;
	private SpringPanel fashionSpringPanelShose;
	
	private UISprite fashionBuyWinImage; //购买的物品窗口中的Sprite
	
	private int fashionStyle = 0; //0是帽子，1是领带，2是衣服，3是鞋子
	private string itemIdFashion; //时装中物品的ID
	private int itemCostFashion; //时装中物品的价格
	GlobalMethod _globalMethod;
	
	public GameObject mainViewShopWindows;
	private Transform contentsTransform;
	private UILabel moneyUiLabel;
	private UILabel priceUiLabel;
	private UILabel buffUiLabel;
	
	private Transform goldTransform; //金币的位置
	private StringToNumimage mStringToNumimage;
	
	//没金币显示
	public GameObject nogoldTipPrefab;
	/// <summary>
	/// True while a reshown tip is on screen; ShowTip skips starting another display until
	/// ShowLevelTip clears it.
	/// </summary>
	private bool nogoldTipState = false;
	/// <summary>
	/// Becomes true after the tip prefab has been instantiated once; later tips reuse
	/// goldTipGameObject instead of creating a new one.
	/// </summary>
	private bool nogoldTipInstantiateState = false;
	private GameObject goldTipGameObject;
	private UISprite goldTipUiSprite;

	// Use this for initialization
	void Awake () {
		// All child lookups are by fixed hierarchy paths, so renaming or moving any of these
		// children in the prefab breaks this panel.
		fashionBuyWin = this.transform.FindChild("005_windows_buy").gameObject;
		btnFashionBack = this.transform.FindChild("001_btns/001_back").gameObject;
		btnFashionNext = this.transform.FindChild("001_btns/002_next").gameObject;
		
		btnFashionBuyYes = fashionBuyWin.transform.FindChild("004_btn_yes").gameObject;
		btnFashionBuyNo = fashionBuyWin.transform.FindChild("005_btn_no").gameObject;

		cboxHat = this.transform.FindChild("002_checkboxs/001_hat").GetComponent<UICheckbox>();
		cboxTie = this.transform.FindChild("002_checkboxs/002_tie").GetComponent<UICheckbox>();
		cboxClothes = this.transform.FindChild("002_checkboxs/003_clothes").GetComponent<UICheckbox>();
		cboxShose = this.transform.FindChild("002_checkboxs/004_shose").GetComponent<UICheckbox>();
		
		controlHat = this.transform.FindChild("003_image_drag_hat").gameObject;
		controlTie = this.transform.FindChild("003_image_drag_tie").gameObject;
		controlClothes = this.transform.FindChild("003_image_drag_clothes").gameObject;
		controlShose = this.transform.FindChild("003_image_drag_shose").gameObject;
		
		// Exactly two colliders are held; the state-change handlers loop over this array, so
		// adding a third means growing it here.
		colliders = new UIDragPanelContents[2];
		colliders[0] = this.transform.FindChild("007_collider/001_left").GetComponent<UIDragPanelContents>();
		colliders[1] = this.transform.FindChild("007_collider/002_right").GetComponent<UIDragPanelContents>();

		cocFashionHat = this.transform.FindChild("004_panel_item_hat/grids").GetComponent<UICenterOnChild>();
		// The spring panel is looked up on the grid's parent, which is also the object whose name
		// and position fashionSpringPanelNextBtn compares.
		fashionSpringPanelHat = cocFashionHat.transform.parent.GetComponent<SpringPanel>();
		cocFashionTie = this.transform.FindChild("004_panel_item_tie/grids").GetComponent<UICenterOnChild>();
		fashionSpringPanelTie = cocFashionTie.transform.parent.GetComponent<SpringPanel>();
		cocFashionClothes = this.transform.FindChild("004_panel_item_clothes/grids").GetComponent<UICenterOnChild>();
		fashionSpringPanelClothes = cocFashionClothes.transform.parent.GetComponent<SpringPanel>();
		cocFashionShose = this.transform.FindChild("004_panel_item_shose/grids").GetComponent<UICenterOnChild>();
		fashionSpringPanelShose = cocFashionShose.transform.parent.GetComponent<SpringPanel>();
		
		fashionBuyWinImage = fashionBuyWin.transform.FindChild("003_image_item").GetComponent<UISprite>();
		
		_globalMethod = GetComponent<GlobalMethod> ();
		// These two lookups search the whole scene by name, unlike the FindChild calls, so they
		// depend on objects outside this panel.
		moneyUiLabel = GameObject.Find("003_label_money").GetComponent<UILabel>();
		priceUiLabel = this.transform.FindChild("005_windows_buy/006_label_gold").GetComponent<UILabel>();
		buffUiLabel = this.transform.FindChild("005_windows_buy/007_label_buff").GetComponent<UILabel>();
		
		// Contents is the parent the shop window is re-created under when going back; goldPosition
		// is where the gold number images are drawn.
		contentsTransform = GameObject.Find("Contents").transform;
		goldTransform = GameObject.Find("goldPosition").transform;
		mStringToNumimage = this.GetComponent<StringToNumimage>();
		
		// Button clicks go through NGUI event listeners; checkbox changes use the UICheckbox
		// delegate below.
		UIEventListener.Get(btnFashionBack).onClick = onBtnFashionBack;
		UIEventListener.Get(btnFashionNext).onClick = onBtnFashionNext;
		
		UIEventListener.Get(btnFashionBuyYes).onClick = onBtnFashionBuyYes;
		UIEventListener.Get(btnFashionBuyNo).onClick = onBtnFashionBuyNo;
		
		// Each checkbox gets its own handler; the handler for the checkbox turned on sets
		// fashionStyle and retargets the drag colliders.
		cboxHat.onStateChange += new UICheckbox.OnStateChange(onHatStateChange);
		cboxTie.onStateChange += new UICheckbox.OnStateChange(onTieStateChange);
		cboxClothes.onStateChange += new UICheckbox.OnStateChange(onClothesStateChange);
		cboxShose.onStateChange += new UICheckbox.OnStateChange(onShoseStateChange);
	}
	
	// Use this for initialization
	void Start () {
		// Gives the number-image helper its target before costCallback calls SetNumToImage on a
		// purchase.
		mStringToNumimage.TargeTransform = goldTransform;
		
		// The buy window starts hidden and is shown only by fashionSpringPanelNextBtn when an
		// unowned item is centred.
		NGUITools.SetActive(fashionBuyWin, false);
	}
	
	/*********** View返回 ************/
	void onBtnFashionBack (GameObject mGameObject) {
		AudioController.Play("24001");
		
		// Re-creates the shop window under Contents and resets its local position and scale so it
		// sits at Contents' origin at unit size, then destroys this fashion panel.
		GameObject shopWindows = Instantiate(mainViewShopWindows) as GameObject;
		shopWindows.transform.parent = contentsTransform;
		shopWindows.transform.localPosition = Vector3.zero;
		shopWindows.transform.localScale = Vector3.one;
		
		Destroy(this.gameObject);
	}
	
	/*********** View下一步 ************/
	public void onBtnFashionNext (GameObject mGameObject) { //时装的下一步
		AudioController.Play("24001");
		
		// fashionStyle picks the category's draggable panel; its name and scroll offset are what
		// fashionSpringPanelNextBtn uses to identify the item.
		UIDraggablePanel mUIDraggablePanel = new UIDraggablePanel();
		if (fashionStyle == 0) {
			mUIDraggablePanel = fashionSpringPanelHat.GetComponent<UIDraggablePanel>();
		} else if (fashionStyle == 1) {
			mUIDraggablePanel = fashionSpringPanelTie.GetComponent<UIDraggablePanel>();
		} else if (fashionStyle == 2) {
			mUIDraggablePanel = fashionSpringPanelClothes.GetComponent<UIDraggablePanel>();
		} else if (fashionStyle == 3) {
			mUIDraggablePanel = fashionSpringPanelShose.GetComponent<UIDraggablePanel>();
		}
		
		fashionSpringPanelNextBtn(mUIDraggablePanel);
	}
	
	/// <summary>
	/// Maps the panel's current x offset to a slot and its name to a category, filling
	/// itemIdFashion, itemCostFashion and Global.EntityBuff. Slots are 280 units apart with a
	/// tolerance of 5: slot 1 near 280, slot 2 near 0, down to slot 7 near -1400. Example: hat
	/// panel at x = -281 falls in -275..-285, so slot 3 gives id "10103", cost 1400, buff "金币 +3".
	/// </summary>
	private void fashionSpringPanelNextBtn(UIDraggablePanel mDP) {
		bool isItemOwned = false; //选中的物品是否已经有了
		// An offset outside every window, such as x = 150 mid-scroll, matches no branch and leaves
		// the three fields as they were.
		if (mDP.transform.localPosition.x <= 285 && mDP.transform.localPosition.x >= 275) { //第一个
			if (mDP.name.Equals("004_panel_item_hat")) {
				itemIdFashion = "10101";
				itemCostFashion = 1000;
				Global.EntityBuff = "金币 +1";
			} else if (mDP.name.Equals("004_panel_item_tie")) {
				itemIdFashion = "10201";
				itemCostFashion = 1000;
				Global.EntityBuff = "减速效果 -10%";
			} else if (mDP.name.Equals("004_panel_item_clothes")) {
				itemIdFashion = "10301";
				itemCostFashion = 2500;
				Global.EntityBuff = "体力 +1";
			} else if (mDP.name.Equals("004_panel_item_shose")) {
				itemIdFashion = "10401";
				itemCostFashion = 1500;
				Global.EntityBuff = "加速 +1";
			}
		} else if (mDP.transform.localPosition.x <=5 && mDP.transform.localPosition.x >= -5) { //第二个
			if (mDP.name.Equals("004_panel_item_hat")) {
				itemIdFashion = "10102";
				itemCostFashion = 1200;
				Global.EntityBuff = "金币 +2";
			} else if (mDP.name.Equals("004_panel_item_tie")) {
				itemIdFashion = "10202";
				itemCostFashion = 2000;
				Global.EntityBuff = "减速效果 -20%";
			} else if (mDP.name.Equals("004_panel_item_clothes")) {
				itemIdFashion = "10302";
				itemCostFashion = 3000;
				Global.EntityBuff = "体力 +1";
			} else if (mDP.name.Equals("004_panel_item_shose")) {
				itemIdFashion = "10402";
				itemCostFashion = 1500;
				Global.EntityBuff = "加速 +1";
			}
		} else if (mDP.transform.localPosition.x <= -275 && mDP.transform.localPosition.x >= -285) { //第三个
			if (mDP.name.Equals("004_panel_item_hat")) {
				itemIdFashion = "10103";
				itemCostFashion = 1400;
				Global.EntityBuff = "金币 +3";
			} else if (mDP.name.Equals("004_panel_item_tie")) {
				itemIdFashion = "10203";
				itemCostFashion = 2500;
				Global.EntityBuff = "减速效果 -25%";
			} else if (mDP.name.Equals("004_panel_item_clothes")) {
				itemIdFashion = "10303";
				itemCostFashion = 3000;
				Global.EntityBuff = "体力 +1";
			} else if (mDP.name.Equals("004_panel_item_shose")) {
				itemIdFashion = "10403";
				itemCostFashion = 3000;
				Global.EntityBuff = "加速 +2";
			}
		} else if (mDP.transform.localPosition.x <= -555 && mDP.transform.localPosition.x >= -565) { //第四个
			if (mDP.name.Equals("004_panel_item_hat")) {
				itemIdFashion = "10104";
				itemCostFashion = 2000;
				Global.EntityBuff = "金币 +5";
			} else if (mDP.name.Equals("004_panel_item_tie")) {
				itemIdFashion = "10204";
				itemCostFashion = 4000;
				Global.EntityBuff = "减速效果 -30%";
			} else if (mDP.name.Equals("004_panel_item_clothes")) {
				itemIdFashion = "10304";
				itemCostFashion = 4000;
				Global.EntityBuff = "体力 +1";
			} else if (mDP.name.Equals("004_panel_item_shose")) {
				itemIdFashion = "10404";
				itemCostFashion = 3500;
				Global.EntityBuff = "加速 +2";
			}
		} else if (mDP.transform.localPosition.x <= -835 && mDP.transform.localPosition.x >= -845) { //第五个
			if (mDP.name.Equals("004_panel_item_hat")) {
				itemIdFashion = "10105";
				itemCostFashion = 2200;
				Global.EntityBuff = "金币 +5";
			} else if (mDP.name.Equals("004_panel_item_tie")) {
				itemIdFashion = "10205";
				itemCostFashion = 4200;
				Global.EntityBuff = "减速效果 -30%";
			} else if (mDP.name.Equals("004_panel_item_clothes")) {
				itemIdFashion = "10305";
				itemCostFashion = 4000;
				Global.EntityBuff = "体力 +1";
			} else if (mDP.name.Equals("004_panel_item_shose")) {
				itemIdFashion = "10405";
				itemCostFashion = 4000;
				Global.EntityBuff = "加速 +2";
			}
		} else if (mDP.transform.localPosition.x <= -1115 && mDP.transform.localPosition.x >= -1125) { //第六个
			if (mDP.name.Equals("004_panel_item_hat")) {
				itemIdFashion = "10106";
				itemCostFashion = 3000;
				Global.EntityBuff = "金币 +7";
			} else if (mDP.name.Equals("004_panel_item_tie")) {
				itemIdFashion = "10206";
				itemCostFashion = 5000;
				Global.EntityBuff = "减速效果 -30%";
			} else if (mDP.name.Equals("004_panel_item_clothes")) {
				itemIdFashion = "10306";
				itemCostFashion = 8000;
				Global.EntityBuff = "体力 +2";
			} else if (mDP.name.Equals("004_panel_item_shose")) {
				itemIdFashion = "10406";
				itemCostFashion = 5000;
				Global.EntityBuff = "加速 +2";
			}
		} else if (mDP.transform.localPosition.x <= -1395 && mDP.transform.localPosition.x >= -1405) { //第七个
			if (mDP.name.Equals("004_panel_item_hat")) {
				itemIdFashion = "10107";
				itemCostFashion = 5000;
				Global.EntityBuff = "金币 +7 \n\n加速 +1";
			} else if (mDP.name.Equals("004_panel_item_tie")) {
				itemIdFashion = "10207";
				itemCostFashion = 6000;
				Global.EntityBuff = "减速效果 -35%";
			} else if (mDP.name.Equals("004_panel_item_clothes")) {
				itemIdFashion = "10307";
				itemCostFashion = 9500;
				Global.EntityBuff = "体力 +2";
			} else if (mDP.name.Equals("004_panel_item_shose")) {
				itemIdFashion = "10407";
				itemCostFashion = 8000;
				Global.EntityBuff = "减速效果 -10% \n\n加速 +2";
			}
		}

		// Between item windows before any item was centred there is no item to offer.
		if (string.IsNullOrEmpty(itemIdFashion)) {
			return;
		}
		// Creates an empty dictionary when the role has none, so the ownership scan below and
		// later purchases always have one to use.
		if (Global.CurrentRole.Entitys == null) {
			Global.CurrentRole.Entitys = new Dictionary<string, string>();
		}
		// Ownership is a key match of the item id against the role's Entitys; the dictionary
		// values are not read here.
		foreach (KeyValuePair<string,string> mKeyValuePair in Global.CurrentRole.Entitys) {
			if (itemIdFashion.Equals(mKeyValuePair.Key)) {
				isItemOwned = true;
				break;
			}
		}
		
		// Item children are named by id plus "1", e.g. "10103" becomes "101031", and their
		// background sprite supplies the picture for the buy window.
		UISprite itemImageUiSprite = mDP.transform.FindChild("grids/" + itemIdFashion + "1/001_image_background").GetComponent<UISprite>();
		if (!isItemOwned) {
			NGUITools.SetActive(fashionBuyWin, true);
			
			// Copying atlas and sprite name makes the buy window show the same picture as the
			// centred item.
			fashionBuyWinImage.atlas = itemImageUiSprite.atlas;
			fashionBuyWinImage.spriteName = itemImageUiSprite.spriteName;
			
			// Price and buff text come from the fields just set, so the window always shows the
			// item picked by this call.
			priceUiLabel.text = itemCostFashion.ToString();
			buffUiLabel.text = Global.EntityBuff;
		} else {
			
		}
	}
	
	/*********** View购买 ************/
	void onBtnFashionBuyYes (GameObject mGameObject) {
		AudioController.Play("24001");
		
		// Compares the role's money with the cost picked by the last "next" press; when money is
		// lower the no-gold tip is shown.
		if (Global.CurrentRole.money >= itemCostFashion) {
		}
		else
		{
			ShowTip();
		}
		// The buy window is closed on both outcomes.
		NGUITools.SetActive(fashionBuyWin, false);
	}
	
	/// <summary>
	/// Handles the role returned after a purchase. A null role or an empty name is treated as no
	/// result and changes nothing.
	/// </summary>
	private void costCallback(Role mRole) {
		// Expects the whole updated role, replacing Global.CurrentRole so money and Entitys
		// reflect the purchase.
		if (mRole == null || string.IsNullOrEmpty(mRole.name)) {
			
		} else {
			AudioController.Play("24002");
			
			Global.CurrentRole = mRole;
			
			// The gold display is redrawn from the new role's money as a string of number images
			// at goldTransform.
			mStringToNumimage.SetNumToImage(Global.CurrentRole.money+"");
			
			// Uses fashionStyle to find which grid holds the bought item, then disables that
			// item's buy badge sprite and collider so it is neither shown nor clickable.
			if (fashionStyle == 0) {
				if (cocFashionHat.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<UISprite>() != null) {
					cocFashionHat.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<UISprite>().enabled = false;
				}
				if (cocFashionHat.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<BoxCollider>() != null) {
					cocFashionHat.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<BoxCollider>().enabled = false;
				}
			} else if (fashionStyle == 1) {
				if (cocFashionTie.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<UISprite>() != null) {
					cocFashionTie.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<UISprite>().enabled = false;
				}
				if (cocFashionTie.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<BoxCollider>() != null) {
					cocFashionTie.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<BoxCollider>().enabled = false;
				}
			} else if (fashionStyle == 2) {
				if (cocFashionClothes.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<UISprite>() != null) {
					cocFashionClothes.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<UISprite>().enabled = false;
				}
				if (cocFashionClothes.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<BoxCollider>() != null) {
					cocFashionClothes.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<BoxCollider>().enabled = false;
				}
			} else if (fashionStyle == 3) {
				if (cocFashionShose.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<UISprite>() != null) {
					cocFashionShose.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<UISprite>().enabled = false;
				}
				if (cocFashionShose.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<BoxCollider>() != null) {
					cocFashionShose.transform.FindChild(itemIdFashion + "1/002_image_buy").GetComponent<BoxCollider>().enabled = false;
				}
			}
			
			// Reports one unit of the bought item id to the achievement config before the id is
			// cleared.
			_globalMethod.passAchievementConfig(itemIdFashion, 1);
			
			// Clearing the id means a later "next" press that matches no slot window returns early
			// instead of offering the just-bought item again.
			itemIdFashion = string.Empty;
		}
	}
	
	void onBtnFashionBuyNo (GameObject mGameObject) {
		AudioController.Play("24001");
		
		// Cancelling only hides the window; itemIdFashion and itemCostFashion keep their values
		// until the next "next" press.
		NGUITools.SetActive(fashionBuyWin, false);
	}
	
	/*********** View改变帽子 ************/
	void onHatStateChange(bool state) {
		AudioController.Play("24001");
		
		// The drag image and item panel follow the checkbox state, so turning a category off hides
		// its panel.
		NGUITools.SetActive(controlHat, state);
		NGUITools.SetActive(fashionSpringPanelHat.gameObject, state);
		if (state) {
			fashionStyle = 0;
			// Points both side colliders at this category's draggable panel so drags on them
			// scroll the visible carousel.
			foreach (UIDragPanelContents mUIDragPanelContents in colliders) {
				mUIDragPanelContents.draggablePanel = fashionSpringPanelHat.gameObject.GetComponent<UIDraggablePanel>();
			}
			// For every owned id that names an item in this grid, hides its buy badge and
			// collider; ids from other categories find no child and are skipped, so one Entitys
			// dictionary serves all four grids.
			if (Global.CurrentRole.Entitys != null) {
				foreach (KeyValuePair<string, string> mKeyValuePair in Global.CurrentRole.Entitys) {
					if (cocFashionHat.transform.FindChild(mKeyValuePair.Key + "1") != null) {
						GameObject itemGameObject = cocFashionHat.transform.FindChild(mKeyValuePair.Key + "1").gameObject;
						if (itemGameObject.transform.FindChild("002_image_buy").GetComponent<UISprite>() != null) {
							itemGameObject.transform.FindChild("002_image_buy").GetComponent<UISprite>().enabled = false;
						}
						if (itemGameObject.transform.FindChild("002_image_buy").GetComponent<BoxCollider>() != null) {
							itemGameObject.transform.FindChild("002_image_buy").GetComponent<BoxCollider>().enabled = false;
						}
					}
				}
			}
		}
	}
	
	/*********** View改变领带 ************/
	void onTieStateChange(bool state) {
		AudioController.Play("24001");
		
		// Same steps as the hat handler, with index 1 and the tie panel and grid.
		NGUITools.SetActive(controlTie, state);
		NGUITools.SetActive(fashionSpringPanelTie.gameObject, state);
		if (state) {
			fashionStyle = 1;
			foreach (UIDragPanelContents mUIDragPanelContents in colliders) {
				mUIDragPanelContents.draggablePanel = fashionSpringPanelTie.gameObject.GetComponent<UIDraggablePanel>();
			}
			if (Global.CurrentRole.Entitys != null) {
				foreach (KeyValuePair<string, string> mKeyValuePair in Global.CurrentRole.Entitys) {
					if (cocFashionTie.transform.FindChild(mKeyValuePair.Key + "1") != null) {
						GameObject itemGameObject = cocFashionTie.transform.FindChild(mKeyValuePair.Key + "1").gameObject;
						if (itemGameObject.transform.FindChild("002_image_buy").GetComponent<UISprite>() != null) {
							itemGameObject.transform.FindChild("002_image_buy").GetComponent<UISprite>().enabled = false;
						}
						if (itemGameObject.transform.FindChild("002_image_buy").GetComponent<BoxCollider>() != null) {
							itemGameObject.transform.FindChild("002_image_buy").GetComponent<BoxCollider>().enabled = false;
						}
					}
				}
			}
		}
	}
	
	/*********** View改变衣服 ************/
	void onClothesStateChange(bool state) {
		AudioController.Play("24001");
		
		// Same steps as the hat handler, with index 2 and the clothes panel and grid.
		NGUITools.SetActive(controlClothes, state);
		NGUITools.SetActive(fashionSpringPanelClothes.gameObject, state);
		if (state) {
			fashionStyle = 2;
			foreach (UIDragPanelContents mUIDragPanelContents in colliders) {
				mUIDragPanelContents.draggablePanel = fashionSpringPanelClothes.gameObject.GetComponent<UIDraggablePanel>();
			}
			if (Global.CurrentRole.Entitys != null) {
				foreach (KeyValuePair<string, string> mKeyValuePair in Global.CurrentRole.Entitys) {
					if (cocFashionClothes.transform.FindChild(mKeyValuePair.Key + "1") != null) {
						GameObject itemGameObject = cocFashionClothes.transform.FindChild(mKeyValuePair.Key + "1").gameObject;
						if (itemGameObject.transform.FindChild("002_image_buy").GetComponent<UISprite>() != null) {
							itemGameObject.transform.FindChild("002_image_buy").GetComponent<UISprite>().enabled = false;
						}
						if (itemGameObject.transform.FindChild("002_image_buy").GetComponent<BoxCollider>() != null) {
							itemGameObject.transform.FindChild("002_image_buy").GetComponent<BoxCollider>().enabled = false;
						}
					}
				}
			}
		}
	}
	
	/*********** View改变鞋子 ************/
	void onShoseStateChange(bool state) {
		AudioController.Play("24001");
		
		// Same steps as the hat handler, with index 3 and the shoe panel and grid.
		NGUITools.SetActive(controlShose, state);
		NGUITools.SetActive(fashionSpringPanelShose.gameObject, state);
		if (state) {
			fashionStyle = 3;
			foreach (UIDragPanelContents mUIDragPanelContents in colliders) {
				mUIDragPanelContents.draggablePanel = fashionSpringPanelShose.gameObject.GetComponent<UIDraggablePanel>();
			}
			if (Global.CurrentRole.Entitys != null) {
				foreach (KeyValuePair<string, string> mKeyValuePair in Global.CurrentRole.Entitys) {
					if (cocFashionShose.transform.FindChild(mKeyValuePair.Key + "1") != null) {
						GameObject itemGameObject = cocFashionShose.transform.FindChild(mKeyValuePair.Key + "1").gameObject;
						if (itemGameObject.transform.FindChild("002_image_buy").GetComponent<UISprite>() != null) {
							itemGameObject.transform.FindChild("002_image_buy").GetComponent<UISprite>().enabled = false;
						}
						if (itemGameObject.transform.FindChild("002_image_buy").GetComponent<BoxCollider>() != null) {
							itemGameObject.transform.FindChild("002_image_buy").GetComponent<BoxCollider>().enabled = false;
						}
					}
				}
			}
		}
	}
	
	
	//没钱显示
	IEnumerator ShowLevelTip (GameObject mGameObject) {
		// On the first tip ShowTip starts this coroutine before setting nogoldTipInstantiateState,
		// so it takes this branch: the fresh tip is left shown for 2 seconds, then hidden.
		if (!nogoldTipInstantiateState) {
			yield return new WaitForSeconds(2);
			
			NGUITools.SetActive(mGameObject, false);
			
		} else {
			// Reused tip: shown again, hidden after 2 seconds, then nogoldTipState is cleared so a
			// later ShowTip can start another display.
			NGUITools.SetActive(mGameObject, true);
			
			yield return new WaitForSeconds(2);
			
			NGUITools.SetActive(mGameObject, false);
			
			nogoldTipState = false;
		}
	}
	
	void ShowTip () {
		// The first call instantiates the tip prefab under this panel; later calls reuse it and
		// only restart the display when none is in progress.
		if (!nogoldTipInstantiateState) {
			goldTipGameObject = Instantiate(nogoldTipPrefab) as GameObject;
			
			if (goldTipGameObject != null) {
				goldTipGameObject.transform.parent = transform;
				// z of -50 places the tip in front of the panel's widgets in local space.
				goldTipGameObject.transform.localPosition = new Vector3(0,0,-50);
				goldTipGameObject.transform.localScale = Vector3.one;
				
				goldTipUiSprite = goldTipGameObject.transform.FindChild("Tips").GetComponent<UISprite>();
				goldTipUiSprite.spriteName = "nogold";
				goldTipUiSprite.MakePixelPerfect();
				// The coroutine runs on this MonoBehaviour, so destroying the panel through the
				// back button also stops a pending hide.
				StartCoroutine(ShowLevelTip(goldTipGameObject));
			}
			
			nogoldTipInstantiateState = true;
		} else {
			// nogoldTipState is set before the coroutine starts, so repeated clicks during the
			// 2-second display do not stack displays.
			if (!nogoldTipState) {
				nogoldTipState = true;
				goldTipUiSprite.spriteName = "nogold";
				goldTipUiSprite.MakePixelPerfect();
				StartCoroutine(ShowLevelTip(goldTipGameObject));
			}
		}
	}
}
