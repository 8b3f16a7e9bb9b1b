/*
 * Fills a UIGrid with one prefab row per entry in Global.Achievements. Each row is named by the
 * entry's ID and given its data through AchievementManager. Rows whose name matches a key in the
 * current role's achievements then get their cap image shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class achievement : MonoBehaviour
{
    private GameObject uiGrid;

    private Transform[] itemTrans;

    public GameObject AchievementPrefab;

    public Transform MTransform;

    private UIGrid mUiGrid;


    void Awake()
    {
        mUiGrid = MTransform.GetComponent<UIGrid>();
    }

    // Use this for initialization
    void Start()
    {
        // Finds the object named "Grids" by name. itemTrans includes that object and all of its
        // descendants, taken after InitializeMethod has made the rows.
        InitializeMethod();
        uiGrid = GameObject.Find("Grids");
        itemTrans = uiGrid.GetComponentsInChildren<Transform>();
        if (Global.CurrentRole.achievements != null)
        {
            refreshAchievement();
        }
        
         
    }

    /// <summary>
    /// Nested scan comparing each achievement key with the name of every collected transform, so
    /// matches depend on InitializeMethod having named rows by ID. A matched transform needs a
    /// child named 001_image_cap, or the GetComponent call fails.
    /// </summary>
    private void refreshAchievement()
    {
        foreach (KeyValuePair<string, string> item in Global.CurrentRole.achievements)
        {
            for (int i = 0; i < itemTrans.Length; i++)
            {
                if (itemTrans[i].name.Equals(item.Key))
                {
                    itemTrans[i].FindChild("001_image_cap").GetComponent<UISprite>().enabled = true;
                }
            }
        }
    }

    private void InitializeMethod()
    {
         
        foreach (UiAchievement item in Global.Achievements.Values)
        {
            GameObject mGameObject = (GameObject)Object.Instantiate(AchievementPrefab);
            mGameObject.name = item.ID;
            // Parenting comes first so that the zero position and unit scale apply relative to the
            // grid, until repositionNow lays the rows out.
            mGameObject.transform.parent = MTransform;
            mGameObject.transform.localPosition = Vector3.zero;
            mGameObject.transform.localScale = Vector3.one;
            AchievementManager mAchievementManager = mGameObject.GetComponent<AchievementManager>();
            mAchievementManager.SetAchievement(item);

        }
        mUiGrid.repositionNow = true;
    }
}
