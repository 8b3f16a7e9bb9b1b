/*
 * Drives one entry row of the challenge list. On start it finds the shared challengeInterfaceUI on
 * the UI_Scripts_Control object and looks up its button and three labels by child name. The button
 * is wired to show that controller's challenge window.
 */
using UnityEngine;



using DordeFen;
public class ChallengeInfoPrefabBtn : MonoBehaviour {
	private GameObject ChallengeBtn;
	private challengeInterfaceUI challengeUI;
	private UILabel labelRanking;
	private UILabel labelName;
	private UILabel labelMaxScore;


	// Use this for initialization
	void Start () {
		challengeUI = GameObject.Find("UI_Scripts_Control").GetComponent<challengeInterfaceUI>();
		InitializePrefab();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void InitializePrefab(){
		ChallengeBtn =GetSpecificChild("004_Button_Challenge");

		UIEventListener.Get(ChallengeBtn).onClick = this.BtnChallenge;

		labelRanking=GetSpecificChild("001_Label_Number").GetComponent<UILabel>();
		labelName =GetSpecificChild("002_Label_Name").GetComponent<UILabel>();
		labelMaxScore =GetSpecificChild("003_Label_Point").GetComponent<UILabel>();
	}

	private void BtnChallenge(GameObject challengeBtn)
	{
		NGUITools.SetActive(challengeUI.GetChallengeWin(),true);


	}

	/// <summary>
	/// Searches this object and its active descendants in hierarchy order. It returns the first one
	/// whose name matches exactly, or null when none does.
	/// </summary>
	private GameObject GetSpecificChild(string childName){
		Transform[] ts=  GetComponentsInChildren<Transform>();
		foreach (Transform item in ts) {
			if(item.name == childName){
				return item.gameObject;
			}
		}
		return null;
	}


}
