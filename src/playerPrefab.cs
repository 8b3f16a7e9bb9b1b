using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 双方段位列表面板系统之挑战成功的段位列表面板控制器组件
/// </summary>
public class playerPrefab : MonoBehaviour
{
	/// <summary>
	/// 开始游戏按钮
	/// </summary>
	public GameObject StartBtn;
	
	/// <summary>
	/// 此实例双方数据控件
	/// </summary>
	public UILabel[] MyUiLabels,ChallengeUiLabels;
	
	/// <summary>
	/// 挑战者ID
	/// </summary>
	private string challengeId;
	
	/// <summary>
	/// 我的比分
	/// </summary>
	private int myResults;
	
	/// <summary>
	/// 挑战者比分
	/// </summary>
	private int challengeResults;
	
	/// <summary>
	/// 挑战者的积分
	/// </summary>
	private int challengeScore;
	
	/// <summary>
	/// 挑战者名称
	/// </summary>
	private string challengeName;
	
	/// <summary>
	/// 挑战者积分
	/// </summary>
	private string challengeIntegral;
	/// <summary>
	/// Shows one finished challenge; the GameObject's name is the challenger id used as the key.
	/// </summary>
	private ChallengeOp mChallengeOp;

    // Use this for initialization

	void Start ()
	{
		Initialization();
	}
	
	/// <summary>
	/// 自身初始化
	/// </summary>
	private void Initialization()
	{
		challengeId = name;
	    InitializeLabels();
	    InitializeEvent();
	    DetermineResultOfMatch();
	}
	
	/// <summary>
	/// 保存标签组件
	/// </summary>
	private void InitializeLabels()
	{
	    // Throws if the id is not in CompleteChallengeList. Each row that starts overwrites the shared
	    // Global.beginChallenge, so the row keeps its own challenge for its start button.
	    Global.beginChallenge = mChallengeOp = Global.CurrentRole.CompleteChallengeList[challengeId];
	    // The side that began the challenge keeps the Begin fields; otherwise the Begin and End
	    // fields are swapped so "my" columns always show the current role.
	    if (Global.beginChallenge.BeginId.Equals(Global.CurrentRole._id))
	    {
	        myResults = Global.beginChallenge.BeginScore;
	        challengeResults = Global.beginChallenge.EndScore;
	        challengeName = Global.beginChallenge.EndName;
	        challengeIntegral = Global.beginChallenge.EndIntegral.ToString();
	    }
	    else
	    {
	        myResults = Global.beginChallenge.EndScore;
	        challengeResults = Global.beginChallenge.BeginScore;
	        challengeName = Global.beginChallenge.BeginName;
	        challengeIntegral = Global.beginChallenge.BeginIntegral.ToString();
	    }
	    MyUiLabels[0].text = Global.CurrentRole.name;
	    MyUiLabels[1].text = myResults.ToString();
	    MyUiLabels[2].text = Global.CurrentRole.Score.ToString();
	    ChallengeUiLabels[0].text = challengeName;
	    ChallengeUiLabels[1].text = challengeResults.ToString();
	    ChallengeUiLabels[2].text = challengeIntegral;
	}
	
	/// <summary>
	/// 判断本次挑战的胜负结果
	/// </summary>
	private void DetermineResultOfMatch()
	{
	    SetResultLabelState(MyUiLabels[1].text != "0");
	    // If either side still has 0 no winner is written; a real score of 0 cannot be told apart
	    // from "not played".
	    if (myResults == 0 || challengeResults == 0)
	    {
	        return;
	    }
	    if (myResults - challengeResults > 0)
	    {
	        MyUiLabels[3].text = "胜";
	        ChallengeUiLabels[3].text = string.Empty;
	    }
	    else if (myResults - challengeResults < 0)
	    {
	        MyUiLabels[3].text = string.Empty;
	        ChallengeUiLabels[3].text = "胜";
	    }
	    else if (myResults - challengeResults == 0)
	    {
	        MyUiLabels[3].text = "平";
	        ChallengeUiLabels[3].text = "平";
	    }
	}
	
	/// <summary>
	/// Formats a gain and loss pair, for example WinScore 20 and LoseScore -10 give "+20 / -10".
	/// </summary>
	private string GetMyScore(int myRanking, int challengeRanking)
	{
	    Scores mScores = Global.returnScore(myRanking, challengeRanking);
	    return "+" + mScores.WinScore + " / " + mScores.LoseScore;
	}
	
	/// <summary>
	/// 初始化事件
	/// </summary>
	private void InitializeEvent()
	{
		UIEventListener.Get(StartBtn).onClick = OnClick;
	}
	
	/// <summary>
	/// 开始游戏按钮的回调
	/// </summary>
	/// <param name='go'>
	/// 开始游戏按钮
	/// </param>
	private void OnClick(GameObject go)
	{
	    AudioController.Play("24001");
	    Global.challengeRoleId = challengeId;
	    // The challenge is removed from the accepted list before the match, so leaving the scene
	    // does not bring it back.
	    if (Global.CurrentRole.AcceptedChallengeList.ContainsKey(challengeId))
	    {
	        Global.CurrentRole.AcceptedChallengeList.Remove(challengeId);
	    }
	    Global.gameStyle = 3;
	    // noLevel -1 together with gameStyle 3 marks a PK run instead of a story level.
	    Global.noLevel = -1;
	    // This row's challenge is the one raced and settled. For example SenceNum 2 gives the scene
	    // name "Parkour2.PK".
	    Global.beginChallenge = mChallengeOp;
	    Global.SceneName = "Parkour" + Global.beginChallenge.SenceNum + ".PK";
	    Application.LoadLevel("06gameAnimate");
	}
	
	/// <summary>
	/// 设置胜负结果标签的状态
	/// </summary>
	/// <param name='state'>
	/// 状态
	/// </param>
	private void SetResultLabelState(bool state)
	{
	    NGUITools.SetActive(MyUiLabels[3].gameObject, state);
	    NGUITools.SetActive(ChallengeUiLabels[3].gameObject, state);
	    NGUITools.SetActive(StartBtn, !state);
	}
}
