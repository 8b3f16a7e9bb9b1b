/*
 * A gift box panel. Open hides the box, shows the award and runs a weighted random draw over
 * Global.Lotteries to pick a gold amount. Get adds that amount to the role's money, updates the
 * gold number display, saves and closes. Closing this way or through Back fires OnDisable, which
 * spawns the notice panel under the main view's content when an update notice is pending.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 主界面摔礼盒脚本
/// </summary>
public class mainView_012_award : MonoBehaviour {
    public GameObject BtnBackGO;
    public GameObject BtnOpenGO;

    public GameObject BtnGetGO;
    public GameObject giftboxGO;
    public GameObject AwardGO;
    public UILabel AwardUiLabel;

    //公告
    public GameObject NotiPanel;


    private Transform myTransform;
    private GlobalMethod mGlobalMethod;

    private Transform parentTransform;

    //奖励
    private int reward;
    //金币数量
    private StringToNumimage goldStringToNumimage;
    //随机抛奖
    private List<KeyValuePair<long, double>> elements = new List<KeyValuePair<long, double>>();
    void Awake()
    {
        UIEventListener.Get(BtnBackGO).onClick = ClickBack;
        UIEventListener.Get(BtnOpenGO).onClick = ClickOpen;
        UIEventListener.Get(BtnGetGO).onClick = ClickGet;
        myTransform = transform;
        mGlobalMethod = GetComponent<GlobalMethod>();
    }
    /// <summary>
    /// 点击领取
    /// </summary>
    /// <param name="go"></param>
    void ClickGet(GameObject go)
    {
        Global.CurrentRole.money += reward;
        goldStringToNumimage.SetNumToImage(Global.CurrentRole.money.ToString());

        DataSave.Instance.SaveRole(Global.CurrentRole);
		
        Destroy(gameObject);
        
    }
    void saveGoldBackBtnCallback(Role mRole)
    {
        if (mRole.owner == Global.CurrentRole.owner)
        {
             Global.CurrentRole = mRole;
             goldStringToNumimage.SetNumToImage(Global.CurrentRole.money.ToString());
             mGlobalMethod.DeleteLoading();
             Destroy(gameObject);
        }
    }
    /// <summary>
    /// 开启
    /// </summary>
    /// <param name="go"></param>
    void ClickOpen(GameObject go)
    {
        NGUITools.SetActive(AwardGO, true);
        NGUITools.SetActive(giftboxGO, false);
        NGUITools.SetActive(BtnGetGO, true);
        NGUITools.SetActive(BtnOpenGO, false);
        FreePrizeDraw();
    }
    void ClickBack(GameObject go)
    {
        mGlobalMethod.CreateLoading(myTransform);
        Destroy(gameObject);
    }
    void Start()
    {
        // Caches the parent for the notice panel. InitializeNoti repeats the lookup if the main
        // view was not ready here.
        if(mainviewUI.Init!=null)
            parentTransform=mainviewUI.Init.contectsTransform;
        
        // ClickGet relies on this gold display component, so Start must run before the get button
        // is used.
        goldStringToNumimage = mainviewUI.Init.GetComponent<StringToNumimage>();
        // The get button stays hidden until ClickOpen has drawn a reward, so reward is set before
        // it can be collected.
        NGUITools.SetActive(BtnGetGO, false);
    }

    void OnDisable()
    {
        InitializeNoti();
    }
    /// <summary>
    /// 初始化公告
    /// </summary>
    void InitializeNoti()
    {

        // Without a pending update notice, closing spawns nothing.
        if (!Global.isUpDateNoti)
            return;

       GameObject tempGameObject = Object.Instantiate(NotiPanel) as GameObject;

        
		if(parentTransform==null)
            parentTransform = mainviewUI.Init.contectsTransform;

        tempGameObject.transform.parent = parentTransform;
        tempGameObject.transform.localPosition = new Vector3(0, 0, -50);
        tempGameObject.transform.localScale = Vector3.one;
    }
    void FreePrizeDraw()
    {
        Dictionary<long, string> mDictionaryNumber = new Dictionary<long, string>();
        foreach (UiLottery mUiLottery in Global.Lotteries.Values)
        {
            // IDs and probabilities are parsed from strings. IDs must be unique, because a
            // repeated ID makes the dictionary Add throw.
            long distribution = long.Parse(mUiLottery.ID);
            double weight = double.Parse(mUiLottery.Probability);
            elements.Add(new KeyValuePair<long, double>(distribution, weight));
            //奖励词典
            mDictionaryNumber.Add(distribution, mUiLottery.Number);
        }
        //获取平分的份数
        long BaseNumber = 0;
        double[] probabilities = new double[elements.Count];
        int j = 0;
        foreach (KeyValuePair<long, double> element in elements)
        {
            probabilities[j] = element.Value;
            j++;
        }
        // Scaling each weight by BaseNumber turns it into an integer share of the range the random
        // number is drawn from.
        BaseNumber = global::FreePrizeDraw.ToolMethods.GetBaseNumber(probabilities);

        //奖励id
        long distributionID = 0;
        //随机数
        System.Random mrandom = new System.Random();
        //随机数
        long randomNumber = global::FreePrizeDraw.ToolMethods.GetRandomNumber(mrandom, 1, BaseNumber);

        // Example: weights 0.5, 0.3 and 0.2 with BaseNumber 10 give running limits 5, 8 and 10. A
        // random 7 passes the first limit and stops at the second entry.
        long min = 0;
        for (int i = 0; i < elements.Count; i++)
        {
            min += (long)(elements[i].Value * BaseNumber);
            if (randomNumber <= min)
            {
                distributionID = elements[i].Key;
                break;
            }
        }


        // [ffff00]…[-] is NGUI color markup, so the amount shows in yellow after the gold label.
        AwardUiLabel.text ="金币 X [ffff00]"+ mDictionaryNumber[distributionID]+"[-]";
        // The lottery's Number must be an integer string, since it becomes the gold that ClickGet
        // adds.
        reward = System.Convert.ToInt32(mDictionaryNumber[distributionID]);
    }


}
