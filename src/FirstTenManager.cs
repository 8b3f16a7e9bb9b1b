/*
 * Fills one row of a top-ten list from its GameObject name, read as parts split by '_': the second
 * part is the zero-based rank and the third is the role id. Ranks 0, 1 and 2 show crown sprites;
 * other ranks hide the crown and show the rank plus one as text. The role comes from
 * Global.TenRoles and fills the name and score labels.
 */
using UnityEngine;

public class FirstTenManager : MonoBehaviour {
    public UISprite MUiSprite;
    public UILabel[] MUiLabels;

	public GameObject Huangguan;
	
    string id;
    Role mRole;
    SkeletonAnimation mSkeletonAnimation;

    private void Awake()
    {
        mSkeletonAnimation = Huangguan.GetComponent<SkeletonAnimation>();
    }

    // Use this for initialization
    void Start () {
        Initialization();
	}
    
    void Initialization()
    {
        InitializeSprite();
        InitializeRole();
        InitializeLabels();
    }

    void InitializeSprite()
    {
		// Each row's crown animation gets its own random speed between 0.5 and 1.
		float randomValue = Random.Range(0.5f, 1f);
		mSkeletonAnimation.timeScale = randomValue;
		
        // A name such as "row_4_x9" gives index "4" and id "x9"; there must be at least three
        // parts.
        string[] temps = name.Split('_');
        string index = temps[1];
        id = temps[2];
        NGUITools.SetActive(MUiLabels[2].gameObject, false);

        if (index.Equals("0"))
        {
            MUiSprite.spriteName = "golden-crown";
        }
        else if (index.Equals("1"))
        {
            MUiSprite.spriteName = "silver-crown";
        }
        else if (index.Equals("2"))
        {
            MUiSprite.spriteName = "bronze-crown";
        }
        else
        {
            // Ranks from 3 upward show as one-based numbers, so index "4" shows "5".
            MUiLabels[2].text = (System.Convert.ToInt32(index) + 1).ToString();
            NGUITools.SetActive(MUiSprite.gameObject, false);
			NGUITools.SetActive(Huangguan, false);
            NGUITools.SetActive(MUiLabels[2].gameObject, true);
        }
    }

    void InitializeRole()
    {
        // The id from the name selects the role; InitializeLabels skips a null entry.
        mRole = Global.TenRoles[id];
    }

    void InitializeLabels()
    {
        if (mRole == null)
            return;

        MUiLabels[0].text = mRole.name;
        MUiLabels[1].text = mRole.Score.ToString();
    }
}
