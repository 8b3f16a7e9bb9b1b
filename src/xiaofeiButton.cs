/*
 * Buys item "1001" for 10 money when clicked, after Start copies the role's money from the gold
 * label's text.
 */
using UnityEngine;

/// <summary>
/// 道具购买
/// </summary>
public class xiaofeiButton:MonoBehaviour 
{
	
	public GameObject MGlod; //显示金币的空对象
    public UILabel mUILabel; // MGlod的UILabel控件
    private GlobalMethod myTest;

    void Awake() 
    {
        if (MGlod == null)
            MGlod = GameObject.Find("goldNum");
        mUILabel = MGlod.GetComponent<UILabel>();
    }

    void Start()
    {
        // The label text must parse as an integer, or Convert.ToInt32 throws.
        Global.CurrentRole.money = System.Convert.ToInt32(mUILabel.text);
    }


    void Update()
    {

    }

    void OnClick()
    {
        myTest = GameObject.Find("UI Root (2D)").GetComponent<GlobalMethod>();
        int k = 10;
        // For example, money 15 becomes 5 after buying, while money 9 buys nothing.
        if (Global.CurrentRole.money >= k)
        {
            // The item can be bought only once, so a second click does not charge again.
            if (!Global.CurrentRole.Entitys.ContainsKey("1001"))//道具Id为“1001”
            {
                Global.CurrentRole.Entitys.Add("1001", "0");
                Global.CurrentRole.money -= k;
            }
        }
    }
    void huidiao(Role mTestRole)
    {
    }

  
}
