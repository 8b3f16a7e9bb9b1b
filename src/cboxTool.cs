/*
 * Ties a checkbox to a buff. The parent object's name is the item id. Checking the box writes that
 * id to Global.EntityId and Global.ToolId and sets buff globals from a fixed table, while
 * unchecking zeroes the buffs that id sets. Start reads the name and subscribes to onStateChange,
 * so both paths need the parent to be named with a numeric id.
 */
using UnityEngine;

public class cboxTool : MonoBehaviour {

    private string m_name;
    private UICheckbox m_cbox;

    void Start()
    {
        // The name is read once here; Convert.ToInt32 in selectFashion throws FormatException if
        // it is not a number.
        m_name = transform.parent.name;
        m_cbox = GetComponent<UICheckbox>();
        m_cbox.onStateChange += new UICheckbox.OnStateChange(selectFashion);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Both branches store the same parsed id in both globals, so whichever box was toggled last,
    /// checked or not, owns Global.EntityId and Global.ToolId.
    /// </summary>
    void selectFashion(bool state)
    {
        if (state)
        {
            Global.EntityId = System.Convert.ToInt32(m_name);
            Global.ToolId = System.Convert.ToInt32(m_name);
            selectBuff();
        }
        else
        {
            // cancelBuff reads the ids: they name the box being unchecked.
            Global.EntityId = Global.ToolId = System.Convert.ToInt32(m_name);
            cancelBuff();
        }
    }

    /// <summary>
    /// Matches the parent name against fixed ids and writes one or two buff globals. The 101 ids
    /// set goldBuff, 102 slowBuff, 103 lifeBuff, 104 speedBuff and 105 toolBuff, and some also set
    /// a second buff. Buffs not named keep their previous values, so boxes from different families
    /// add up, while a later box in the same family overwrites the value. An unmatched name changes
    /// nothing.
    /// </summary>
    private void selectBuff()
    {
        // Gold ids 101011 to 101071 give goldBuff 1, 2, 3, 5, 5, 7, 7 in turn.
        if (m_name.Equals("101011"))
        {
            Global.goldBuff = 1;
        }
        else if (m_name.Equals("101021"))
        {
            Global.goldBuff = 2;
        }
        else if (m_name.Equals("101031"))
        {
            Global.goldBuff = 3;
        }
        else if (m_name.Equals("101041"))
        {
            Global.goldBuff = 5;
        }
        else if (m_name.Equals("101051"))
        {
            Global.goldBuff = 5;
        }
        else if (m_name.Equals("101061"))
        {
            Global.goldBuff = 7;
        }
        else if (m_name.Equals("101071"))
        {
            // 101071 is the one gold id that also sets speedBuff, so checking it leaves goldBuff 7
            // and speedBuff 1.
            Global.goldBuff = 7;
            Global.speedBuff = 1;
        }
        else if (m_name.Equals("102011"))
        {
            // Slow ids 102011 to 102071 give slowBuff 10, 15, 20, 25, 30, 30, 35 in turn.
            Global.slowBuff = 10;
        }
        else if (m_name.Equals("102021"))
        {
            Global.slowBuff = 15;
        }
        else if (m_name.Equals("102031"))
        {
            Global.slowBuff = 20;
        }
        else if (m_name.Equals("102041"))
        {
            Global.slowBuff = 25;
        }
        else if (m_name.Equals("102051"))
        {
            Global.slowBuff = 30;
        }
        else if (m_name.Equals("102061"))
        {
            Global.slowBuff = 30;
        }
        else if (m_name.Equals("102071"))
        {
            // 102071 also adds goldBuff 3 on top of its slowBuff.
            Global.slowBuff = 35;
            Global.goldBuff = 3;
        }
        else if (m_name.Equals("103011"))
        {
            // Every 103 id gives lifeBuff 1; 103061 and 103071 differ only by also setting
            // goldBuff to 2 and 5.
            Global.lifeBuff = 1;
        }
        else if (m_name.Equals("103021"))
        {
            Global.lifeBuff = 1;
        }
        else if (m_name.Equals("103031"))
        {
            Global.lifeBuff = 1;
        }
        else if (m_name.Equals("103041"))
        {
            Global.lifeBuff = 1;
        }
        else if (m_name.Equals("103051"))
        {
            Global.lifeBuff = 1;
        }
        else if (m_name.Equals("103061"))
        {
            Global.lifeBuff = 1;
            Global.goldBuff = 2;
        }
        else if (m_name.Equals("103071"))
        {
            Global.lifeBuff = 1;
            Global.goldBuff = 5;
        }
        else if (m_name.Equals("104011"))
        {
            // Speed ids give speedBuff 1, except 104041, 104051 and 104071, which give 2 and set
            // goldBuff to 1, 2 and 5; 104061 also sets slowBuff 10.
            Global.speedBuff = 1;
        }
        else if (m_name.Equals("104021"))
        {
            Global.speedBuff = 1;
        }
        else if (m_name.Equals("104031"))
        {
            Global.speedBuff = 1;
        }
        else if (m_name.Equals("104041"))
        {
            Global.speedBuff = 2;
            Global.goldBuff = 1;
        }
        else if (m_name.Equals("104051"))
        {
            Global.speedBuff = 2;
            Global.goldBuff = 2;
        }
        else if (m_name.Equals("104061"))
        {
            Global.speedBuff = 1;
            Global.slowBuff = 10;
        }
        else if (m_name.Equals("104071"))
        {
            Global.speedBuff = 2;
            Global.goldBuff = 5;
        }
        else if (m_name.Equals("105011"))
        {
            // Tool ids 105011 to 105031 set toolBuff to 1, 2 and 3.
            Global.toolBuff = 1;
        }
        else if (m_name.Equals("105021"))
        {
            Global.toolBuff = 2;
        }
        else if (m_name.Equals("105031"))
        {
            Global.toolBuff = 3;
        }
    }

    /// <summary>
    /// Resets the buffs of the box being unchecked (Global.EntityId and ToolId hold its id).
    /// </summary>
    private void cancelBuff()
    {
        // The branches mirror selectBuff's table and set each buff that id touched to 0 rather
        // than an earlier value. Unchecking 101071 therefore zeroes goldBuff and speedBuff even if
        // another checked box had set them.
        if (Global.EntityId.Equals(101011))
        {
            Global.goldBuff = 0;
        }
        else if (Global.EntityId.Equals(101021))
        {
            Global.goldBuff = 0;
        }
        else if (Global.EntityId.Equals(101031))
        {
            Global.goldBuff = 0;
        }
        else if (Global.EntityId.Equals(101041))
        {
            Global.goldBuff = 0;
        }
        else if (Global.EntityId.Equals(101051))
        {
            Global.goldBuff = 0;
        }
        else if (Global.EntityId.Equals(101061))
        {
            Global.goldBuff = 0;
        }
        else if (Global.EntityId.Equals(101071))
        {
            Global.goldBuff = 0;
            Global.speedBuff = 0;
        }
        else if (Global.EntityId.Equals(102011))
        {
            Global.slowBuff = 0;
        }
        else if (Global.EntityId.Equals(102021))
        {
            Global.slowBuff = 0;
        }
        else if (Global.EntityId.Equals(102031))
        {
            Global.slowBuff = 0;
        }
        else if (Global.EntityId.Equals(102041))
        {
            Global.slowBuff = 0;
        }
        else if (Global.EntityId.Equals(102051))
        {
            Global.slowBuff = 0;
        }
        else if (Global.EntityId.Equals(102061))
        {
            Global.slowBuff = 0;
        }
        else if (Global.EntityId.Equals(102071))
        {
            Global.slowBuff = 0;
            Global.goldBuff = 0;
        }
        else if (Global.EntityId.Equals(103011))
        {
            Global.lifeBuff = 0;
        }
        else if (Global.EntityId.Equals(103021))
        {
            Global.lifeBuff = 0;
        }
        else if (Global.EntityId.Equals(103031))
        {
            Global.lifeBuff = 0;
        }
        else if (Global.EntityId.Equals(103041))
        {
            Global.lifeBuff = 0;
        }
        else if (Global.EntityId.Equals(103051))
        {
            Global.lifeBuff = 0;
        }
        else if (Global.EntityId.Equals(103061))
        {
            Global.lifeBuff = 0;
            Global.goldBuff = 0;
        }
        else if (Global.EntityId.Equals(103071))
        {
            Global.lifeBuff = 0;
            Global.goldBuff = 0;
        }
        else if (Global.EntityId.Equals(104011))
        {
            Global.speedBuff = 0;
        }
        else if (Global.EntityId.Equals(104021))
        {
            Global.speedBuff = 0;
        }
        else if (Global.EntityId.Equals(104031))
        {
            Global.speedBuff = 0;
        }
        else if (Global.EntityId.Equals(104041))
        {
            Global.speedBuff = 0;
            Global.goldBuff = 0;
        }
        else if (Global.EntityId.Equals(104051))
        {
            Global.speedBuff = 0;
            Global.goldBuff = 0;
        }
        else if (Global.EntityId.Equals(104061))
        {
            Global.speedBuff = 0;
            Global.slowBuff = 0;
        }
        else if (Global.EntityId.Equals(104071))
        {
            Global.speedBuff = 0;
            Global.goldBuff = 0;
        }
        else if (Global.ToolId.Equals(105011))
        {
            // The tool ids are compared with ToolId instead of EntityId. Both hold the same id
            // here because selectFashion assigns them together.
            Global.toolBuff = 0;
        }
        else  if (Global.ToolId.Equals(105021))
        {
            Global.toolBuff = 0;
        }
       else if (Global.ToolId.Equals(105031))
        {
            Global.toolBuff = 0;
        }
    }
}
