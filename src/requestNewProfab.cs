/*
 * One row of the pending challenge list. Start takes the row's GameObject name as the challenger
 * id, fills both sides' labels from that CompleteChallengeList entry, and sends clicks from both
 * Btns to OnClick. Accept calls GlobalMethod.AcceptChallenge; its callback sets the entry's State
 * to 2, sets the race globals and loads "06gameAnimate". Refuse calls RefuseChallenge; its
 * callback removes the entry and hands this row to challengeviewnew. isClicking blocks a second
 * request until a callback arrives.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 待处理请求列表选项控制器组件
/// 双方挑战段位请求
/// </summary>
public class requestNewProfab : MonoBehaviour
{
    /// <summary>
    /// 挑战段位面板控制器
    /// </summary>
    private challengeviewnew mChallengeviewnew;

    /// <summary>
    /// 全局方法管理器
    /// </summary>
    private GlobalMethod mGlobalMethod;

    /// <summary>
    /// 实例的双方数据标签
    /// </summary>
    public UILabel[] MyUiLabels, ChallengeUiLabels;

    /// <summary>
    /// 接受挑战和拒绝挑战按钮
    /// </summary>
    public GameObject[] Btns;

    /// <summary>
    /// 挑战者角色ID
    /// </summary>
    private string challengeId;

    /// <summary>
    /// 是否正在点击
    /// </summary>
    private bool isClicking;

    private void Awake()
    {
        // Throws if no "mainviewUI" object exists in the scene when this row wakes.
        mChallengeviewnew = GameObject.Find("mainviewUI").GetComponent<challengeviewnew>();
        // GlobalMethod must sit on the same GameObject as this row, or both button paths fail.
        mGlobalMethod = GetComponent<GlobalMethod>();
    }

    void Start()
    {
        // The row must be named with its challenger id, because that name is the key into
        // CompleteChallengeList and the id sent to the server.
        challengeId = name;
        Initialization();
    }

    private void Initialization()
    {
        InitializeLabels();
        InitializeEvent();
    }

    /// <summary>
    /// 保存标签组件
    /// </summary>
    private void InitializeLabels()
    {
        // Throws if the id is missing; Global.beginChallenge is shared, so the row started last
        // holds it until a button is pressed, and accepting takes the row's own challenge again.
        Global.beginChallenge = Global.CurrentRole.CompleteChallengeList[challengeId];
        // When the current role began the challenge, the Begin fields are this player's and the
        // End fields the challenger's. Otherwise the sides are swapped, so a role that received
        // the challenge sees its End values on the left.
        if (Global.beginChallenge.BeginId.Equals(Global.CurrentRole._id))
        {
            MyUiLabels[0].text = Global.beginChallenge.BeginName;
            MyUiLabels[1].text = Global.beginChallenge.BeginScore.ToString();
            MyUiLabels[2].text = Global.beginChallenge.BeginIntegral.ToString();
            ChallengeUiLabels[0].text = Global.beginChallenge.EndName;
            ChallengeUiLabels[1].text = Global.beginChallenge.EndScore.ToString();
            ChallengeUiLabels[2].text = Global.beginChallenge.EndIntegral.ToString();
        }
        else
        {
            MyUiLabels[0].text = Global.beginChallenge.EndName;
            MyUiLabels[1].text = Global.beginChallenge.EndScore.ToString();
            MyUiLabels[2].text = Global.beginChallenge.EndIntegral.ToString();
            ChallengeUiLabels[0].text = Global.beginChallenge.BeginName;
            ChallengeUiLabels[1].text = Global.beginChallenge.BeginScore.ToString();
            ChallengeUiLabels[2].text = Global.beginChallenge.BeginIntegral.ToString();
        }
    }

    /// <summary>
    /// 初始化事件
    /// </summary>
    private void InitializeEvent()
    {
        // Every button in Btns shares one handler; OnClick tells them apart by name.
        for (int i = 0; i < Btns.Length; i++)
        {
            UIEventListener.Get(Btns[i]).onClick = OnClick;
        }
    }

    /// <summary>
    /// 接受挑战和拒绝挑战按钮的回调
    /// </summary>
    /// <param name='go'>
    /// 被点击的按钮
    /// </param>
    private void OnClick(GameObject go)
    {
        // The two buttons need different names. If they share a name, every click counts as
        // accept. A name matching neither does nothing.
        if (go.name.Equals(Btns[0].name))
        {
            ClickAccept();
        }
        else if (go.name.Equals(Btns[1].name))
        {
            ClickRefuse();
        }
    }

    /// <summary>
    /// 接受挑战按钮的点击事件
    /// </summary>
    private void ClickAccept()
    {
        // A second press while a request is in flight is ignored. Either callback clears the flag.
        if (isClicking)
        {
            return;
        }
        isClicking = true;
        // The shared Global.beginChallenge may hold whichever row started last, so the challenge
        // sent is looked up again by this row's id.
        Global.beginChallenge = Global.CurrentRole.CompleteChallengeList[challengeId];
        //从服务器接受挑战
        mGlobalMethod.AcceptChallenge(Global.beginChallenge, AcceptChallengeCallback);
    }

    private void AcceptChallengeCallback(int mInt)
    {
        isClicking = false;
        Global.challengeRoleId = challengeId;
        // The entry is kept but marked with State 2. The key check avoids a throw if it was
        // removed while the request was in flight.
        if (Global.CurrentRole.CompleteChallengeList.ContainsKey(challengeId))
        {
            Global.CurrentRole.CompleteChallengeList[challengeId].State = 2;
        }
        // These are the same challenge-race values that playerPrefab sets before loading the same
        // scene.
        Global.gameStyle = 3;
        Global.noLevel = -1;
        // Global.beginChallenge still holds the entry set in ClickAccept, unless another row has
        // overwritten it since.
        Global.SceneName = "Parkour" + Global.beginChallenge.SenceNum + ".PK";
        Application.LoadLevel("06gameAnimate");
    }

    /// <summary>
    /// 拒绝挑战按钮的点击事件
    /// </summary>
    private void ClickRefuse()
    {
        if (isClicking)
        {
            return;
        }
        isClicking = true;
        // Only the challenger id is sent for a refusal, not the whole challenge record.
        mGlobalMethod.RefuseChallenge(challengeId, RefuseChallengeCallback);
    }

    private void RefuseChallengeCallback(int mInt)
    {
        isClicking = false;
        if (Global.CurrentRole.CompleteChallengeList.ContainsKey(challengeId))
        {
            // The entry is dropped only after the callback, so a failed call that never returns
            // leaves it listed and the buttons blocked.
            Global.CurrentRole.CompleteChallengeList.Remove(challengeId);
        }
        // The challenge view receives this row's GameObject after its entry is gone.
        mChallengeviewnew.UpdatePlayerPanelGrid(gameObject);
    }

    /// <summary>
    /// 获得我的积分得失
    /// </summary>
    /// <returns>
    /// 胜负积分字符串
    /// </returns>
    /// <param name='myRanking'>
    /// My ranking.
    /// </param>
    /// <param name='challengeRanking'>
    /// Challenge ranking.
    /// </param>
    private string GetMyScore(int myRanking, int challengeRanking)
    {
        Scores mScores = Global.returnScore(myRanking, challengeRanking);
        return "+" + mScores.WinScore + " / " + mScores.LoseScore;
    }
}
