using UnityEngine;
using System.Collections;

/// <summary>
/// Result screen for a challenge run. It shows the distance and the coins, and the coins are not
/// halved here.
/// </summary>
public class gameStart_004_Win_challenge : MonoBehaviour
{
    //返回按钮
    public GameObject backBtnGameObject;
    public GameObject btnLottery;

    //理论里程数
    public UILabel distanceUiLabel;
    public UILabel goldUiLabel;
    private GlobalMethod mGlobalMethod;
	/// <summary>
	/// This guards against the save and load coroutine being started twice.
	/// </summary>
	private bool isClickBackBtn = false;

    void Awake()
    {
        mGlobalMethod = GetComponent<GlobalMethod>();
    }

    void Start()
    {
        // The listeners are registered in Start, so clicks before the first frame are not handled.
        UIEventListener.Get(backBtnGameObject).onClick = BackBtn;
        UIEventListener.Get(btnLottery).onClick = OnLottery;
        distanceUiLabel.text = "完成路程: "+Global.distance.ToString("F0");
        goldUiLabel.text = "获得金币: "+Global.playingGlod.ToString();
    }
    void OnLottery(GameObject go)
    {
        gunshiTest gun = GameObject.Find("Main Camera2").GetComponent<gunshiTest>();
        gun.Order("PAY_CODE_PLACEHOLDER");
    }
    private void BackBtn(GameObject go)
    {
        AudioController.Play("24001");
		if (isClickBackBtn)
			return;
		isClickBackBtn = true;
		mGlobalMethod.CreateLoading(transform);
		StartCoroutine(LoadScene());
    }
    IEnumerator LoadScene()
    {
    	DataSave.Instance.SaveRole(Global.CurrentRole);
    	// There is a fixed three second pause after the save while the loading overlay is shown,
    	// before the asynchronous load starts.
    	yield return new WaitForSeconds(3f);
    	Application.LoadLevelAsync("03mainView");
    }
}
