/*
 * Fills one row of the challenge ranking list. The object name has the form "x_id", and the part
 * after the first '_' is the opponent ID. That ID is used to fetch the role and its rank from
 * Global. Initialization calls InitializeRole first because the crown, label and button steps all
 * read ranking and mRole. Clicking the button stores the ID in Global.challengeRoleId and opens
 * the send-challenge window on "mainviewUI".
 */
using UnityEngine;
using System.Collections.Generic;
// 关卡脚本
public class ChallengeManager : MonoBehaviour {
	// 挑战窗口
	private challengeviewnew  mChallengeviewnew;
	
	
		/// <summary>
		/// 挑战按钮
		/// </summary>
		public GameObject challengeBtn;
			
		/// <summary>
		/// 名字 单行显示
		/// </summary>
		public UILabel[] MUiLabels;
		
		/// <summary>
		/// 排名
		/// </summary>
		public UISprite MUiSprite;
		
		/// <summary>
		/// 关卡Id
		/// </summary>
		private string challengeId;
		
		/// <summary>
		/// 关卡排名
		/// </summary>
		private int ranking;
		
		/// <summary>
		/// 获取玩家
		/// </summary>
		private Role mRole;
	
	
	void Awake(){
	
		mChallengeviewnew =GameObject.Find("mainviewUI").GetComponent<challengeviewnew>();

	}
	
	void Start (){
	
		Initialization();
	}
	/// <summary>
	/// 初始化
	/// </summary>
	private void Initialization(){
	
		InitializeEvent ();

		InitializeRole();

		InitializeSprite (ranking);

		InitializeLabels ();

		InitializeBtnState ();

	}
	
	/// <summary>
	/// 初始化点击事件
	/// </summary>
	void InitializeEvent(){
		
		UIEventListener.Get (challengeBtn).onClick = ClickChallenge;
		
		}
	/// <summary>
	/// 点击关卡
	/// </summary>
	/// <param name="go">Go.</param>
	void ClickChallenge(GameObject go){


	AudioController.Play ("24001");

		// Rows whose name yields an empty ID ignore clicks.
		if (string.IsNullOrEmpty (challengeId))
		return;

		Global.challengeRoleId = challengeId;

		mChallengeviewnew.ShowSendChallengeWindows(challengeId);
	
	}
	
	/// <summary>
	/// 初始化角色资料
	/// </summary>
	/// <param name="ranking">Ranking.</param>
	void InitializeSprite (int ranking)
	{
			// The rank label is hidden by default. Ranks 1 to 3 show a crown sprite; any other
			// rank, for example 5, hides the crown and shows "5" in label 2.
			NGUITools.SetActive (MUiLabels [2].gameObject, false);
			if (ranking.Equals (1)) {
				MUiSprite.spriteName = "golden-crown";
				
			} else if (ranking.Equals (2)) {
				MUiSprite.spriteName = "silver-crown";
				
			} else if (ranking.Equals (3)) {
				MUiSprite.spriteName = "bronze-crown";
				
			} else {
				MUiLabels [2].text = ranking.ToString ();
				NGUITools.SetActive (MUiSprite.gameObject, false);
				NGUITools.SetActive (MUiLabels [2].gameObject, true);
			}
		
		
	}
	
	/// <summary>
	/// 实例化角色实体对象
	/// </summary>
	void InitializeRole(){
		
			// A name with no '_' leaves strs with one element, and strs[1] throws
			// IndexOutOfRangeException.
			string[] strs = name.Split ('_');
			challengeId = strs [1];
			mRole = Global.returnRole (challengeId);
			ranking = Global.returnRoleRanking (challengeId);

	}
	/// <summary>
	/// 初始化文本显示
	/// </summary>
	void InitializeLabels(){
		
			// With no role found, the name and score labels keep their prefab text.
			if (mRole == null) {
				
				return;
				
			}
		    MUiLabels [0].text = mRole.name;
			MUiLabels [1].text = mRole.Score.ToString ();			
		
	}
	/// <summary>
	/// 初始化按钮状态
	/// </summary>
	void InitializeBtnState ()
	{
		
			UISprite mUiSprite = challengeBtn.GetComponentInChildren<UISprite> ();
			BoxCollider mCollider = challengeBtn.GetComponent<BoxCollider> ();
			UIButton mUiButton = challengeBtn.GetComponent<UIButton> ();
			// A role whose _id is already a key in CompleteChallengeList counts as challenged. The
			// button gets the challenged sprite and loses its collider, so further clicks are not
			// received.
			if (mRole != null && Global.CurrentRole.CompleteChallengeList != null) {
				foreach (KeyValuePair<string, ChallengeOp> mKeyValuePair in Global.CurrentRole.CompleteChallengeList) {
					if (mKeyValuePair.Key.Equals (mRole._id)) {
						mUiSprite.spriteName = "challenged_button";
						mCollider.enabled = false;
						break;
					}
				}
			}
			
			// TIP:  强制重绘
			mUiButton.enabled = false;
			mUiButton.enabled = true;
		
 }

}
