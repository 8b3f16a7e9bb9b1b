/*
 * Connects the game to native Android code for payments, installing packages and screenshot
 * sharing, and turns reported purchases into role updates saved on the server. Diamond purchases
 * run PayReturn → SaveDiamond(int,int) → SaveDiamond(int) → SaveDiamond(SaveGoldConfig) →
 * saveDiamondCallback, which replaces Global.CurrentRole and, if gold is pending, saves it through
 * saveGoldCallback before UpdateNum refreshes the UI. The saveGoldNum field carries the pending
 * gold from the request to its callback, isPayOk drives FinalSaveBuy from Update and OnGUI, and
 * sharing blocks a second share until SinaWeiboCallback resets it. Most native calls return early
 * in the Windows editor.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class gunshiTest : MonoBehaviour {
	//此文件为第三方接入脚本 
	GlobalMethod mGlobalMethod;

	//安卓的class 名字
	public static string AndroidClassName = "com.zenlerix.zhangxiaohe.CustomUnityPlayerActivity";

	//mm 信息
	public static string YDMMAPPID = "YOUR_MM_APP_ID";
	public static string YDMMAPPKEY = "YOUR_MM_APP_KEY";

	/// <summary>
	/// Only install assigns these fields; the other native calls use local handles inside using
	/// blocks, which are disposed after the call.
	/// </summary>
	AndroidJavaClass jc;
	AndroidJavaObject jo;

	/// <summary>
	/// While true, Update schedules FinalSaveBuy and OnGUI shows a manual send button; the server
	/// reply in FinalSaveBuy sets it back to false.
	/// </summary>
	bool isPayOk;

	int newCoin;
	int newDiamond;
	/// <summary>
	/// Gold amount waiting to be saved once the diamond save returns; saveDiamondCallback reads it
	/// and zeroes it.
	/// </summary>
	int saveGoldNum;
	void Awake(){
		// GlobalMethod must sit on the same GameObject; the testing save, gold save, gift purchase
		// and loading indicator all go through it.
		mGlobalMethod = GetComponent<GlobalMethod>();
	}
	void Start () {
		Init();
	}

	public void zhifu(string payCode){
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }
		

	}
	public void zhifu(int payfree){
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }
        
	}

	
	public void install(string apkname){
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }
		//安装apk
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// Gets the running activity from UnityPlayer and calls its Java install method with the
		// package name.
		jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("install",apkname);
	}

	public void FinalSaveBuy(){
		// Sends the pending Global.NewDiamond and NewGold through the diamond chain, then zeroes
		// both so a repeat call does not add them again.
		SaveDiamond(Global.NewDiamond,Global.NewGold);
		Global.NewDiamond = 0;
		Global.NewGold = 0;
		// Reads DiamondNum before the first request's callback has replaced Global.CurrentRole,
		// and sends that balance unchanged in a second request.
		int tempr = Global.CurrentRole.DiamondNum;
		SaveGoldConfig gold = new SaveGoldConfig{
			Num = tempr,
			RoleId = Global.CurrentRole._id,
            starNum = Global.CurrentRole.starNum
		};
        StartCoroutine(ConvertHelper.Send<SaveGoldConfig, Role>(ExchangeMethod.SaveDiamond, gold, (Role result) =>
        {
            Global.NewDiamond = 0;
            Global.NewGold = 0;
			isPayOk = false;
        }));
	}


	void Update(){
		if(isPayOk){
			//获得钻石
			Invoke("FinalSaveBuy",0.4f);
			isPayOk = false;
		}
	}

	private void OnGUI(){
		if(isPayOk){
			if(GUI.Button(new Rect(100,100,100,100), "Send Change")){
				FinalSaveBuy();
			}
		}
	}

	//调用统一款充值
	private void SaveDiamond(int diamondNum,int goldNum){
		// Set before the request starts so that saveDiamondCallback finds the gold amount when the
		// reply arrives.
		saveGoldNum = goldNum;
		SaveDiamond(diamondNum);
	}
	
	//调试用充值
	private void SaveDiamondForTesting(int diamondNum,int goldNum){
		saveGoldNum = goldNum;
		SaveDiamondForTesting(diamondNum);
	}
	


	private void SaveDiamond(int diamondNum){
		// The server gets a new total, not a delta: buying 45 with a balance of 100 sends Num =
		// 145.
		int tempr = diamondNum + Global.CurrentRole.DiamondNum;
		SaveGoldConfig gold = new SaveGoldConfig{
			Num = tempr,
			RoleId = Global.CurrentRole._id,
            starNum = Global.CurrentRole.starNum
		};
		SaveDiamond(gold);
	}

	//联网实现充值将充值存储到服务器
	public void SaveDiamond(SaveGoldConfig goldConfig){
		ConvertHelper mConvertHelper= new ConvertHelper();
		// Uses SendAlone on a new ConvertHelper instance, while FinalSaveBuy uses the static Send;
		// both end in saveDiamondCallback here.
		StartCoroutine(mConvertHelper.SendAlone<SaveGoldConfig,Role>(ExchangeMethod.SaveDiamond, goldConfig, (Role result) =>
		{
            saveDiamondCallback(result);
		}));   
		
	}

	//调试中进行本地存储
	private void SaveDiamondForTesting(int diamondNum){
		int tempr = diamondNum + Global.CurrentRole.DiamondNum;
		SaveGoldConfig gold = new SaveGoldConfig{
			Num = tempr,
			RoleId = Global.CurrentRole._id,
            starNum = Global.CurrentRole.starNum
		};
		// Saves locally through GlobalMethod but reuses saveDiamondCallback, so the gold follow-up
		// and UI refresh run the same way as the server path.
		mGlobalMethod.SaveDiamondForTesting(gold,saveDiamondCallback);
	}

	//处理存储到服务器后返回信息
	private void saveDiamondCallback(Role mRole){
		// On a null reply saveGoldNum keeps its value, and no UI refresh happens.
		if(mRole == null){
			Debug.LogWarning("mRole is null");
			return;
		}
		
		// The reply is applied only when its owner matches the current role's owner; otherwise the
		// role, gold and UI stay as they were.
		if(mRole.owner.Equals(Global.CurrentRole.owner)){
			Global.CurrentRole = mRole;
			if(saveGoldNum!=0){
				// Gold is also sent as a total: money 2000 plus a pending 5000 gives Num = 7000.
				SaveGoldConfig gold = new SaveGoldConfig{
					Num = Global.CurrentRole.money+saveGoldNum,
					RoleId = Global.CurrentRole._id
				};
				gold.starNum = Global.CurrentRole.starNum;
				// Cleared before the gold request so a later diamond save cannot add the same gold
				// again.
				saveGoldNum = 0;
				mGlobalMethod.SaveGold(gold,saveGoldCallback);
			}else{
				UpdateNum();
			}
		}
	}

	private void saveGoldCallback(Role mRole){
		if(mRole.owner.Equals(Global.CurrentRole.owner)){
			Global.CurrentRole = mRole;
			UpdateNum();
		}
	}
	//调用游戏内钻石更新
	public void UpdateNum(){		
		// Shows the same money value in two places: the main view label when it exists, and the
		// number image on Ui_Manager when that object also has a BuyAction component.
		if(mainviewUI.Init != null){
			mainviewUI.Init.SetGoldNum(Global.CurrentRole.money.ToString());
		}
		if(GameObject.Find("Ui_Manager") != null){							
			if(GameObject.Find("Ui_Manager").GetComponent<BuyAction>() != null)
			{
				GameObject.Find("Ui_Manager").GetComponent<StringToNumimage>().SetNumToImage(Global.CurrentRole.money.ToString());
			}
		}

	}
	bool sharing = false;
	Transform mTransform;
	/// <summary>
	/// Coroutine that shares a screenshot; the sharing flag stays true until SinaWeiboCallback
	/// runs, so repeated taps in the meantime do nothing.
	/// </summary>
	public IEnumerator ShareSina(){
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            yield break;
        }
		if(sharing){
			yield break;
		}
		sharing = true;

		AndroidJavaClass cls = new AndroidJavaClass("net.sourceforge.simcpux.GameSdk");
		// Application.CaptureScreenshot writes a relative name under the persistent data path on a
		// device, so this is the path handed to the native share call.
		string screenShot = Application.persistentDataPath + "/share.png";
		Application.CaptureScreenshot("share.png");
		//截图需要一点时间
		yield return new WaitForSeconds(0.5f);
		cls.CallStatic("sinaweiboShare",screenShot);

		// Caches the scoring window's transform on first use and puts the loading indicator under
		// it; SinaWeiboCallback removes the indicator only when this transform was found.
		if(mTransform == null){
			GameObject scoring = GameObject.Find("gameStart_001_Win_Scoring(Clone)");
			if(scoring != null){
				mTransform = scoring.transform;
			}
		}
		if(mTransform != null){
			mGlobalMethod.CreateLoading(mTransform);
		}
          yield return null;

	}

	private IEnumerator cap(){
		CaptureScreenshot();
        yield return null;
	}
	
	// Return the screenshot name on the device (this method is useful for manual screenshot sharing)
	private string CaptureScreenshot()
	{
		// Only Android gets a file path; on other platforms this returns null without capturing
		// anything.
		string filename = string.Empty;
		
		if (Application.platform == RuntimePlatform.Android)
		{
			filename = "/mnt/sdcard/Assetbundles/share.png";
		}
		
		
		if (string.IsNullOrEmpty(filename))
		{
			return null;
		}

		// Reads the whole screen into an RGB24 texture, encodes it as PNG and destroys the texture
		// before writing the bytes to the file.
		Texture2D texture = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);
		texture.ReadPixels (new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		texture.Apply ();
		byte[] bytes = texture.EncodeToPNG ();
		UnityEngine.Object.Destroy (texture);
		
		
		System.IO.FileStream fileCurrent = new System.IO.FileStream (filename, System.IO.FileMode.Create);
		fileCurrent.Write (bytes, 0, bytes.Length);
		fileCurrent.Close ();

		return filename;
	}

	/// <summary>
	/// 初始化支付应用
	/// </summary>
	/// <param name="appid">应用id</param>
	/// <param name="appkey">应用专属key值</param>
	public void YDMMInit(string appid, string appkey){
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }
		using (AndroidJavaClass jc = new AndroidJavaClass(AndroidClassName))
		{
			// Initialises the static payWrapperMM object, not payWrapper, through its Unity_Init
			// method.
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("payWrapperMM"))
			{
				jo.Call("Unity_Init");
			}
		}
	}


	

	/// <summary>
	/// 根据计费点发起支付
	/// </summary>
	/// <param name="produceId">计费代码</param>
	public void YDMMBuy(string produceId,int num){
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }
		// An empty or null code returns before any native call; otherwise the code is sent to the
		// static pay method with a count of 1.
		if (string.IsNullOrEmpty(produceId))
		{
			return;
		}
		
		using (AndroidJavaClass jc = new AndroidJavaClass("com.Company.sdkdemo.GameSdk"))
		{
			
			jc.CallStatic("pay", produceId, 1);
		}

	}


	/// <summary>
	/// 支付返回
	/// </summary>
	/// <param name="val">成功时为计费代码，-1：支付失败</param>

	void PayReturn(string val)
	{
        // A result of "-1" means the payment failed; pending gift fashion ids are cleared and
        // nothing is granted.
        if (val == "-1"){
            Global.GiftFashionId.Clear();
            return;
        }

        bool isNew = false;
        // When the first-purchase panel is open it is hidden and isNew is set, which in the first
        // gift case reloads the main view after the purchase.
        GameObject obj = GameObject.Find("mainView_013_shouchong");
        if (obj != null)
        {
            NGUITools.SetActive(obj, false);
            isNew = true;
        }

        int diamondNum = 0;
        int gold = 0;

		// For the three gift codes the list's first entry is "roleId|diamonds|gold", such as
		// "id|60|5000", followed by each pending gift fashion id.
		List<string> productList = new List<string>();

		switch (val){
            case "30000824934006":
                diamondNum = 60;
                gold = 5000;
				
				string productInfoString0 = Global.CurrentRole._id + "|" + diamondNum + "|" + gold;
				productList.Add(productInfoString0);
				
				foreach(int giftId in Global.GiftFashionId){
					string temp = giftId.ToString();
					productList.Add(temp);
				}
				
				mGlobalMethod.CostGift (productList, (Role role) => {
					// After the purchase the code is added to the PlayerPrefs key "Gift" with "-"
					// between codes, for example "A" then "A-B".
					if(UnityEngine.PlayerPrefs.HasKey ("Gift")) {
							string gift = UnityEngine.PlayerPrefs.GetString("Gift");
							gift += "-30000824934006";
							UnityEngine.PlayerPrefs.SetString ("Gift", gift);
					}
					else {
						UnityEngine.PlayerPrefs.SetString ("Gift", "30000824934006");
					}
					Global.CurrentRole = role;
					UpdateNum ();
					if (isNew) {
						Application.LoadLevel("03mainView");
					}
				});
				// The gift cases return here, before the Clear below, so Global.GiftFashionId
				// keeps its entries on these paths.
				return;
            case "30000824934014":
                diamondNum = 10;
                gold = 5000;
				
				string productInfoString1 = Global.CurrentRole._id + "|" + diamondNum + "|" + gold;
				productList.Add(productInfoString1);
				
				foreach(int giftId in Global.GiftFashionId){
					string temp = giftId.ToString();
					productList.Add(temp);
				}
				
				mGlobalMethod.CostGift (productList, (Role role) => {
					if(UnityEngine.PlayerPrefs.HasKey ("Gift")) {
							string gift = UnityEngine.PlayerPrefs.GetString("Gift");
							gift += "-30000824934014";
							UnityEngine.PlayerPrefs.SetString ("Gift", gift);
					}
					else {
						UnityEngine.PlayerPrefs.SetString ("Gift", "30000824934014");
					}
					Global.CurrentRole = role;
					UpdateNum ();
				});
				return;
            case "30000824934015":
                diamondNum = 80;
                gold = 60000;

				string productInfoString2 = Global.CurrentRole._id + "|" + diamondNum + "|" + gold;
				productList.Add(productInfoString2);
				
				foreach(int giftId in Global.GiftFashionId){
					string temp = giftId.ToString();
					productList.Add(temp);
				}
				
				mGlobalMethod.CostGift (productList, (Role role) => {
					if(UnityEngine.PlayerPrefs.HasKey ("Gift")) {
							string gift = UnityEngine.PlayerPrefs.GetString("Gift");
							gift += "-30000824934015";
							UnityEngine.PlayerPrefs.SetString ("Gift", gift);
					}
					else {
						UnityEngine.PlayerPrefs.SetString ("Gift", "30000824934015");
					}
					Global.CurrentRole = role;
					UpdateNum ();
				});
				return;

			// These codes only set diamonds; gold stays 0, and the amount reaches SaveDiamond at
			// the end of the method.
			case "30000824934007":    //添加广告钻石 20
				diamondNum = 20;
				break;
			case "30000824934008":   //45 
				diamondNum = 45;
				break;
			case "30000824934009":   // 110
				diamondNum = 110;
				break;
			case "30000824934010":   //190
				diamondNum = 190;
				break;
			case "30000824934011":   //280
				diamondNum = 280;
				break;
			case "30000824934012":  //420
				diamondNum = 420;
				break;
			case "30000824934013":
				// If the revive window's component is found, the player is revived; otherwise the
				// current diamond balance is saved again unchanged.
				gameStart_002_Win_Resurgence temppay = GameObject.Find("gameStart_002_Win_Resurgence(Clone)").GetComponent<gameStart_002_Win_Resurgence>();
				if(temppay!=null){
					temppay.SetResurgence();
				}
				else{
					SaveGoldConfig gold2 = new SaveGoldConfig{
						Num = Global.CurrentRole.DiamondNum,
						RoleId = Global.CurrentRole._id
					};
					gold2.starNum = Global.CurrentRole.starNum;
					mGlobalMethod.SaveDiamond(gold2,(Role role)=>{
						Global.CurrentRole = role;
        			});
				}
				break;
				
			default:
				diamondNum = 0;
                gold = 0;
				break;
			
		}
        // diamondNum is still 0 for the revive code and for unknown codes, so those return here
        // without saving.
        Global.GiftFashionId.Clear();
		if(diamondNum == 0)
			return;

		SaveDiamond(diamondNum,gold);
	}
	
	//分享微博返回，用以初始化界面以及关闭loading
	void SinaWeiboCallback(string data){
		// A result of "1" hides the share button; any result ends the share and removes the
		// loading indicator if one was shown.
		if(data == "1")
		{
			GameObject obj = GameObject.Find("007_Btn_Share");
			if(obj != null){
				NGUITools.SetActive(obj,false);

			}
		}
		sharing = false;
		if(mTransform!=null)
		{
			mGlobalMethod.DeleteLoading();
		}
	}

	
	/// <summary>
	/// 链接android端方法
	/// </summary>
	public	void Init()
    {
        // Each wrapper method looks up the static payWrapper object again and disposes both
        // handles after the single call.
        using (AndroidJavaClass jc = new AndroidJavaClass(AndroidClassName))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("payWrapper"))
            {
                jo.Call("Unity_Init");
            }
        }
    }
	/// <summary>
	/// 付费方法
	/// </summary>
	/// <param name="id">付费编号</param>
	public	void Order(string id)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(AndroidClassName))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("payWrapper"))
            {
                jo.Call("Unity_Order", id);
            }
        }
    }
	/// <summary>
	/// 暂停方法
	/// </summary>
	public	void Pause()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(AndroidClassName))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("payWrapper"))
            {
                jo.Call("Unity_Pause");
            }
        }
    }
	/// <summary>
	/// 退出方法
	/// </summary>
	public	void Exit()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(AndroidClassName))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("payWrapper"))
            {
                jo.Call("Unity_Exit");
            }
        }
    }
	/// <summary>
	/// android端调用此方法完成支付成功操作
	/// </summary>
	/// <param name="info">成功付费返回的信息</param>
	public void PaySucceedCallBack(string info)
    {
		// Any successful payment clears first-pay status: the button state goes back to Start and
		// is saved under "State", and "FristPay" is set to 0.
		if(PowerUI.IsFirstPay == true){
			PowerUI.BtnState = PowerUI.State.Start;
			PlayerPrefs.SetInt("State",(int)PowerUI.State.Start);
		}
		PowerUI.IsFirstPay = false;
		PlayerPrefs.SetInt("FristPay", 0);
		switch (info) {
		case "10107":
			// For fashion items, the Recommend screen handles the purchase when present; otherwise
			// the GameObject named after the code does.
			if (GameObject.Find ("Recommend") != null) {
				GameObject.Find ("Recommend").GetComponent<Recommend> ().BuyAndEquipSucceed ();
			} else {
				GameObject.Find ("10107").GetComponent<FashionManager> ().BuyFashionSuccess ();
			}
			break;
		case "10207":
			if (GameObject.Find ("Recommend") != null) {
				GameObject.Find ("Recommend").GetComponent<Recommend> ().BuyAndEquipSucceed ();
			} else {
				GameObject.Find ("10207").GetComponent<FashionManager> ().BuyFashionSuccess ();
			}
			
			break;
		case "10307":
			if (GameObject.Find ("Recommend") != null) {
				GameObject.Find ("Recommend").GetComponent<Recommend> ().BuyAndEquipSucceed ();
			} else {
				GameObject.Find ("10307").GetComponent<FashionManager> ().BuyFashionSuccess ();
			}
			break;
		case "10407":
			
			if (GameObject.Find ("Recommend") != null) {
				GameObject.Find ("Recommend").GetComponent<Recommend> ().BuyAndEquipSucceed ();
			} else {
				GameObject.Find ("10407").GetComponent<FashionManager> ().BuyFashionSuccess ();
			}
			break;
		case "10507":
			if (GameObject.Find ("Recommend") != null) {
				GameObject.Find ("Recommend").GetComponent<Recommend> ().BuyAndEquipSucceed ();
			} else {
				GameObject.Find ("10507").GetComponent<FashionManager> ().BuyFashionSuccess ();
			}
			break;

		case "10":
			// The codes "10", "3" and "6" pass that same number to BuyPowerSucceed.
			GameObject.Find ("mainView_008_panel_gold(Clone)").GetComponent<mainView_008_panel_tool> ().BuyPowerSucceed (10);
			break;
		case "3":
			GameObject.Find ("mainView_008_panel_gold(Clone)").GetComponent<mainView_008_panel_tool> ().BuyPowerSucceed (3);
			break;
		case "6":
			GameObject.Find ("mainView_008_panel_gold(Clone)").GetComponent<mainView_008_panel_tool> ().BuyPowerSucceed (6);
			break;
			
		case "Resurgence":
			GameObject.Find ("gameStart_002_Win_Resurgence(Clone)").GetComponent<gameStart_002_Win_Resurgence> ().SetResurgence ();
			break;
			
		case "30000824934006":
			GameObject.Find ("30000824934006").GetComponent<GiftManager> ().BuyGiftSucceed ();
			UpdateNum ();
			break;

		case "30000824934014":
			if (GameObject.Find ("30000824934014") != null) {
				GameObject.Find ("30000824934014").GetComponent<GiftManager> ().BuyGiftSucceed ();
			} else {
				// When the gift object is missing, 350000 money is added locally and saved through
				// DataSave instead of the gift manager.
				Global.NewDiamond = 0;
				Global.CurrentRole.money += 350000;
				DataSave.Instance.SaveRole (Global.CurrentRole);
			}
			UpdateNum ();
			break;

		case "30000824934015":
			if (GameObject.Find ("mainView_013_shouchong") != null) {
				GameObject.Find ("mainView_013_shouchong").GetComponent<mainView_013_shouchong> ().BuyGiftSucceed ();
				UpdateNum ();
			}else{
				GameObject.Find ("30000824934015").GetComponent<GiftManager> ().BuyGiftSucceed ();
			}
			break;
		case "BuyGold":
			// Grants 150000 gold through the main view, then refreshes the displayed amount.
			mainviewUI.Init.BuyGoldSucceed(150000);
			UpdateNum();
			break;
		case "30000824934016":
			GameObject.Find ("30000824934016").GetComponent<GiftManager> ().BuyGiftSucceed ();
			break;

		default:
			break;
		}
	}
	/// <summary>
	/// 付费取消操作
	/// </summary>
	/// <param name="id">id为Resurgence时，复活支付取消</param>
	public void PayCancelOrFailedCallBack(string id)
    {
		// Only a cancelled or failed revive payment is handled; other ids are ignored.
		if (id == "Resurgence") {
			GameObject.Find ("gameStart_002_Win_Resurgence(Clone)").GetComponent<gameStart_002_Win_Resurgence> ().SetResurgenceFailed ();
		}
	}
}
