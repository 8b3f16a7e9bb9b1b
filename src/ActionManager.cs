/*
 * Drives one item tile on the pre-level purchase screen. BuyAction.InitializeAction creates the
 * tile and names it with an item ID. Start then looks that ID up in Global.Actions, shows the icon
 * and price, registers the tile in Global.ActionManagers and adds its price to Global.AllBuyMoney.
 * The tile is selected when GouSprite is active. Buy and SetAction toggle that state, adding the
 * price to or removing it from Global.actionGold and Global.ActionBuyList. No money is taken here;
 * BuyAction.ClickBuyStart deducts it later.
 */
using UnityEngine;

public class ActionManager : MonoBehaviour {

	public UISprite GouSprite;
	public UiAction MUiAction;
	private string actionId;
	public UISprite actionIcon;
	/// <summary>
	/// Shows this item's own price as number images placed at goldTransform.
	/// </summary>
	private StringToNumimage mStringToNumimage;

	public Transform goldTransform;
	public GameObject isFreeTag;

	private StringToNumimage costGoldStringToNumimage;
	private StringToNumimage currentGoldStringToNumimage;
	private bool isClickNewbie;
	private bool isSelect;

	/// <summary>
	/// Lives on the same "Ui_Manager" object as the current-gold display; it supplies isFree and
	/// the animation and tutorial-hand calls.
	/// </summary>
	private BuyAction manager;
	/// <summary>
	/// Set only on the first tile that InitializeAction creates, before this tile's Start runs, so
	/// that tile starts out selected.
	/// </summary>
	[HideInInspector]
	public bool isFirst;
		
	void Awake ()
	{
		mStringToNumimage = GetComponent<StringToNumimage> ();

		UIEventListener.Get(actionIcon.gameObject).onClick = OnClick;	

		costGoldStringToNumimage=GameObject.Find("CostGoldposition").GetComponent<StringToNumimage>();
		currentGoldStringToNumimage=GameObject.Find("Ui_Manager").GetComponent<StringToNumimage>();
		manager = GameObject.Find("Ui_Manager").GetComponent<BuyAction>();
	}

	private void OnClick(GameObject go){

		if (go.name.Equals (actionIcon.name)) {
			Buy();		
		}
	
	}

	void Start ()
	{

		// The object name must be a key in Global.Actions; a name that is not a key makes the
		// indexer throw KeyNotFoundException.
		actionId = name;
		MUiAction = Global.Actions [actionId];
		actionIcon.atlas.name=MUiAction.AtlasName;
		actionIcon.spriteName=MUiAction.SpriteName;
		mStringToNumimage.TargeTransform = goldTransform;
		mStringToNumimage.SetNumToImage (MUiAction.Price.ToString ());
		
		Global.ActionManagers.Add (this);

		// The sum over all tiles is what BuyAction.ClickAllBuy compares against the player's
		// money.
		Global.AllBuyMoney += MUiAction.Price;

		// In free mode, or for the first tile, the item is selected as soon as the tile starts.
		if (manager.isFree) {
			Buy();
		}else if(isFirst){
			Buy();
		}


		// The free tag stays hidden unless the saved "Gift" string contains the fixed code;
		// SetAction later sets it again whenever the selection changes.
		NGUITools.SetActive (isFreeTag, false);
		if (PlayerPrefs.HasKey ("Gift")) {
			string gifts = PlayerPrefs.GetString ("Gift");
			if (gifts.Contains ("30000824934006")) {
				NGUITools.SetActive (isFreeTag, true);
			}
		}
	}
	
	public void Buy ()
	{
		// This check leaves out this item's price, so a tile can pass it and still be refused in
		// SetAction. Example: money 100, actionGold 80, price 30 passes here, then fails 100 >=
		// 110.
		if (Global.CurrentRole.money >= Global.actionGold || manager.isFree) {

			BuyAction.Init.SetAnimation (MUiAction);
			
			SetAction ();
			
			// Tutorial state (noLevel 99, LoadOnce 0): moves the pointing hand on to its next
			// target.
			if (Global.noLevel == 99 && Global.LoadOnce == 0) {
				
				BuyAction.Init.SetHandPosition ();
			
			}
		} else {
			WindowConstans.windowList.Add(WindowConstans.GOLD_ERROR);
		}
	}
	// 设置道具
	private void SetAction() {

		AudioController.Play("24002");
		
		// An inactive check mark means the item is not yet selected, so this branch selects it;
		// the else branch deselects it.
		if(!GouSprite.gameObject.activeSelf){
		
			if(!manager.isFree){
				
				if(Global.CurrentRole.money >= Global.actionGold + MUiAction.Price){
					
					Global.actionGold+=MUiAction.Price;
					
					// The Contains check keeps IDs unique in ActionBuyList.
					if(!Global.ActionBuyList.Contains(MUiAction.ID)){
						
						Global.ActionBuyList.Add(MUiAction.ID);
						
					}
					
					costGoldStringToNumimage.SetNumToImage(Global.actionGold.ToString());
					
					int currentGolds=0;
					
					// Remaining gold is shown only for display; the real deduction happens in
					// BuyAction.ClickBuyStart.
					currentGolds=Global.CurrentRole.money - Global.actionGold;
					
					currentGoldStringToNumimage.SetNumToImage(currentGolds.ToString());

					NGUITools.SetActive(isFreeTag,false);

					NGUITools.SetActive(GouSprite.gameObject,true);
					
				} else {
					
					WindowConstans.windowList.Add(WindowConstans.GOLD_ERROR);
					
				}
			}else{
				// In free mode the price is still added to the total and the ID is recorded, but
				// the displayed balance stays at the full money, since nothing is charged.
				Global.actionGold+=MUiAction.Price;
					
					if(!Global.ActionBuyList.Contains(MUiAction.ID)){
						
						Global.ActionBuyList.Add(MUiAction.ID);
						
					}
					
					costGoldStringToNumimage.SetNumToImage(Global.actionGold.ToString());

				int currentGolds=Global.CurrentRole.money;
				
				    currentGoldStringToNumimage.SetNumToImage(currentGolds.ToString());

				    NGUITools.SetActive(isFreeTag,true);

					NGUITools.SetActive(GouSprite.gameObject,true);
			}
			
		}else{
			
			if(!manager.isFree){
				
				// Deselecting undoes the selection step exactly, so actionGold goes back to its
				// earlier value.
				Global.actionGold-=MUiAction.Price;
				
				if(Global.ActionBuyList.Contains(MUiAction.ID)){
					Global.ActionBuyList.Remove(MUiAction.ID);
				}
				
				costGoldStringToNumimage.SetNumToImage(Global.actionGold.ToString());
			
				int currentGolds=Global.CurrentRole.money - Global.actionGold;
			
				currentGoldStringToNumimage.SetNumToImage(currentGolds.ToString());
				NGUITools.SetActive(GouSprite.gameObject,false);
				NGUITools.SetActive(isFreeTag,false);
			}else{
								
				Global.actionGold -= MUiAction.Price;
				if (Global.ActionBuyList.Contains (MUiAction.ID)) {
					Global.ActionBuyList.Remove (MUiAction.ID);
				}
				NGUITools.SetActive (isFreeTag, true);
				costGoldStringToNumimage.SetNumToImage (Global.actionGold.ToString ());
				NGUITools.SetActive (GouSprite.gameObject, false);
			}
			
		}
	}

	/// <summary>
	/// Selects this item without sound, animation or display refresh. If it is already selected it
	/// does nothing, and if it cannot be afforded it quietly stays unselected. The caller refreshes
	/// the totals once after all tiles.
	/// </summary>
	public void BuyAllAction() {
	
			if (GouSprite.gameObject.activeSelf) {
				return;
			}
		
			if(Global.CurrentRole.money >= Global.actionGold + MUiAction.Price || manager.isFree){
				
				Global.actionGold+=MUiAction.Price;
				
				if(!Global.ActionBuyList.Contains(MUiAction.ID)){
				
					Global.ActionBuyList.Add(MUiAction.ID);
				
				}
			
				NGUITools.SetActive(GouSprite.gameObject, true);
				
			}
			
			
	
	}

}
