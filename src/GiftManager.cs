/*
 * Drives one gift tile in the gold shop. Start finds the UiGift in Global.Gifts by the
 * GameObject's name, renames the object to the gift Id, fills the labels and gold amount, and
 * disables the buy button if the Id is already in the "Gift" PlayerPrefs string. Clicking sends
 * the order to gunshiTest. BuyGiftSucceed credits the gold, reports it through GlobalMethod, saves
 * the role and records the Id. SetOwnState and Equip wear an outfit in its Type slot in the same
 * way the fashion tiles do, loading the bundle with a coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GiftManager : MonoBehaviour
{
    gunshiTest mGunshiTest;
    GlobalMethod mGlobalMethod;
    public UiGift MUiGift;

	public StringToNumimage[] StringToNumimages;
    public GameObject BuyBtn;
    public UILabel[] Labels;

    private string id;

    private int RmbNum;

    public UISprite equitGo;
    public UIGrid EquitGrid;

    UiFashion MUiFashion;

    public GiftManager(string ID)
    {
        MUiGift.Id = ID;
    }

    void Awake()
    {
		// Both objects must exist under these exact names when the tile wakes.
		mGunshiTest = GameObject.Find("Main Camera2").GetComponent<gunshiTest>();
		mGlobalMethod = GameObject.Find("mainView_008_panel_gold(Clone)").GetComponent<GlobalMethod>();
    }

    // Use this for initialization
	void Start () {
        id = name;

		MUiGift = Global.Gifts[id];

		// Runs while name still holds the lookup key; the button check itself only uses
		// MUiGift.Id.
		ChangeBtnState();

		// From here on, the object is named after the gift Id rather than its lookup key.
		name = MUiGift.Id;

		UIEventListener.Get(BuyBtn).onClick = OnClick;

		Labels[0].text = MUiGift.Name;
		Labels[1].text = MUiGift.Price.ToString();
		NGUITools.SetActive(Labels[2].gameObject, true);
		Labels[2].text = MUiGift.Detials;

		// A gift with gold shows only the gold number image; both images are still filled.
		if (MUiGift.Gold != 0)
		{
			StringToNumimages[0].SetNumToImage(MUiGift.Diamond.ToString());
			StringToNumimages[1].SetNumToImage(MUiGift.Gold.ToString());
			
			NGUITools.SetActive(StringToNumimages[0].gameObject, false);
			NGUITools.SetActive(StringToNumimages[1].gameObject, true);
		}
		else
		{
			// With no gold, the gold icon child and both number images are hidden; the child must
			// exist under that name.
			NGUITools.SetActive(transform.FindChild("Sprite (gold)").gameObject,false);
			NGUITools.SetActive(StringToNumimages[0].gameObject, false);
			NGUITools.SetActive(StringToNumimages[1].gameObject, false);
		}
		
		// The gift is shared by every tile made of it, so its outfits are added only once.
		if (MUiGift.Id == "30000824934016" && MUiGift.Equips.Count == 0)
		{
			MUiGift.Equips.Add(10107);
			MUiGift.Equips.Add(10207);
			MUiGift.Equips.Add(10307);
			MUiGift.Equips.Add(10407);
			MUiGift.Equips.Add(10507);
		}
			// Lays out the outfit grid again after any entries were added.
			EquitGrid.repositionNow = true;
    }

    void OnClick(GameObject go)
    {
        mGunshiTest.Order(MUiGift.Id);
    }
    
    public void BuyGiftSucceed()
    {
		Global.NewDiamond = 0;
		Global.NewGold = MUiGift.Gold;
		// The server total is the money before the local credit below, plus the gift. For example,
		// money 100 and gift 500 send 600, then local money becomes 600.
		DemondToGoldConfig tempDemondToGoldConfig = new DemondToGoldConfig()
		{
			DemondNum = 0,
			GoldNum = Global.CurrentRole.money + MUiGift.Gold,
			RoleId = Global.CurrentRole._id
		};
		mGlobalMethod.DemondToGold(tempDemondToGoldConfig, BuyGoldCallback);
		
        Global.CurrentRole.money += MUiGift.Gold;
		
		DataSave.Instance.SaveRole(Global.CurrentRole);
		// Every other gift Id is appended to "Gift" with no separator, which later disables its
		// button.
		if ( MUiGift.Id != "30000824934014")
			PlayerPrefs.SetString("Gift", PlayerPrefs.GetString("Gift") + MUiGift.Id);
        ChangeBtnState();
    }
    
    void BuyGoldCallback(Role mRole)
    {
       mGlobalMethod.DeleteLoading();
    }
	
	public void SetGoldNum(string money)
	{
	}
	
	void CostGiftCallback(Role mRole)
	{
		// A null role or a role with an empty name means the charge failed, and nothing else runs.
		if (mRole == null || string.IsNullOrEmpty(mRole.name))
		{
			return;
		}

		// Marks the outfit owned and wears it before the achievement is saved.
		SetOwnState();

		AudioController.Play("24002");
		
		// 成就
		AchievementConfig tempAchievementConfig = new AchievementConfig()
		{
			_id = MUiFashion.ID + "1",
			AchievementId = MUiFashion.ID,
			Number = 1,
			RoleId = Global.CurrentRole._id
		};
		
		mGlobalMethod.saveAchievement(tempAchievementConfig, saveAchievementCallback);
		
		mGlobalMethod.DeleteLoading();
	}
	
	void saveAchievementCallback(string achievementId)
    {
        if (!Global.CurrentRole.achievements.ContainsKey(achievementId))
		{
			Global.CurrentRole.achievements.Add(achievementId, achievementId);
		}
    }

	public void SetOwnState()
	{
		// An outfit that is already owned is not worn again.
		if(MUiFashion.Own)
		{
			return;
		}
		Debug.Log (MUiFashion.ID );
		MUiFashion.Own = true;
		Equip ();
	}

    private void DownLoadAnimationPrefab(string assetbundlename, string path)
    {
        // LoadSceneAction runs once the "clothes/" bundle has loaded.
        DownloadUpdatePanelScript.Init.LoadScene(assetbundlename, path, LoadSceneAction);
    }

    void LoadSceneAction()
    {
        // A slot that already has an animation object keeps it.
        if (!Global.AnimationPrefabsInScene.ContainsKey(MUiFashion.Type))
        {
            AddFashionGO(MUiFashion.AssetBundleName);
        }
    }

    public void AddFashionGO(string FileName)
    {
        StartCoroutine(openLevel(FileName));
    }

    IEnumerator openLevel(string FileName)
    {
        string filePath = FileLocalPath() + FileName;
        WWW www = new WWW(filePath);
        // Waits for the download; a missing bundle ends the coroutine with nothing stored.
        yield return www;
        if (www.assetBundle == null)
        {
            www.Dispose();
            yield break;
        }
        if (www.assetBundle.mainAsset == null)
        {
            Debug.LogError(" main asset is null");
        }

        GameObject go = www.assetBundle.mainAsset as GameObject;
        if (go == null)
        {
            Debug.LogError("is null");
        }
        else
        {
            // Add throws if the Type is present; LoadSceneAction checks for that before starting.
            Global.AnimationPrefabsInScene.Add(MUiFashion.Type, go);
        }
        www.assetBundle.Unload(false);
        www.Dispose();
    }

    string FileLocalPath()
    {
        // Desktop reads from the working directory, Android from a fixed sdcard folder, and iOS
        // from persistentDataPath.
        string filePath = "file://" + System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "Assetbundles" + System.IO.Path.DirectorySeparatorChar + "clothes" + System.IO.Path.DirectorySeparatorChar;
        if (Application.platform == RuntimePlatform.Android)
        {
            filePath = "file:///mnt/sdcard/Assetbundles/clothes/";
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            filePath = "file://" + Application.persistentDataPath + "/Assetbundles/clothes/";
        }
        return filePath;
    }

	void Equip ()
	{
		MUiFashion.Dress = true;
		
		// The worn outfit replaces whatever ID the slot held, keeping one per Type.
		bool slotTaken = Global.CurrentRole.HoldEntitys.ContainsKey(MUiFashion.Type);
		if (!slotTaken)
		{
			Global.CurrentRole.HoldEntitys.Add(MUiFashion.Type, MUiFashion.ID);
		}
		else
		{
			Global.CurrentRole.HoldEntitys[MUiFashion.Type] = MUiFashion.ID;
		}
		SaveEntityConfig();

		DownLoadAnimationPrefab(MUiFashion.AssetBundleName, "clothes/");
	}
	
	/// <summary>
	/// HaveFashions keeps one UiFashion per Type, overwriting the slot's entry.
	/// </summary>
	void SaveEntityConfig()
    {
		if (Global.HaveFashions.ContainsKey(MUiFashion.Type))
			{
				Global.HaveFashions[MUiFashion.Type] = MUiFashion;
			}
		else
			{
				Global.HaveFashions.Add(MUiFashion.Type, MUiFashion);
			}
    }
	
	private void ChangeBtnState()
    {
        if (PlayerPrefs.HasKey("Gift"))
        {
            string temp = PlayerPrefs.GetString("Gift");
            // Contains matches any substring of the concatenated Ids, so the button is disabled as
            // soon as this Id appears anywhere in the string.
            if (temp.Contains(MUiGift.Id))
            {
                UIImageButton tempBtn = BuyBtn.GetComponent<UIImageButton>();
                // isEnabled shows the disabled look, and turning off the component stops it from
                // reacting.
                tempBtn.isEnabled = false;
                tempBtn.enabled = false;
            }
        }
    }
}
