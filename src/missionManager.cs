/*
 * Shows one mission row and pays out its reward on click. Start takes this GameObject's name as
 * the key into Global.Missions and fills the label and the gold and diamond number images from
 * that entry. A click converts the entry's Gold and Diamond to integers and passes them to
 * SaveGoldDiamond on the missionInterface found on "UI_Script_Control".
 */
using UnityEngine;

public class missionManager : MonoBehaviour {

	public StringToNumimage GoldStringToNumimage;
	public StringToNumimage DiamondStringToNumimage;

	public GameObject btn;
	public UISprite MUiSprite;
	private UIButton uiButton;
	public UILabel missionContent;
	private string id;
	public UiMission Mission;
	private missionInterface mMissionInterface;

	void Awake () {
		UIEventListener.Get (btn).onClick = OnClick;
		uiButton = btn.GetComponent<UIButton> ();
		mMissionInterface = GameObject.Find ("UI_Script_Control").GetComponent<missionInterface> ();
	}

	void Start () {
		// The row must be named with its mission key; a name missing from Global.Missions throws
		// here.
		id = name;
		Mission = Global.Missions [id];
		missionContent.text = Mission.Name;
		GoldStringToNumimage.SetNumToImage (Mission.Gold);
		DiamondStringToNumimage.SetNumToImage (Mission.Diamond);
		MUiSprite.enabled = true;
	}

	private void OnClick (GameObject go) {
		int gold = System.Convert.ToInt32 (Mission.Gold);
		int diamond = System.Convert.ToInt32 (Mission.Diamond);
		mMissionInterface.SaveGoldDiamond (gold, diamond);
	}
}
