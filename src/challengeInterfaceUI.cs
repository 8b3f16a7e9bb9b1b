/*
 * Builds and runs the challenge screen. Awake fills the player and request grids with ten items
 * each. Start fills the opponent grid with twenty clickable items and wires the back, submit and
 * cancel buttons. Submitting hides the challenge window and spawns a success popup that removes
 * itself after two seconds. List rows open the challenge window through GetChallengeWin.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class challengeInterfaceUI : MonoBehaviour {
	public GameObject OpponentGrid;
	public GameObject OpponentItem;
	public GameObject PlayerGrid;
	public GameObject PlayerItem;
	public GameObject PlayerRequestGrid;
	public GameObject PlayerRequestItem;
	public GameObject BackBtn;
	public GameObject ChallengeWinSubmitBtn;
	public GameObject ChallengeWinCancelBtn;
	public GameObject ChallengeWin;
	public GameObject ChallengWinRoot;
	public GameObject ChallengeSuccessWin;
	public UILabel Total;
	public UILabel Ranking;
	public UILabel ChallengeTime;
	public UILabel AcceptChallengeTime;
	private bool challengeState = true;


	private UIGrid opponentGrid;
	private UIGrid playerGrid;
	private UIGrid playerRequestGrid;
	public GlobalMethod myGlobalMethod;

	public UILabel[] rankings;
	public UILabel[] scores;
	public UILabel[] names;


	void Awake(){
		InitializePlayerGrid();
        InitializePlayerRequestGrid ();
    }

    // Use this for initialization
    void Start () {
		initialiseOpponentList();
		UIEventListener.Get (BackBtn).onClick = BtnBack;
		UIEventListener.Get (ChallengeWinSubmitBtn).onClick = BtnChallengeWinSubmit;
		UIEventListener.Get (ChallengeWinCancelBtn).onClick = BtnChallengeWinCancel;
		// GlobalMethod is looked up on the same UI_Scripts_Control object that list rows use to
		// find this controller.
		myGlobalMethod = GameObject.Find("UI_Scripts_Control").GetComponent<GlobalMethod>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	
	private void initialiseChallengeList(){
	}

	private void initialiseOpponentList(){
		opponentGrid = OpponentGrid.GetComponent<UIGrid>();
		Transform opponentTransform = OpponentGrid.transform;
		// Items are named by number, 11 through 30, which gives twenty entries, and each gets an
		// onClickChallenge component.
		for (int i=11;i<31 ;i++ ) {
				GameObject opponentGridItem = GameObject.Instantiate(OpponentItem, Vector3.zero,Quaternion.identity) as GameObject;
			opponentGridItem.AddComponent<onClickChallenge>();
			opponentGridItem.name = Convert.ToString(i);
			opponentGridItem.transform.parent = opponentTransform;
			opponentGridItem.transform.localScale = Vector3.one;
		}
	}

	private void InitializePlayerGrid(){
		playerGrid = PlayerGrid.GetComponent<UIGrid>();
        Transform playerTransform = PlayerGrid.transform;
        for (int i = 0; i < 10; i++) {
            GameObject playerGridItem = GameObject.Instantiate(PlayerItem, Vector3.zero,Quaternion.identity) as GameObject;
            // Names take the form 0 + index + Item, so index 3 becomes "03Item".
            if(i<10){
                playerGridItem.name = "0"+i+"Item";
            }else{
                playerGridItem.name=i+"Item";
            }
            playerGridItem.transform.parent = playerTransform;
            playerGridItem.transform.localScale = Vector3.one;
        }
		// Flags the UIGrid to lay out the newly parented items.
		playerGrid.repositionNow = true;
	}

	private void InitializePlayerRequestGrid(){
		playerRequestGrid = PlayerRequestGrid.GetComponent<UIGrid>();
		Transform playerTransform = PlayerRequestGrid.transform;
		for (int i=0;i<10 ;i++ ) {
			   GameObject playerGridItem = GameObject.Instantiate(PlayerRequestItem, Vector3.zero,Quaternion.identity) as GameObject;
			if(i<10){
				   playerGridItem.name = "0"+i+"Item";
			}else{
				playerGridItem.name=i+"Item";
			}
			playerGridItem.transform.parent = playerTransform;
			playerGridItem.transform.localScale = Vector3.one;
		}
		// As with the player grid, the items are named 00Item to 09Item and flagged for relayout.
		playerRequestGrid.repositionNow = true;
	}


	private void BtnBack(GameObject backBtn){
        Application.LoadLevel("03mainView");
	}


	private void BtnChallengeWinSubmit(GameObject submitBtn){
		Transform challengeWinRootTransform = ChallengWinRoot.transform;
		// The popup is parented under ChallengWinRoot at unit scale, offset by -0.1 on z.
		GameObject successWin = GameObject.Instantiate(ChallengeSuccessWin, Vector3.zero,Quaternion.identity) as GameObject;
		successWin.transform.parent = challengeWinRootTransform;
		successWin.transform.localScale = Vector3.one;
		successWin.transform.localPosition = new Vector3(0,0,-0.1f);

		NGUITools.SetActive(ChallengeWin,false);
		// WinSuccessPrefab destroys the popup once its timer reaches two seconds.
		successWin.AddComponent<WinSuccessPrefab>();
}

	private void BtnChallengeWinCancel(GameObject cancelBtn){
		NGUITools.SetActive(ChallengeWin,false);
}

	/// <summary>
	/// Gives list rows access to the window so their challenge button can show it.
	/// </summary>
	public  GameObject GetChallengeWin(){
		return ChallengeWin;
	}
}
