/*
 * Runs an adventure lottery screen where a single or ten-reward draw spends money and grants money
 * or power to Global.CurrentRole. Awake wires the NGUI buttons and grids; Start reads both prices
 * from the button labels and loads a table of names, percentage weights and sprite types into
 * three parallel lists. Each draw rolls 1 to 100, and RandomGetgoods maps the roll through the
 * weights to one of nine rewards. It writes the result into the Reward held in the field go, which
 * must be set first, and starts a coroutine that saves the role and redraws the money display.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ResultRisk : MonoBehaviour 
{
	public Transform[]    GridTransform;
	/// <summary>
	/// Filled in Start with the MoreCount objects; each entry is one slot of the ten-reward draw.
	/// </summary>
	private List<GameObject> GridList = new List<GameObject>();
	private UIGrid nUIGrid;
	private UIGrid mUIGrid;
	/// <summary>
	/// nameList, proList and typeList are parallel: index i holds row i of the table, and
	/// RandomGetgoods reads indices 0 to 8, so the table needs at least nine rows.
	/// </summary>
	private List<string> nameList = new List<string>();
	private List<int>  proList = new List<int>();
	private	List<string> typeList = new List<string>();

	public GameObject[]  BtnReward;
	public GameObject    btnStartBack;
	public GameObject    Result_UI;

	public GameObject[]  RewardResult;
	
	int   mMoney;
	int   OnceCost;//单抽冒险的价格
	int   MoreCost;//十抽冒险的价格

	public GameObject[]  MoreCount;
	GameObject  mainviewPanel;
	
	public GameObject[]  BtnBuyOrNot;//第3内容，是否购买MoreRisk

	#region 绑定文件的声明
	StringToNumimage mStringToNumimage;//转换成冒险点的各种图片
	//-----//
	public TextAsset     XmlText;
	private	XMLParser	 xmlParser;
	private XMLNode		 xmlNode;
	private XMLNodeList  xmlNodeList;
	#endregion

    private Reward go;
	void Awake()
	{
		mainviewPanel = mainviewUI.Init.mainviewPanel;
		mStringToNumimage = mainviewUI.Init.GetComponent<StringToNumimage>();
		UIEventListener.Get(btnStartBack).onClick = BackBtnGameObjectOnClick;

		UIEventListener.Get(BtnReward[0]).onClick = onClickBtnOnce;
		UIEventListener.Get(BtnReward[1]).onClick = onClickBtnMore;

		UIEventListener.Get(BtnBuyOrNot[0]).onClick = onClickBtnTrue;
		UIEventListener.Get(BtnBuyOrNot[1]).onClick = onClickBtnFalse;

		UIEventListener.Get(Result_UI).onClick = CloseResult;
               
		nUIGrid = GridTransform[0].GetComponent<UIGrid>();
		mUIGrid = GridTransform[1].GetComponent<UIGrid>();

	}
	// Use this for initialization
	void Start () 
	{
		GridList.AddRange(MoreCount);	
        // int.Parse throws unless the label text is a plain integer, so the button labels double
        // as the price source.
        OnceCost = int.Parse(BtnReward[0].GetComponentInChildren<UILabel>().text);
		MoreCost = int.Parse(BtnReward[1].GetComponentInChildren<UILabel>().text);
        //----------XML获得概率----------//
		xmlParser = new XMLParser();
		xmlNode = xmlParser.Parse(XmlText.text);
		// GetXml uses the count of these Table nodes to address each row's Name, Pro and Type
		// attributes.
		xmlNodeList = xmlNode.GetNodeList("ROOT>0>Table");	
    	GetXml();
		//------------------------------//
	}

    public void GetXml()
    {
        for (int i = 0; i < xmlNodeList.Count; i++)
        {
          string 	name = xmlNode.GetValue("ROOT>0>Table>"+i+">@Name");
	      string    pro  = xmlNode.GetValue("ROOT>0>Table>"+i+">@Pro");
	      string    type = xmlNode.GetValue("ROOT>0>Table>"+i+">@Type");
		  // Pro is a fraction turned into a whole percentage: "0.25" becomes 25.
		  int  percent = System.Convert.ToInt32(float.Parse(pro) * 100);		
		  nameList.Add(name);
          proList.Add(percent);
	      typeList.Add(type);
        }
    }

	/// <summary>
	/// 实例化随机得到的物品
	/// </summary>
	private void RewardCreateOnce()
	{
		Transform  item    = nUIGrid.gameObject.transform.Find("Reward_Item");
		go   = item.GetComponent<Reward>();
		// Random.Range with int arguments excludes the upper bound, so the roll is 1 to 100.
		int random = Random.Range(1,101);
        RandomGetgoods(random);
		Debug.Log(random);
		// After parenting to the first grid, the item is reset to unit scale at the grid origin.
		item.parent        = GridTransform[0].gameObject.transform;
		item.localScale    = Vector3.one;
		item.localPosition = Vector3.zero;
	}

	private void RewardCreateMore()
	{		
		Debug.Log(GridList.Count);
		for (int i = 0; i < GridList.Count; i++)
		{
			int random = Random.Range(1,101);		
			// go is set before RandomGetgoods because that method writes into whatever Reward the
			// field holds.
			go  = GridList[i].GetComponent<Reward>();
			RandomGetgoods(random);
			Debug.Log(random);
			go.transform.parent = GridTransform[1].gameObject.transform;
			go.transform.localPosition = Vector3.zero;
			GridList[i].gameObject.SetActive(true);
		}
		nUIGrid.repositionNow = true;
	}

	/// <summary>
	/// 排布随机得到的物品+累积它
	/// </summary>
	/// <param name="random">概率轮</param>
	private void RandomGetgoods(int random)
	{
		// The first five rewards take bands counted up from 1 and the last four take bands counted
		// down from 100. With weights {30,20,10,5,5,10,10,5,5}, rolls 1–30 give index 0 (+1000
		// money), 31–50 index 1, 51–60 index 2, 61–65 index 3, 66–70 index 4, 71–80 index 5 (+1
		// power), 81–90 index 6, 91–95 index 7 and 96–100 index 8 (+8 power).
		if (1 <= random && random <= proList[0])
        {
            goCommond(0);
			go.goldAnimation.SetActive(true);
			go.powerAnimation.SetActive(false); 
			Global.CurrentRole.money += 1000;
		}
        else if (proList[0] < random && random <= proList[0] + proList[1])
        {
            goCommond(1);
			go.goldAnimation.SetActive(true);//大小有差异
			go.powerAnimation.SetActive(false);
			Global.CurrentRole.money += 2000;
        }
        else if (proList[0] + proList[1] < random && random <= proList[0] + proList[1] + proList[2])
        {
            goCommond(2);
			go.goldAnimation.SetActive(true);
			go.powerAnimation.SetActive(false);
			Global.CurrentRole.money += 4000;

        }
        else if (proList[0] + proList[1] + proList[2] < random && random <= proList[0] + proList[1] + proList[2] + proList[3])
        {
            goCommond(3);
			go.goldAnimation.SetActive(true);
			go.powerAnimation.SetActive(false);
			Global.CurrentRole.money += 8000;

        }
        else if (proList[0] + proList[1] + proList[2] + proList[3] < random && random <= proList[0] + proList[1] + proList[2] + proList[3] + proList[4])
        {
            goCommond(4);
			go.goldAnimation.SetActive(true);
			go.powerAnimation.SetActive(false);
			Global.CurrentRole.money += 15000;
        }
        else if (proList[0] + proList[1] + proList[2] + proList[3] + proList[4] < random && random <= 100 - proList[8] - proList[7] - proList[6])
        {
            goCommond(5);
			go.powerAnimation.SetActive(true);
			go.goldAnimation.SetActive(false);
			Global.CurrentRole.power ++;
        }
        else if (100 - proList[8] - proList[7] - proList[6] < random && random <= 100 - proList[8] - proList[7])
        {
            goCommond(6);
			go.powerAnimation.SetActive(true);
			go.goldAnimation.SetActive(false);
            Global.CurrentRole.power += 2;
        }
        else if (100 - proList[8] - proList[7] < random && random <= 100 - proList[8])
        {
            goCommond(7);
			go.powerAnimation.SetActive(true);
			go.goldAnimation.SetActive(false);
            Global.CurrentRole.power += 4;
        }
        else if (100 - proList[8] < random && random <= 100)
        {
            goCommond(8);
			go.powerAnimation.SetActive(true);
			go.goldAnimation.SetActive(false);
            Global.CurrentRole.power += 8;
        }

		// Each call starts its own delayed save, so a ten-reward draw queues ten saves.
		StartCoroutine(ResultWaitFor());
	}

    /// <summary>
    /// 这个方法只是为了写完上面的散落代码（3个参数要用到）
    /// </summary>
    /// <param name="com">Index有对应关系</param>
    private void goCommond(int com)
    {
       // Copies the name and sprite of the chosen table row into the current Reward.
       go.Cost.text = nameList[com];
		go.IconName.spriteName = typeList[com];
    }
    /// <summary>
    /// 等待结果动画出现后，再赋值
    /// </summary>
    /// <returns></returns>
    IEnumerator ResultWaitFor()
    {
        // By the time this resumes, the click handler has already taken the price off, so the
        // saved and displayed money include both the reward and the cost.
        yield return new WaitForSeconds(0.3f);
		//------要存储数据---------//
		DataSave.Instance.SaveRole(Global.CurrentRole);
		mStringToNumimage.SetNumToImage(Global.CurrentRole.money.ToString());
    }



	private void CloseResult(GameObject go)
	{
		Result_UI.SetActive(false);//反而引起一个闪
		nUIGrid.gameObject.SetActive(false);
		mUIGrid.gameObject.SetActive(false);
	}

	void OnEnable()
	{
	}

	public void onClickBtnOnce(GameObject go)
	{
		// The balance must be strictly greater than the price; with a price of 100, a balance of
		// exactly 100 shows the RewardResult[2] prompt.
		if (Global.CurrentRole.money > OnceCost)
		{
	        Result_UI.SetActive(true);
		NGUITools.SetActive(RewardResult[0],true);
		RewardCreateOnce();//创建单抽冒险
			// The price is taken off after the reward has been added, and the role is saved at
			// once.
			Global.CurrentRole.money -= OnceCost;
		DataSave.Instance.SaveRole(Global.CurrentRole);
		}

		else 
		{
			RewardResult[2].SetActive(true);
		}
	}

	private void onClickBtnMore(GameObject go)
	{
		if (Global.CurrentRole.money > MoreCost)
		{
		 Result_UI.SetActive(true);
		NGUITools.SetActive(RewardResult[1],true);
		mUIGrid.repositionNow = true;
		RewardCreateMore();//创建十抽冒险
		Global.CurrentRole.money -= MoreCost;
		DataSave.Instance.SaveRole(Global.CurrentRole);		
		}
		else
		{
			RewardResult[2].SetActive(true);
		}
	}
	
	private void BackBtnGameObjectOnClick(GameObject go)
	{
		AudioController.Play("24001");
		NGUITools.SetActive(mainviewPanel, true);
		mainviewUI.Init.btnGoldAndPower.SetActive(true);
		// The main view is shown again before this screen destroys itself.
		Destroy(gameObject);  
	}

	//第二界面点击否可购买\\
	private void onClickBtnTrue(GameObject go)
	{
		// Hands the click to the main view's OnBtnLottery, then destroys this screen.
		mainviewUI.Init.OnBtnLottery(go);
		Destroy(gameObject);  
	}

	private void onClickBtnFalse(GameObject go)
	{
		// Only hides the prompt that appears when money is short.
		RewardResult[2].SetActive(false);
	}
}
