/*
 * Applies an outfit's bonus values while its checkbox is ticked. Start takes the outfit id from
 * the parent object's name and subscribes selectFashion to the checkbox. A tick stores the id in
 * Global.EntityId and sets the bonus fields and slot flag mapped to that id, and an untick stores
 * the id and resets those same fields to 0 and the flag to false. Ids starting 101 set isHat, 102
 * isTie, 103 isClothes and 104 isShose. The bonus fields are single shared values, so when two
 * ticked items both set goldBuff only the later value stays, and unticking either one sets it to
 * 0.
 */
using UnityEngine;

public class itemFashionCbox : MonoBehaviour {

    /// <summary>
    /// The parent object's name, used as the outfit id; selectBuff matches this string and
    /// cancelBuff matches its int form in Global.EntityId against the same ids.
    /// </summary>
    private string m_name;

    private UICheckbox m_cbox;

	// Use this for initialization
	void Start () {
        // The parent's name must be a whole number, since selectFashion passes it to
        // Convert.ToInt32, which throws FormatException on anything else.
        m_name = this.transform.parent.name;
        m_cbox = GetComponent<UICheckbox>();
        // The handler is added in Start, so a state change raised before Start runs does not reach
        // selectFashion.
        m_cbox.onStateChange += selectFashion;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void selectFashion(bool state)
    {
        if (state)
        {
            // EntityId records the latest selection.
            Global.EntityId = System.Convert.ToInt32(m_name);
            selectBuff();
        }
        else {
            // cancelBuff reads EntityId: it names the box being cleared.
            Global.EntityId = System.Convert.ToInt32(m_name);
            cancelBuff();
        }
    }

    /// <summary>
    /// Matches m_name against fixed ids and overwrites, rather than adds to, the bonus fields; a
    /// name not in the list changes nothing. Example: 101071 sets goldBuff 7 and speedBuff 1, with
    /// isHat true.
    /// </summary>
    void selectBuff()
    {
        // Hat ids: goldBuff goes 1, 2, 3, 5, 5, 7, 7 from 101011 to 101071, and only the last one
        // also sets speedBuff.
        if (m_name.Equals("101011"))
        {
            Global.goldBuff = 1;
            Global.isHat = true;
        }
        else if (m_name.Equals("101021"))
        {
            Global.goldBuff = 2;
            Global.isHat = true;
        }
        else if (m_name.Equals("101031"))
        {
            Global.goldBuff = 3;
            Global.isHat = true;
        }
        else if (m_name.Equals("101041"))
        {
            Global.goldBuff = 5;
            Global.isHat = true;
        }
        else if (m_name.Equals("101051"))
        {
            // 101041 and 101051 give the same goldBuff of 5.
            Global.goldBuff = 5;
            Global.isHat = true;
        }
        else if (m_name.Equals("101061"))
        {
            Global.goldBuff = 7;
            Global.isHat = true;
        }
        else if (m_name.Equals("101071"))
        {
            Global.goldBuff = 7;
            Global.speedBuff = 1;
            Global.isHat = true;
        }

        else if (m_name.Equals("102011"))
        {
            // Tie ids set slowBuff from 10 up to 35; 102071 also sets goldBuff 3, which replaces
            // any hat's goldBuff.
            Global.slowBuff = 10;
            Global.isTie = true;
        }
        else if (m_name.Equals("102021"))
        {
            Global.slowBuff = 15;
            Global.isTie = true;
        }
        else if (m_name.Equals("102031"))
        {
            Global.slowBuff = 20;
            Global.isTie = true;
        }
        else if (m_name.Equals("102041"))
        {
            Global.slowBuff = 25;
            Global.isTie = true;
        }
        else if (m_name.Equals("102051"))
        {
            Global.slowBuff = 30;
            Global.isTie = true;
        }
        else if (m_name.Equals("102061"))
        {
            // 102061 gives the same slowBuff of 30 as 102051.
            Global.slowBuff = 30;
            Global.isTie = true;
        }
        else if (m_name.Equals("102071"))
        {
            Global.slowBuff = 35;
            Global.goldBuff = 3;
            Global.isTie = true;
        }

        else if (m_name.Equals("103011"))
        {
            // Every clothes id sets lifeBuff 1; 103061 and 103071 also set goldBuff to 2 and 5.
            Global.lifeBuff = 1;
            Global.isClothes = true;
        }
        else if (m_name.Equals("103021"))
        {
            Global.lifeBuff = 1;
            Global.isClothes = true;
        }
        else if (m_name.Equals("103031"))
        {
            Global.lifeBuff = 1;
            Global.isClothes = true;
        }
        else if (m_name.Equals("103041"))
        {
            Global.lifeBuff = 1;
            Global.isClothes = true;
        }
        else if (m_name.Equals("103051"))
        {
            Global.lifeBuff = 1;
            Global.isClothes = true;
        }
        else if (m_name.Equals("103061"))
        {
            Global.lifeBuff = 1;
            Global.goldBuff = 2;
            Global.isClothes = true;
        }
        else if (m_name.Equals("103071"))
        {
            Global.lifeBuff = 1;
            Global.goldBuff = 5;
            Global.isClothes = true;
        }

        else if (m_name.Equals("104011"))
        {
            // Shoe ids set speedBuff 1 or 2. 104041, 104051 and 104071 also set goldBuff, and
            // 104061 sets slowBuff 10, which can replace a tie's slowBuff.
            Global.speedBuff = 1;
            Global.isShose = true;
        }
        else if (m_name.Equals("104021"))
        {
            Global.speedBuff = 1;
            Global.isShose = true;
        }
        else if (m_name.Equals("104031"))
        {
            Global.speedBuff = 1;
            Global.isShose = true;
        }
        else if (m_name.Equals("104041"))
        {
            Global.speedBuff = 2;
            Global.goldBuff = 1;
            Global.isShose = true;
        }
        else if (m_name.Equals("104051"))
        {
            Global.speedBuff = 2;
            Global.goldBuff = 2;
            Global.isShose = true;
        }
        else if (m_name.Equals("104061"))
        {
            Global.speedBuff = 1;
            Global.slowBuff = 10;
            Global.isShose = true;
        }
        else if (m_name.Equals("104071"))
        {
            Global.speedBuff = 2;
            Global.goldBuff = 5;
            Global.isShose = true;
        }
    }

    /// <summary>
    /// Resets the buffs of the outfit in Global.EntityId, the checkbox being cleared.
    /// </summary>
    void cancelBuff()
    {
        // Compares the int EntityId, not m_name, so it clears whichever id selectFashion stored
        // just before the call. Each branch zeroes exactly the fields its selectBuff branch set,
        // even if another ticked item set them since.
        if (Global.EntityId.Equals(101011))
        {
            Global.goldBuff = 0;
            Global.isHat = false;
        }
        else if (Global.EntityId.Equals(101021))
        {
            Global.goldBuff = 0;
            Global.isHat = false;
        }
        else if (Global.EntityId.Equals(101031))
        {
            Global.goldBuff = 0;
            Global.isHat = false;
        }
        else if (Global.EntityId.Equals(101041))
        {
            Global.goldBuff = 0;
            Global.isHat = false;
        }
        else if (Global.EntityId.Equals(101051))
        {
            Global.goldBuff = 0;
            Global.isHat = false;
        }
        else if (Global.EntityId.Equals(101061))
        {
            Global.goldBuff = 0;
            Global.isHat = false;
        }
        else if (Global.EntityId.Equals(101071))
        {
            // 101071 also zeroes speedBuff, which shoes may have set.
            Global.goldBuff = 0;
            Global.speedBuff = 0;
            Global.isHat = false;
        }


        else if (Global.EntityId.Equals(102011))
        {
            Global.slowBuff = 0;
            Global.isTie = false;
        }
        else if (Global.EntityId.Equals(102021))
        {
            Global.slowBuff = 0;
            Global.isTie = false;
        }
        else if (Global.EntityId.Equals(102031))
        {
            Global.slowBuff = 0;
            Global.isTie = false;
        }
        else if (Global.EntityId.Equals(102041))
        {
            Global.slowBuff = 0;
            Global.isTie = false;
        }
        else if (Global.EntityId.Equals(102051))
        {
            Global.slowBuff = 0;
            Global.isTie = false;
        }
        else if (Global.EntityId.Equals(102061))
        {
            Global.slowBuff = 0;
            Global.isTie = false;
        }
        else if (Global.EntityId.Equals(102071))
        {
            // Zeroes goldBuff too, even when a hat ticked later set it.
            Global.slowBuff = 0;
            Global.goldBuff = 0;
            Global.isTie = false;
        }

        else if (Global.EntityId.Equals(103011))
        {
            Global.lifeBuff = 0;
            Global.isClothes = false;
        }
        else if (Global.EntityId.Equals(103021))
        {
            Global.lifeBuff = 0;
            Global.isClothes = false;
        }
        else if (Global.EntityId.Equals(103031))
        {
            Global.lifeBuff = 0;
            Global.isClothes = false;
        }
        else if (Global.EntityId.Equals(103041))
        {
            Global.lifeBuff = 0;
            Global.isClothes = false;
        }
        else if (Global.EntityId.Equals(103051))
        {
            Global.lifeBuff = 0;
            Global.isClothes = false;
        }
        else if (Global.EntityId.Equals(103061))
        {
            Global.lifeBuff = 0;
            Global.goldBuff = 0;
            Global.isClothes = false;
        }
        else if (Global.EntityId.Equals(103071))
        {
            Global.lifeBuff = 0;
            Global.goldBuff = 0;
            Global.isClothes = false;
        }

        else if (Global.EntityId.Equals(104011))
        {
            Global.speedBuff = 0;
            Global.isShose = false;
        }
        else if (Global.EntityId.Equals(104021))
        {
            Global.speedBuff = 0;
            Global.isShose = false;
        }
        else if (Global.EntityId.Equals(104031))
        {
            Global.speedBuff = 0;
            Global.isShose = false;
        }
        else if (Global.EntityId.Equals(104041))
        {
            Global.speedBuff = 0;
            Global.goldBuff = 0;
            Global.isShose = false;
        }
        else if (Global.EntityId.Equals(104051))
        {
            Global.speedBuff = 0;
            Global.goldBuff = 0;
            Global.isShose = false;
        }
        else if (Global.EntityId.Equals(104061))
        {
            // 104061 also zeroes slowBuff, whichever tie set it.
            Global.speedBuff = 0;
            Global.slowBuff = 0;
            Global.isShose = false;
        }
        else if (Global.EntityId.Equals(104071))
        {
            Global.speedBuff = 0;
            Global.goldBuff = 0;
            Global.isShose = false;
        }
    }
}
