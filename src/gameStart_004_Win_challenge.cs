using UnityEngine;
using System.Collections;

/// <summary>
/// Result screen for a challenge run. It shows the distance and the coins, and the coins are not
/// halved here. Opening it settles the run (SaveChallenge).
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
        goldUiLabel.text = "获得金币: "+Global.playingGold.ToString();
        SaveChallenge();
    }
    /// <summary>
    /// The coins shown go to the role, and the distance is this side's score of the challenge raced,
    /// sent with ChallengeResult as gameStart_002_Win_Quit.SaveChallengeScore does (nothing calls that).
    /// The answer's score, ranking and challenges are kept, as mainviewUI keeps them; back saves the role.
    /// </summary>
    private void SaveChallenge()
    {
        Role role = Global.CurrentRole;
        ChallengeOp op = Global.beginChallenge;
        role.money += Global.playingGold;
        if (op.BeginId.Equals(role._id))
        {
            op.BeginScore = System.Convert.ToInt32(Global.distance);
            op.mId = op.BeginId;
        }
        else
        {
            op.EndScore = System.Convert.ToInt32(Global.distance);
            op.mId = op.EndId;
        }
        mGlobalMethod.ChallengeResult(op, delegate(Role answer)
        {
            role.Score = answer.Score;
            role.rankings = answer.rankings;
            role.CompleteChallengeList = answer.CompleteChallengeList;
        });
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
