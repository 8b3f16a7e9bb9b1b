/*
 * Shows the single-player ranking list. Awake caches the grid transform. Start plays the same
 * squash-and-restore tween on the content and then builds the rows. Global.TenRoles is loaded from
 * DataSave when it is null or empty. Only roles with a ranking above 0 get a RankingPrefab row,
 * named by ranking, offset to x -114 and scaled to 0.48 by 0.6.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 单人模式段位排行榜控制器组件
/// </summary>
public class rankinglistmainview : MonoBehaviour
{
	/// <summary>
	/// Grid父节点
	/// </summary>
	public Transform ContentTransform;

	/// <summary>
	/// 网格面板
	/// </summary>
	public GameObject GridPanel;

	/// <summary>
	/// 段位列表面板预制件
	/// </summary>
	public GameObject RankingPrefab;
	
	/// <summary>
	/// 段位网格
	/// </summary>
	public UIGrid MUiGrid;
	Transform RankingTransform;
	void Awake ()
	{
		RankingTransform=MUiGrid.transform;
	}
	
	void Start ()
	{
		GameObject go=ContentTransform.gameObject;
		TweenScale tweenScale=TweenScale.Begin(go, 0.2f, new Vector3(0.01f,1f,1f));
		tweenScale.onFinished+=delegate(UITweener tween) {
			TweenScale.Begin(go, 0.2f, Vector3.one);
		};
		InitializePrefab ();
	}
	
	/// <summary>
	/// 实例化段位预制件
	/// </summary>
	private void InitializePrefab ()
	{
		// The loaded roles are stored in Global.TenRoles, so later screens reuse them instead of
		// loading again.
		if (Global.TenRoles == null || Global.TenRoles.Count == 0) {
			Global.TenRoles = DataSave.Instance.GetRankingRoles();
		}
		Dictionary<string,Role> dicRoles=Global.TenRoles;
		foreach (Role t in dicRoles.Values) {
			if(t.rankings >0)
			{
				GameObject go = Instantiate(RankingPrefab) as GameObject;
				string rowName=t.rankings.ToString();
				// Rankings here are already above 0, so this pads only 1 to 9, for example 3 to
				// "03".
				if(t.rankings<10)
				{
					rowName="0"+rowName;
				}
			    go.name = rowName;
			    go.transform.parent = RankingTransform;
			    go.transform.localPosition = new Vector3(-114,0,0);
			    go.transform.localScale = new Vector3(0.48f, 0.6f, 1);

				RankingManager mRankingManager=go.GetComponent<RankingManager>();
				mRankingManager.SetRoleConfig(t);
			}
		}
		MUiGrid.repositionNow = true;
	}
}
