/*
 * Opens collected chests one at a time. A click animates the chest, then a coroutine reads the
 * reward table from XmlText. While Global.BoxNum is above zero, it spawns one Box_Item under
 * BoxGrid each second. Each item gets a weighted random draw that picks a table row, shows its
 * amount and adds it to the current role, and a save follows half a second later. The count
 * display is refreshed from Global.BoxNum whenever the screen is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
/// <summary>
/// Chest screen that shows the collected count. The button spawns one random reward per chest,
/// counting Global.BoxNum down to 0.
/// </summary>
public class BaoxiangUI : MonoBehaviour {
    public UIButton Btn_Back;

    /// <summary>
    /// g格子
    /// </summary>
    public GameObject BoxGrid;
    XElement xml;
    /// <summary>
    /// 中间的宝箱
    /// </summary>
    private GameObject boxItem;
    public TextAsset XmlText;
    private XMLParser xmlParser;
    private XMLNode xmlNode;
    private XMLNodeList xmlNodeList;
    /// <summary>
    /// 宝箱
    /// </summary>
    public GameObject Xiang;
    //箱子上的光
    public List<GameObject> GuangList;

    public GameObject Xuanzhuanguang;

    /// <summary>
    /// Parallel lists filled row by row from the XML with amount, weight and type, so index i in
    /// each list describes the same row.
    /// </summary>
    private List<int> NumList = new List<int>();
    private List<int> proList = new List<int>();
    private List<string> TypeList = new List<string>();

    public UIButton BaoXiangBtn;

    public GameObject Amount;
    public StringToNumimage StringToNumimage;
    public UISprite BaoXiang;
    public GameObject Cha;
    public GameObject Num;

    public Vector3 EndPos = new Vector3(0,170,-4);
    private void Awake()
    {
        UIEventListener.Get(BaoXiangBtn.gameObject).onClick = OnClickBaoXiangBtn;
    }

    void OnClickBaoXiangBtn(GameObject go)
    {
        Cha.SetActive(false);
        Num.SetActive(false);
        for (int i = 0; i < GuangList.Count; i++)
        {
            GuangList[i].SetActive(true);
        }
        Xuanzhuanguang.SetActive(true);
        BaoXiang.spriteName = "宝箱2";
        // The reward sequence starts only when the 0.2 second tween to EndPos finishes, so no item
        // appears before the chest has arrived.
        TweenPosition.Begin(Xiang.gameObject, 0.2f, EndPos).onFinished = delegate
        {
           SetBox();
        };
    }
	// Use this for initialization
	void Start () {
        
	}

    void OnEnable()
    {
        // Refreshes the shown count on every enable, because picking up chests elsewhere raises
        // Global.BoxNum.
        StringToNumimage.SetNumToImage(Global.BoxNum.ToString());
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    void SetBox()
    {
        StartCoroutine(IniBoxItem());
        
    }
    public IEnumerator IniBoxItem()
    {
        xmlParser = new XMLParser();
        xmlNode = xmlParser.Parse(XmlText.text);
        // RandomNum indexes rows 0 to 7, so a table with fewer rows throws once a draw reaches a
        // missing index.
        xmlNodeList = xmlNode.GetNodeList("ROOT>0>Table");
        for (int i = 0; i < xmlNodeList.Count; i++)
        {
            string Num = xmlNode.GetValue("ROOT>0>Table>" + i + ">@Name");
            string Pro = xmlNode.GetValue("ROOT>0>Table>" + i + ">@Pro");
            string Type = xmlNode.GetValue("ROOT>0>Table>" + i + ">@Type");
            Debug.Log(this.name);
            Debug.Log(Pro);
            Debug.Log(Type);
            NumList.Add(int.Parse(Num));
            proList.Add(int.Parse(Pro));
            TypeList.Add(Type);
        }
        // The back handler is attached only here, after the table has been read.
        UIEventListener.Get(Btn_Back.gameObject).onClick = new UIEventListener.VoidDelegate(Back_btnClick);
        // One item per chest, spaced one second apart. BoxNum goes down as each chest pays, so a
        // sequence stopped by the back button or a second click pays no chest twice.
        while (Global.BoxNum > 0)
        {
            boxItem = Instantiate(Resources.Load("Box_Item")) as GameObject;
            boxItem.transform.parent = BoxGrid.transform;
            // The draw comes after Instantiate because ShowMessage writes to boxItem; integer
            // Random.Range excludes 100, so the draw is 0 to 99.
            RandomNum(Random.Range(0, 100));
            Global.BoxNum--;
            boxItem.transform.localScale = new Vector3(1, 1, 1);
            // UIGrid lays out its children again on its next update when this flag is set, which
            // puts the new item in its slot.
            BoxGrid.GetComponent<UIGrid>().repositionNow = true;
            boxItem.transform.localPosition = new Vector3(boxItem.transform.position.x, boxItem.transform.position.y, 0);
            yield return new WaitForSeconds(1);
        }
        Global.BoxNum = 0;
    }

    /// <summary>
    /// Maps the draw onto consecutive weight ranges. Rows 0 to 4 use running sums from the bottom,
    /// and rows 5 to 7 are measured down from 100. With weights 30 and 20 first, a draw of 35 is
    /// above 30 and at most 50, so row 1 pays. A draw that falls in no range shows and adds
    /// nothing, but the save is still started.
    /// </summary>
    private void RandomNum(int random)
    {
        if (random <= proList[0])
        {
            ShowMessage(TypeList[0], NumList[0]);
        }
        else if (proList[0] < random && random <= (proList[0] + proList[1]))
        {
           ShowMessage(TypeList[1], NumList[1]);
        }
        else if ((proList[0] + proList[1]) < random && random <= (proList[0] + proList[1] + proList[2]))
        {
            ShowMessage(TypeList[2], NumList[2]);
        }
        else if ((proList[0] + proList[1] + proList[2]) < random && random <= (proList[0] + proList[1] + proList[2] + proList[3]))
        {
            ShowMessage(TypeList[3], NumList[3]);
        }
        else if ((proList[0] + proList[1] + proList[2] + proList[3]) < random && random <= (proList[0] + proList[1] + proList[2] + proList[3] + proList[4]))
        {
            ShowMessage(TypeList[4], NumList[4]);
        }
        else if ((proList[0] + proList[1] + proList[2] + proList[3] + proList[4]) < random && random <= (100 - proList[7] - proList[6]))
        {
            ShowMessage(TypeList[5], NumList[5]);
        }
        else if ((100 - proList[7] - proList[6]) < random && random <= (100 - proList[7]))
        {
            ShowMessage(TypeList[6], NumList[6]);
        }
        else if ((100 - proList[7]) < random && random <= 100)
        {
            ShowMessage(TypeList[7], NumList[7]);
        }
        StartCoroutine(ResultWaitFor());
    }
    private IEnumerator ResultWaitFor()
    {
        yield return new WaitForSeconds(0.5f);
        // One save is started per chest, after ShowMessage has already added the reward to the
        // role.
        DataSave.Instance.SaveRole(Global.CurrentRole);
    }
    /// <summary>
    /// Sets the label to the amount. 体力 shows the power animation and adds to power, and 金币 shows
    /// the gold animation and adds to money. Any other type changes only the label.
    /// </summary>
    private void ShowMessage(string type, int cost)
    {
        boxItem.GetComponent<Reward>().Cost.text = cost.ToString();
        if (type == "体力")
        {
            boxItem.GetComponent<Reward>().powerAnimation.SetActive(true);
            boxItem.GetComponent<Reward>().goldAnimation.SetActive(false);
            Global.CurrentRole.power += cost;
        }
        else if (type == "金币")
        {
            boxItem.GetComponent<Reward>().powerAnimation.SetActive(false);
            boxItem.GetComponent<Reward>().goldAnimation.SetActive(true);
            Global.CurrentRole.money += cost;
        }
    }
    /// <summary>
    /// 返回按钮
    /// </summary>
    private void Back_btnClick(GameObject go)
    {
        // Deactivating the object also stops this component's running coroutines.
        this.gameObject.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
