/*
 * Opens the mission screen with a squash-then-restore tween on its content, sends the back button
 * to the system scene, and saves a diamond and gold reward to the server one after the other.
 * SaveGoldDiamond keeps the gold amount in saveGoldNum and sends the new diamond total; its
 * callback then sends the new gold total if one is pending, and either path ends in UpdateNum.
 */
using System;
using UnityEngine;

public class missionInterface : MonoBehaviour
{
    public Transform ContentTransform;
    public GameObject backBtn;

    GlobalMethod mGlobalMethod;
    private int saveGoldNum;


    private void Awake()
    {
        mGlobalMethod = GetComponent<GlobalMethod>();
        UIEventListener.Get(backBtn).onClick = OnClick;
    }
    void Start()
    {
        // Squashes the content to 1% width over 0.2 s, then scales it back to full size.
        TweenScale tween1 = TweenScale.Begin(ContentTransform.gameObject, 0.2f, new Vector3(0.01f, 1.0f, 1f));
        tween1.onFinished += new UITweener.OnFinished((tween) =>
        {
            TweenScale.Begin(ContentTransform.gameObject, 0.2f, Vector3.one);
        });
    }

    private void OnClick(GameObject go)
    {
        Application.LoadLevel("015systemInterface");
    }


    #region 存钻石**************************
    public void SaveGoldDiamond(int gold, int diamond)
    {
        this.SaveDiamond(diamond, gold);
    }

    private void SaveDiamond(int diamondNum, int goldNum)
    {
        this.saveGoldNum = goldNum;
        this.SaveDiamond(diamondNum);
    }

    private void SaveDiamond(int diamondNum)
    {
        // Sends the absolute total rather than the gain: 20 diamonds held plus 5 earned gives Num
        // 25.
        int num = diamondNum + Global.CurrentRole.DiamondNum;

        SaveGoldConfig config = new SaveGoldConfig()
        {
            Num = num,
            RoleId = Global.CurrentRole._id
        };
        config.starNum = Global.CurrentRole.starNum;
        this.mGlobalMethod.SaveDiamond(config, this.saveDiamondCallback);
    }

    private void saveDiamondCallback(Role mRole)
    {
        // A reply for a role with a different owner is ignored and changes nothing.
        if (mRole.owner.Equals(Global.CurrentRole.owner))
        {
            Global.CurrentRole = mRole;
            if (this.saveGoldNum != 0)
            {
                SaveGoldConfig config = new SaveGoldConfig()
                {
                    Num = Global.CurrentRole.money + this.saveGoldNum,
                    RoleId = Global.CurrentRole._id,
                };
                config.starNum = Global.CurrentRole.starNum;
                // Cleared before the request, so the pending gold is added only once.
                this.saveGoldNum = 0;
                this.mGlobalMethod.SaveGold(config, this.saveGoldCallback);
            }
            else
            {
                this.UpdateNum();
            }
        }
    }

    private void saveGoldCallback(Role mRole)
    {
        if (mRole.owner.Equals(Global.CurrentRole.owner))
        {
            Global.CurrentRole = mRole;
            this.UpdateNum();
        }
    }
    #endregion

    public void UpdateNum()
    {
    }
}
