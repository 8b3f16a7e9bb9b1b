using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Main menu: shows the role's gold and routes the buttons to their scenes and popups.
/// </summary>
public class mainInterfaceUI : MonoBehaviour
{
	public GameObject QuitBtn;
	public GameObject QuitWinYesBtn;
	public GameObject QuitWinNoBtn;
	public GameObject StartBtn;
	public GameObject ShopBtn;
	public GameObject ChallengeBtn;
	public GameObject SystemBtn;
	public GameObject ChallengeWin;        
	public GameObject ChallengeYesBtn;
	public GameObject ChallengeNoBtn;
	public GameObject QuitWin;
	public GameObject backGround;
	public GameObject NameInput;
    public UILabel    GoldNum;

    public GlobalMethod MyGlobalMethod;
    
    private string    strGold;
	// Use this for initialization
	void Start()
    {
        // With no role the label keeps its text; the challenge button then opens the role popup.
        if (Global.CurrentRole != null)
        {
            GoldNum.text = Convert.ToString(Global.CurrentRole.money);
        }
		InitializeBtnEventListener();
        MyGlobalMethod = GameObject.Find("UI_Script_Control").GetComponent<GlobalMethod>();
	}
	
	// Update is called once per frame
	void Update()
    {
	   
	}

    private void loadRoleTryCallback(Role mRole)
    {
        Global.CurrentRole = mRole;
        GoldNum.text = Convert.ToString(Global.CurrentRole.money);
    }

    private void createRoleCallback(Role mRole)
    {
        Global.RoleList.Add(mRole);
        Global.CurrentRole = mRole;
        NGUITools.SetActive(backGround, false);
        NGUITools.SetActive(ChallengeWin, false);
        StartCoroutine(LoadChallengeInterface());
    }

    private void refreshShopCallback(List<Entitys> mList)
    {

    }
    
	private void InitializeBtnEventListener()
    {
		UIEventListener.Get(QuitBtn).onClick        = BtnQuit;
		UIEventListener.Get(QuitWinYesBtn).onClick  = YesQuitWinBtn;
		UIEventListener.Get(QuitWinNoBtn).onClick   = NoQuitWinBtn;
		UIEventListener.Get(StartBtn).onClick       = StartViewBtn;
		UIEventListener.Get(ShopBtn).onClick        = ShopViewBtn;
		UIEventListener.Get(ChallengeBtn).onClick   = ChallengeViewBtn;
		UIEventListener.Get(SystemBtn).onClick      = SystemViewBtn;
		UIEventListener.Get(ChallengeYesBtn).onClick= YesChallengeBtn;
		UIEventListener.Get(ChallengeNoBtn).onClick = NoChallengeBtn;
	}

	/// <summary>
    /// Opens the quit window.
	/// </summary>
	/// <param name="quitBtn">Quit button.</param>
	private void BtnQuit(GameObject quitBtn)
    {
		NGUITools.SetActive(QuitWin, true);
		NGUITools.SetActive(backGround, true);
	}

	/// <summary>
    /// Yess the quit window button.
	/// </summary>
	/// <param name="QuitWinYesBtn">Quit window yes button.</param>
	private void YesQuitWinBtn(GameObject QuitWinYesBtn)
	{
		
	}

	/// <summary>
    /// Nos the quit window button.
	/// </summary>
	/// <param name="QuitWinNoBtn">Quit window no button.</param>
	private void NoQuitWinBtn(GameObject QuitWinNoBtn)
    {
		NGUITools.SetActive(QuitWin, false);
		NGUITools.SetActive(backGround, false);
	}

	/// <summary>
    /// Starts the view button.
	/// </summary>
	/// <param name="StartBtn">Start button.</param>
    private void StartViewBtn(GameObject StartBtn)
    {
        Application.LoadLevel("011startGameInterface");
	}

	/// <summary>
    /// Shops the view button.
	/// </summary>
	/// <param name="ShopBtn">Shop button.</param>
	private void ShopViewBtn(GameObject ShopBtn)
	{
	    Application.LoadLevel("006shopInterface");
    }

    /// <summary>
    /// Challenges the view button.
    /// </summary>
    /// <param name="ChallengeBtn">Challenge button.</param>
    private void ChallengeViewBtn(GameObject ChallengeBtn)
    {
		// With no role, the challenge popup opens instead of the challenge scene.
		if (Global.CurrentRole == null)
		{
			NGUITools.SetActive(ChallengeWin, true);
			NGUITools.SetActive(backGround, true);

		} else
		{
			StartCoroutine (LoadChallengeInterface ());
		}
	}

	/// <summary>
    /// Yess the challenge button.
	/// </summary>
	/// <param name="ChallengeYesBtn">Challenge yes button.</param>
	private void YesChallengeBtn(GameObject ChallengeYesBtn)
	{
		if (Global.CurrentRole == null)
		{
			// The fallback name built here is never used; with no role, nothing else happens.
			string tempRoleName = NameInput.GetComponent<UIInput>().label.text;

			if (string.IsNullOrEmpty(tempRoleName))
			{
				tempRoleName = "角色名:" + string.Format("{0}", SystemInfo.graphicsDeviceID);
			}

		} else
		{
            StartCoroutine(LoadChallengeInterface());
		}
    }

    private IEnumerator LoadChallengeInterface()
	{
        AsyncOperation async = Application.LoadLevelAsync("004challengeInterface");
        
        yield return async;
	}

	/// <summary>
    /// Nos the challenge button.
	/// </summary>
	/// <param name="ChallengeNoBtn">Challenge no button.</param>
	private void NoChallengeBtn(GameObject ChallengeNoBtn)
	{
		NGUITools.SetActive(backGround, false);
		NGUITools.SetActive(ChallengeWin, false);
	}

	/// <summary>
    /// Systems the view button.
	/// </summary>
	/// <param name="SystemBtn">System button.</param>
	private void SystemViewBtn(GameObject SystemBtn)
	{
        Application.LoadLevel("015systemInterface");
	}
}
