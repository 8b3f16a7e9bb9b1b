/*
 * Builds the ranking screen. Awake caches the grid transform and the grid panel's SpringPanel, and
 * binds the back, left and right buttons. Start plays an open tween on the content and fills the
 * current role's name, ranking and score labels. It then adds one RankingPrefab row per
 * Global.TenRoles entry under the grid. The left and right buttons page the grid by moving the
 * SpringPanel target 840 units on x.
 */
using UnityEngine;
using System.Collections.Generic;

public class rankingListInterfaceUI : MonoBehaviour
{
    public Transform ContentTransform;

	public GameObject BackBtn;
	public GameObject LeftBtn;
	public GameObject RightBtn;
	public GameObject GridPanel;
    SpringPanel gridSpringPanel;
	public UIInput[] itemRankings1;

	public GameObject RankingPrefab;
    public UIGrid MUiGrid;
    Transform RankingTransform;

    public UILabel[] Labels;

	void Awake ()
	{
        RankingTransform = MUiGrid.transform;
		gridSpringPanel = GridPanel.GetComponent<SpringPanel>();
		UIEventListener.Get (BackBtn).onClick = BtnBack;
		UIEventListener.Get (LeftBtn).onClick = BtnLeft;
		UIEventListener.Get (RightBtn).onClick = BtnRight;
	}

	void Start ()
	{
        GameObject go = ContentTransform.gameObject;
        // Squashes the content to 0.01 on x over 0.2 seconds, and the onFinished handler scales it
        // back to full over another 0.2 seconds.
        TweenScale tweenScale=TweenScale.Begin(go, 0.2f, new Vector3(0.01f, 1f, 1f));
        tweenScale.onFinished += delegate(UITweener tween)
        {
            TweenScale.Begin(go, 0.2f, Vector3.one);
        };
        SetLabels();
		InitializePrefab ();
	}

	private void BtnBack (GameObject backBtn)
	{
		AudioController.Play ("24001");	//播放系统声音
        Application.LoadLevelAsync("03mainView");
	}

	private void BtnLeft(GameObject leftBtn)
	{
		AudioController.Play ("24001");	//播放系统声音
		// Only a target in the range from 0 down to just above -1680 moves left. Starting from 0,
		// two presses reach -840 and then -1680, and a third press is ignored.
		if (gridSpringPanel.target.x<=0 && gridSpringPanel.target.x>-1680)
		{
			gridSpringPanel.target=new Vector3(gridSpringPanel.target.x-840,gridSpringPanel.target.y,gridSpringPanel.target.z);
			gridSpringPanel.enabled=true;
		}
    
	}

	private void BtnRight(GameObject rightBtn)
	{
		AudioController.Play ("24001");	//播放系统声音
		// This mirrors the left button. From -1680, presses go to -840 and then 0, and at 0 the
		// check fails.
		if (gridSpringPanel.target.x<0 && gridSpringPanel.target.x>=-1680)
		{
			gridSpringPanel.target=new Vector3(gridSpringPanel.target.x+840,gridSpringPanel.target.y,gridSpringPanel.target.z);
			gridSpringPanel.enabled=true;
		}
	}
	private void normalRanking(){
		int i=0;
		foreach (KeyValuePair<string,Role> t in Global.TenRoles) {
			itemRankings1[i].text=t.Value.name;
			i++;
			if(i>4){
				break;
			}
		}
	}

    /// <summary>
    /// 实例化段位预制件
    /// </summary>
    private void InitializePrefab()
    {
        Dictionary<string, Role> dic = Global.TenRoles;
        
        foreach(Role t in dic.Values)
        {
            GameObject go = Instantiate(RankingPrefab) as GameObject;
            string rowName = t.rankings.ToString();
            // Rankings 1 to 9 get a leading zero, so 7 becomes "07". Zero, negative values and 10
            // or more keep their plain text.
            if(t.rankings > 0 && t.rankings < 10)
            {
                rowName = "0" + rowName;
            }
            go.name = rowName;
            go.transform.parent = RankingTransform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            RankingManager mRankingManager = go.GetComponent<RankingManager>();
            // Each row's RankingManager is handed its Role, so the prefab must carry that
            // component.
            mRankingManager.SetRoleConfig(t);
        }

        // Tells the UIGrid to lay out the new children on its next update.
        MUiGrid.repositionNow = true;
    }

    /// <summary>
    /// 设置标签组件
    /// </summary>
    private void SetLabels()
    {
        Labels[0].text = Global.CurrentRole.name;
        Labels[1].text = "当前排名: " + Global.returnRoleRanking(Global.CurrentRole._id);
        Labels[2].text = "当前积分: " + Global.CurrentRole.Score;
    }
}
