/*
 * One incoming request row. Start finds the accept and refuse buttons among the child listeners by
 * name and binds them. It takes the challenge id from the accept button's parent name. Accept
 * needs power above 0 and a positive GetChallengeTime. It then adds a playerPrefab row to
 * targetGrid, moves the id from WaitForAcceptChallenge to AcceptedChallengeList and destroys this
 * row. Refuse sends RefuseChallenge and drops the id from the waiting list at once; its callback
 * destroys the row.
 */
using UnityEngine;

public class requestPrefab : MonoBehaviour {
	public GameObject targetPrefab;
	public UIGrid targetGrid;
	public GameObject targetMethod;
	private GameObject btnYes;
	private GameObject btnNo;
	private UILabel uilabel;
	private GlobalMethod myGlobalMethod;
	private string challengeId;

	void Start () {
		myGlobalMethod = GetComponent<GlobalMethod>();
		UIEventListener[] listeners=GetComponentsInChildren<UIEventListener>();
		foreach (UIEventListener listener in listeners) {
			if(listener.name=="003_btn_accept"){
				btnYes=listener.gameObject;
			}
			if(listener.name=="004_btn_refuse"){
				btnNo=listener.gameObject;
			}
		}
		UIEventListener.Get (btnYes).onClick =this.BtnYes;
		UIEventListener.Get (btnNo).onClick = this.BtnNo;
		challengeId = btnYes.transform.parent.gameObject.name;
		// Keeps the text after the first underscore, so "req_abc" gives "abc" and "a_b_c" gives
		// "b_c". With no underscore IndexOf is -1, and the whole name stays.
		challengeId=challengeId.Substring(challengeId.IndexOf("_")+1,challengeId.Length-challengeId.IndexOf("_")-1);
	}
	void Update () {
	
	}
	private void BtnYes(GameObject mGameObject){
		if(Global.CurrentRole.power>0){
			// With power above 0 but a GetChallengeTime of 0 or less, the click returns without
			// changing anything.
			if(System.Convert.ToInt32(Global.CurrentRole.GetChallengeTime)<=0){
				return;
			}
			Transform parent=targetGrid.transform;
			GameObject go=Instantiate(targetPrefab,Vector3.zero,Quaternion.identity)as GameObject;
			go.AddComponent<playerPrefab>();
			// The new row takes the part of this row's own name after the first underscore.
			// playerPrefab then uses that name as its CompleteChallengeList key.
			go.name=name.Substring(name.IndexOf("_")+1,name.Length-name.IndexOf("_")-1);
			go.transform.parent=parent;
			go.transform.localScale=Vector3.one;
			UILabel[] label=go.GetComponentsInChildren<UILabel>();
			foreach (UILabel t in label) {
				if(t.name=="004_label_playname"){
					t.text=Global.CurrentRole.name;
				}
				if(t.name=="006_label_playmeter1"){
					t.text=string.Empty;
				}
				if(t.name=="006_label_playmeter2"){
					t.text=string.Empty;
				}
				if(t.name=="006_label_playmeter3"){
					t.text=string.Empty;
				}
				if(t.name=="005_label_challengename"){
					// Searches the waiting list for the value equal to challengeId; the last match
					// sets the label, and no match leaves it unchanged.
					foreach (var item in Global.CurrentRole.WaitForAcceptChallenge) {
						if(item.Value.CompareTo(challengeId)==0){
							t.text=Global.returnRole(item.Value).name;
						}
					}
				}
				if(t.name=="007_label_challengemeter1"){
					t.text=string.Empty;
				}
				if(t.name=="007_label_challengemeter2"){
					t.text=string.Empty;
				}
				if(t.name=="007_label_challengemeter3"){
					t.text=string.Empty;
				}
			}
			targetGrid.repositionNow =true;
			// The value stored is the current list count joined to the id, for example count 2 and
			// id "abc" give "2abc"; Add throws on a duplicate id, so the accepted request's row goes,
			// as a refused one does.
			Global.CurrentRole.AcceptedChallengeList.Add(challengeId,Global.CurrentRole.AcceptedChallengeList.Count+challengeId);
			Global.CurrentRole.WaitForAcceptChallenge.Remove(challengeId);
			Destroy(gameObject);
		}
	}
	private void BtnNo(GameObject mGameObject){
		myGlobalMethod.RefuseChallenge(challengeId,refuseChallengeCallback);
		// The id leaves the waiting list at once, before the refusal callback runs.
		Global.CurrentRole.WaitForAcceptChallenge.Remove(challengeId);
	}
	private void acceptChallengeCallback(int action){
		targetMethod.SendMessage("refreshRequestList", name);
	}
	private void refuseChallengeCallback(int action){
		Destroy(gameObject);
	}
}
