/*
 * Refills the role's power over time and drives a countdown text. Start reads the last saved time
 * from the PlayerPrefs key "LastTime" and credits offline power through SetPower. After that,
 * UpdateTime requests 1 power from GlobalMethod.AddPower every 1200 seconds while power is under
 * 15, and AddPowerBack stores the returned total. While startState is set, Update counts
 * returnTime down into Global.DaoShuShiJian, and it stops at 15 power. UpdateRequestList sets
 * Global.canUpdateRequestList every 5 seconds.
 */
using System;
using UnityEngine;

public class updatePower : MonoBehaviour
{
    gunshiTest mGunshiTest;
    DateTime oldDateTime;
    bool startState;
    float returnTime = 1200f;

    GlobalMethod gm;

    AddPowerConfig apc;

    void Start()
    {
        gm = GetComponent<GlobalMethod>();
        apc = new AddPowerConfig();
        if (!PlayerPrefs.HasKey("LastTime"))
        {
            // On the first run the present time is saved, so the parse below has a value. Saving
            // and parsing both use the current culture's date format.
            PlayerPrefs.SetString("LastTime", DateTime.Now.ToString());
        }
        oldDateTime = DateTime.Parse(PlayerPrefs.GetString("LastTime"));
        // SetPower runs unless the saved time equals this exact instant.
        if (!oldDateTime.Equals(DateTime.Now))
            SetPower();
        // First call after 1200 seconds, then every 1200 seconds, which matches the "20:00"
        // countdown start below.
        InvokeRepeating("UpdateTime", 1200f, 1200f);
		if(Global.CurrentRole.power >= 15 || Global.CurrentRole.name == null)
		{
			startState = false;
			returnTime = 1200f;
			Global.DaoShuShiJian = null;
		}
		else
		{
			returnTime = 1200f;
			startState=true;
			Global.DaoShuShiJian = "20:00";
		}
        InvokeRepeating("UpdateRequestList", 0.1f, 5f);
    }
    void UpdateTime()
    {	
		if(!String.IsNullOrEmpty(Global.CurrentRole.name) && Global.CurrentRole.power < 15)
		{
			returnTime = 1200f;
			if(!String.IsNullOrEmpty(Global.CurrentRole._id))
			{
				apc.RoleID = Global.CurrentRole._id;
				apc.PowerNum = 1;
				gm.AddPower(apc, AddPowerBack);
			}
			if(Global.CurrentRole.power >= 15)
			{
				returnTime = 1200f;
				startState = false;
				Global.DaoShuShiJian = null;
			}
			else
			{
				 startState=true;
			}
		}
		else
		{
			startState = false;
			Global.DaoShuShiJian = null;
		}
    }

    void AddPowerBack(string ap)
    {
        Global.CurrentRole.power = Convert.ToInt32(ap);
        if (Global.CurrentRole.power >= 15)
        {
            startState = false;
            Global.DaoShuShiJian = null;
        }
    }

    void UpdateRequestList()
    {
        if (!Global.canUpdateRequestList)
        {
            Global.canUpdateRequestList = true;
        }
    }
    void Update()
    {
        if (Global.CurrentRole.power >= 15 && startState)
        {
            startState = false;
            returnTime = 1200f;
            Global.DaoShuShiJian = null;
        }
        if (startState)
        {
            Global.DaoShuShiJian = ReturnTime();
        }
        else
        {
            // The countdown restarts when power falls below 15 and the role has a name. returnTime
            // continues from its last value and is not reset here.
            if (Global.CurrentRole.power < 15 && Global.CurrentRole.name != null)
            {
                startState = true;
            }
        }
    }
    string ReturnTime()
    {
        returnTime -= Time.deltaTime;
        // Convert.ToInt32 rounds to the nearest whole number. For example, 125.4 gives 125, so m =
        // 2 and s = 5, and the text is "2 : 05".
        int totalSeconds = Convert.ToInt32(returnTime);
        int m = totalSeconds / 60;
        int s = 0;
        if (m == 0)
        {
            s = totalSeconds;
        }

        else
        {
            s = totalSeconds - (m * 60);
        }
        string minutes = m.ToString("F0");
        string second = s.ToString("F0");
        if (second.Length == 1)
        {
            // Pads single-digit seconds, so 5 becomes "05". Minutes are not padded.
            second = "0" + second;
        }
        return (minutes + " : " + second);
    }

    public void SetPower()
    {
        var offlineTime = DateTime.Now.Subtract(oldDateTime);
        // Each full 10 minutes offline earns 1 power. For example, 35 minutes gives 3 power, and
        // under 10 minutes gives none.
        var timeMinutes = (int)offlineTime.TotalMinutes;
        if (timeMinutes < 10)
        {
            if (Global.CurrentRole.power >= 15)
            {
                startState = false;
                returnTime = 1200f;
                Global.DaoShuShiJian = null;
            }
        }

        else
        {
            Global.AddPower = timeMinutes / 10;
            if (!string.IsNullOrEmpty(Global.CurrentRole._id) && Global.CurrentRole != null)
            {
                if (apc == null)
                {
                    apc = new AddPowerConfig();
                }
                apc.RoleID = Global.CurrentRole._id;
                apc.PowerNum = Global.AddPower;
                if (string.IsNullOrEmpty(apc.RoleID))
                {
                    return;
                }
                if (gm == null)
                {
                    gm = GetComponent<GlobalMethod>();
                }
                gm.AddPower(apc, AddPowerBack);
                // Global.AddPower is cleared once the request has been sent, so the offline credit
                // is not requested twice.
                Global.AddPower = 0;
            }
        }
        // The timestamp moves on by the whole tens of minutes counted, so offline time is counted
        // only once and the minutes left over count on the next start.
        PlayerPrefs.SetString("LastTime", oldDateTime.AddMinutes(timeMinutes / 10 * 10).ToString());
    }
}
