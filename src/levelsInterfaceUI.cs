/*
 * Shows the level-select screen: numbered stage panels, the current role's money, and back and
 * play buttons. Start looks up the SpringPanel on Panel_Contents01 and binds the buttons. Back
 * loads the start-game scene, and play loads the loading scene.
 */
using UnityEngine;
using System;

public class levelsInterfaceUI : MonoBehaviour {
	public GameObject BackBtn;
	public GameObject PlayBtn;
	public UILabel labelGold;
	public GameObject[] panels;
	private SpringPanel spPanel;
	/// <summary>
	/// 初始化当前状态
	/// </summary>
	void Awake()
	{
		// The three branches are identical, and they only run when Global.levels is 1, 2 or 3.
		// Each panel's first child label gets "levels-index". For example, levels 2 with three
		// panels gives "2-1", "2-2" and "2-3". For any other levels value, the labels keep their
		// existing text.
		if (Global.levels == 1) {
			for (int i = 0; i < panels.Length; i++) {
				UILabel uiLabel=	panels[i].GetComponentInChildren<UILabel>();
				uiLabel.text=Convert.ToString(Global.levels)+"-"+Convert.ToString(i+1);
			}
		}
		else if (Global.levels == 2) {
			for (int i = 0; i < panels.Length; i++) {
				UILabel uiLabel=	panels[i].GetComponentInChildren<UILabel>();
				uiLabel.text=Convert.ToString(Global.levels)+"-"+Convert.ToString(i+1);
			}
		}
		else if (Global.levels == 3) {
			for (int i = 0; i < panels.Length; i++) {
				UILabel uiLabel=	panels[i].GetComponentInChildren<UILabel>();
				uiLabel.text=Convert.ToString(Global.levels)+"-"+Convert.ToString(i+1);
			}
		}
	}
	// Use this for initialization
	void Start () {
		spPanel=GameObject.Find("Panel_Contents01").GetComponent<SpringPanel>();
		labelGold.text = Convert.ToString(Global.CurrentRole.money);
		UIEventListener.Get (BackBtn).onClick = BtnBack;
		UIEventListener.Get (PlayBtn).onClick = BtnPlay;
	}
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// 返回按钮响应
	/// </summary>
	/// <param name="backBtn">Back button.</param>
	void BtnBack(GameObject backBtn)
	{
		Application.LoadLevel ("011startGameInterface");

	}
	/// <summary>
	/// 开始游玩按钮响应
	/// </summary>
	/// <param name="playBtn">Play button.</param>
	void BtnPlay(GameObject playBtn)
	{
		Application.LoadLevel("013levelsLoading");
	}
	
}
