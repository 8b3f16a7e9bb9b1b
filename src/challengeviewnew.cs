/*
 * Runs the challenge screen: Awake wires the buttons and checkboxes, builds the ranking and
 * challenge rows and fills the labels, and Start plays the opening tween. Shared state lives in
 * Global statics, so Global.CurrentRole must be loaded before this component wakes, since row
 * building and labels read it. A row calls ShowSendChallengeWindows to store the target id in
 * Global.challengeRoleId. The confirm button then runs SendChallenge, which keeps the new
 * ChallengeOp in Global.beginChallenge, and the server callbacks chain through AcceptChallenge
 * into loading the game scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class challengeviewnew : MonoBehaviour {

	private GlobalMethod mGlobalMethod;
	public Transform TargeTransform;
	public UICheckbox[] UiCheckboxes;
	public GameObject[] PanelGo;
	public GameObject[] DragGo;
	public GameObject BackBtn;
	public GameObject TiaozhanguizeBtn;
	public GameObject GameRule;
	public GameObject[] Prefabs;
	public UIGrid[] MUiGrids;
	public UILabel[] MyUiLabels;
	public GameObject AcceptChallengeTimeGo;
	public GameObject SendChallengeWindows;
	public GameObject[] SendChallengeWindowsBtns;

	void Awake() {
		mGlobalMethod = GetComponent<GlobalMethod>();
		InitializeEvent();
		InitializeDelegate();
		InitializePrefabs();
		InitializeLabels();
	}
	void Start() {
		Transition();
	}
	void Update() {
		// GetKey is true on every frame the key is held, so the rules panel keeps being closed
		// while Escape stays down.
		if(Input.GetKey(KeyCode.Escape)) {
			NGUITools.SetActive(GameRule,false);
		}
	}
	void OnEnable() {
	}
	/// <summary>
	/// Stores the role's ranking under the "ranking" key the first time. Afterwards
	/// Global.UpPaimingNum counts each call where returnRoleRanking gives a larger number than the
	/// stored one, and the larger number replaces it. Example: stored 8, now 5 → nothing changes;
	/// now 12 → counter +1 and 12 is stored.
	/// </summary>
	private void reflashRanking() {
		if(PlayerPrefs.HasKey("ranking")) {
			Global.rankingCurrentRole = PlayerPrefs.GetInt("ranking");
			int ranking = Global.returnRoleRanking(Global.CurrentRole._id);
			if(ranking > Global.rankingCurrentRole) {
				Global.UpPaimingNum++;
				PlayerPrefs.SetInt("ranking",ranking);
			}
		} else {
			int ranking = Global.returnRoleRanking(Global.CurrentRole._id);
			PlayerPrefs.SetInt("ranking",ranking);
		}
	}
	private void InitializeEvent() {
		UIEventListener.Get(BackBtn).onClick = ClickBackBtn;
		// Both window buttons share OnClick, which tells them apart by GameObject name, so the two
		// must keep different names.
		UIEventListener.Get(SendChallengeWindowsBtns[0]).onClick = OnClick;
		UIEventListener.Get(SendChallengeWindowsBtns[1]).onClick = OnClick;
		UIEventListener.Get(TiaozhanguizeBtn).onClick = ClickTiaozhangguize;
	}
	private void ClickTiaozhangguize(GameObject go) {
		AudioController.Play("24001");
		NGUITools.SetActive(GameRule,true);
	}
	private void OnClick(GameObject go) {
		AudioController.Play("24001");
		if(go.name.Equals(SendChallengeWindowsBtns[0].name)) {
			SendChallenge();
		} else if(go.name.Equals(SendChallengeWindowsBtns[1].name)) {
			NGUITools.SetActive(SendChallengeWindows,false);
		}
	}
	private void ClickBackBtn(GameObject go) {
		// Back first closes an open rules panel; only a press with the panel closed leaves for the
		// main view.
		if(GameRule.activeSelf) {
			NGUITools.SetActive(GameRule,false);
			return;
		}
		Application.LoadLevel("03mainView");
	}
	private void InitializeDelegate() {
		UiCheckboxes[0].onStateChange = OnStateChangeCbox0;
		UiCheckboxes[1].onStateChange = OnStateChangeCbox1;
	}
	private void OnStateChangeCbox0(bool state) {
		AudioController.Play("24001");
		NGUITools.SetActive(PanelGo[0],state);
		NGUITools.SetActive(DragGo[0],state);
	}
	private void OnStateChangeCbox1(bool state) {
		AudioController.Play("24001");
		NGUITools.SetActive(PanelGo[1],state);
		NGUITools.SetActive(DragGo[1],state);
	}
	/// <summary>
	/// Saves the returned role map, then reloads the user's role stored under key "1". The nested
	/// callback makes that role Global.CurrentRole, turns off Global.canUpdateRequestList and
	/// removes the loading overlay.
	/// </summary>
	private void getChallengeFriendsCallback(Dictionary<int,Role> mDic) {
		Global.returnRoles = mDic;
		mGlobalMethod.LoadRoleById(Global.myUser.RoleList["1"],loadRoleTryCallback);
	}
	private void loadRoleTryCallback(Role mRole) {
		Global.CurrentRole = mRole;
		Global.canUpdateRequestList = false;
		mGlobalMethod.DeleteLoading();
	}
	private void InitializePrefabs() {
		// Both ranking lists go into grid 0, top-ten rows before the others, and the challenge
		// records go into grid 1.
		InitializeFirstTenPrefabs();
		InitializeFirstTenAfterTenPrefabs();
		InitializeChallengePrefabs();
	}
	private void InitializeFirstTenPrefabs() {
		Transform gridTransform = MUiGrids[0].transform;
		if(Global.TenRoles == null) {
			return;
		}
		int index = 0;
		GameObject item = null;
		foreach(KeyValuePair<string,Role> pair in Global.TenRoles) {
			item = Instantiate(Prefabs[0]) as GameObject;
			// Names take the form "0_<position>_<key>", e.g. the third entry with key "k" becomes
			// "0_2_k".
			item.name = "0_" + index + "_" + pair.Key;
			item.transform.parent = gridTransform;
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = Vector3.one;
			index++;
		}
		MUiGrids[0].repositionNow = true;
		item = null;
	}
	private void InitializeFirstTenAfterTenPrefabs() {
		Transform gridTransform = MUiGrids[0].transform;
		// Numbering continues at 11 and names take the form "<number>_<role id>", without the "0_"
		// prefix of top-ten rows. The current role is skipped and uses up no number.
		int index = 11;
		if(Global.returnRoles == null) {
			return;
		}
		Debug.LogError("--" + Global.returnRoles.Keys);
		foreach(KeyValuePair<int,Role> pair in Global.returnRoles) {
			Debug.LogError("--" + pair.Key);
		}
		GameObject item = null;
		foreach(KeyValuePair<int,Role> pair in Global.returnRoles) {
			Debug.Log(Global.CurrentRole._id);
			Debug.LogError(pair.Value);
			if(pair.Value._id.Equals(Global.CurrentRole._id)) {
				continue;
			}
			item = Instantiate(Prefabs[1]) as GameObject;
			item.name = index + "_" + pair.Value._id;
			item.transform.parent = gridTransform;
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = Vector3.one;
			index++;
		}
		MUiGrids[0].repositionNow = true;
		item = null;
	}
	private void InitializeChallengePrefabs() {
		Transform gridTransform = MUiGrids[1].transform;
		if(Global.CurrentRole.CompleteChallengeList == null) {
			return;
		}
		GameObject item = null;
		foreach(KeyValuePair<string,ChallengeOp> pair in Global.CurrentRole.CompleteChallengeList) {
			item = null;
			// State 1 records sent by this role (mId equals the current id) are left out; states
			// 2, 3 and 4 share Prefabs[3]; any other state, such as 0, gets no row.
			if(pair.Value.State == 1) {
				if(pair.Value.mId.Equals(Global.CurrentRole._id)) {
					continue;
				}
				item = Instantiate(Prefabs[2]) as GameObject;
			} else if(pair.Value.State == 2) {
				item = Instantiate(Prefabs[3]) as GameObject;
			} else if(pair.Value.State == 3) {
				item = Instantiate(Prefabs[3]) as GameObject;
			} else if(pair.Value.State == 4) {
				item = Instantiate(Prefabs[3]) as GameObject;
			}
			if(item == null) {
				continue;
			}
			// The record's dictionary key becomes the row name.
			item.name = pair.Key;
			item.transform.parent = gridTransform;
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = Vector3.one;
		}
		MUiGrids[1].repositionNow = true;
		item = null;
	}
	private void InitializeLabels() {
		UpdateLabels();
		MyUiLabels[4].text = Global.CurrentRole.name;
	}
	private void UpdateLabels() {
		int ranking = Global.returnRoleRanking(Global.CurrentRole._id);
		MyUiLabels[0].text = ranking.ToString();
		MyUiLabels[1].text = Global.CurrentRole.power.ToString();
		MyUiLabels[2].text = Global.CurrentRole.Score.ToString();
		MyUiLabels[3].text = Global.CurrentRole.power.ToString();
	}
	private void Transition() {
		// Squashes the panel to 1% width in 0.2 s, then the onFinished handler tweens it back to
		// full size in another 0.2 s.
		TweenScale tweenScale = TweenScale.Begin(TargeTransform.gameObject,0.2f,new Vector3(0.01f,1f,1f));
		tweenScale.onFinished += delegate(UITweener tween) {
			TweenScale.Begin(TargeTransform.gameObject,0.2f,Vector3.one);
		};
	}
	private void RefreshChallengeList() {
		ChallengeManager[] managers = MUiGrids[0].gameObject.GetComponentsInChildren<ChallengeManager>();
		GameObject button;
		foreach(ChallengeManager manager in managers) {
			// Matching is by substring of the whole row name, index prefix included, so every row
			// whose name contains the stored id is changed.
			if(manager.name.Contains(Global.challengeRoleId)) {
				Transform buttonTransform = manager.transform.FindChild("005_btn");
				if(buttonTransform == null) {
					continue;
				}
				button = buttonTransform.gameObject;
				if(button.transform.FindChild("Background").GetComponent<UISprite>() != null) {
					button.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "applied_button";
				}
				if(button.GetComponent<BoxCollider>() != null) {
					button.GetComponent<BoxCollider>().enabled = false;
				}
				UIButton uiButton = button.transform.GetComponent<UIButton>();
				// Turning the UIButton off and on makes Unity run its OnDisable and OnEnable
				// again.
				uiButton.enabled = false;
				uiButton.enabled = true;
			}
		}
	}
	private void SendChallenge() {
		AudioController.Play("24001");
		// With power zero or less no request is sent and POWER_ERROR is queued instead; the labels
		// refresh in both branches.
		if(Global.CurrentRole.power > 0) {
			mGlobalMethod.CreateLoading(SendChallengeWindows.transform);
			Role targetRole = Global.returnRole(Global.challengeRoleId);
			// With int arguments Random.Range excludes the max, so SenceNum is always 1 and the
			// scene name later becomes "Parkour1.PK".
			ChallengeOp challengeOp = new ChallengeOp() {
				BeginId = Global.CurrentRole._id,
				BeginScore = 0,
				BeginName = Global.CurrentRole.name,
				BeginIntegral = Global.CurrentRole.Score,
				EndId = targetRole._id,
				EndScore = 0,
				EndName = targetRole.name,
				EndIntegral = targetRole.Score,
				BeginTime = System.DateTime.Now,
				mId = Global.CurrentRole._id,
				State = 0,
				Uname = targetRole.name,
				SenceNum = Random.Range(1,2)
			};
			// Kept in Global so StartChallengeGame and AcceptChallengeCallback can read it after
			// the server replies.
			Global.beginChallenge = challengeOp;
			mGlobalMethod.Challenge(challengeOp,challengeCallback);
			// Keyed by target role id; if a record for that role already exists it stays and the
			// new one is not stored.
			if(!Global.CurrentRole.CompleteChallengeList.ContainsKey(Global.challengeRoleId)) {
				Global.CurrentRole.CompleteChallengeList.Add(Global.challengeRoleId,challengeOp);
			}
			RefreshChallengeList();
		} else {
			WindowConstans.windowList.Add(WindowConstans.POWER_ERROR);
		}
		UpdateLabels();
	}
	/// <summary>
	/// The result value is not checked; any reply moves on to accepting the challenge.
	/// </summary>
	private void challengeCallback(int result) {
		StartChallengeGame();
	}
	private void StartChallengeGame() {
		mGlobalMethod.AcceptChallenge(Global.beginChallenge,AcceptChallengeCallback);
	}
	private void AcceptChallengeCallback(int mInt) {
		// noLevel -1 sends gameAnimationUI into its default animation branch.
		Global.gameStyle = 3;
		Global.noLevel = -1;
		Global.SceneName = "Parkour" + Global.beginChallenge.SenceNum + ".PK";
		Global.ChallengeNum++;
		// The counter is persisted under the "chanllageNum" key so it survives restarts.
		PlayerPrefs.SetInt("chanllageNum",Global.ChallengeNum);
		Application.LoadLevel("06gameAnimate");
	}
	public void ShowSendChallengeWindows(string roleId) {
		Global.challengeRoleId = roleId;
		NGUITools.SetActive(SendChallengeWindows,true);
	}
	public void UpdatePlayerPanelGrid(GameObject deleteGo) {
		// Removes a record row and asks grid 1 to reflow its remaining rows.
		Destroy(deleteGo);
		MUiGrids[1].repositionNow = true;
	}
}
