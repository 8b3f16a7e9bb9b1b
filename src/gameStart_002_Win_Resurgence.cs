/*
 * Revive offer. OnEnable stops time, Yes places an order named "Resurgence" through gunshiTest,
 * and No shows the NoComplete window instead. SetResurgence and SetResurgenceFailed are public and
 * reachable through the static Instance: the first revives the runner, and the second takes the
 * same path as No.
 */
using UnityEngine;

public class gameStart_002_Win_Resurgence : MonoBehaviour
{

    public GameObject[] Tips;
    /// <summary>
    ///   NoComplete的prefab
    /// </summary>
    public GameObject NoCompletePrefab;

    /// <summary>
    ///   yes按钮
    /// </summary>
    public GameObject yesBtnGameObject;

    /// <summary>
    /// no按钮
    /// </summary>
    public GameObject NoBtnGameObject;

    public StringToNumimage MStringToNumimage;

    private Transform panelTransform;

    private Parkour mParkour;

    private gameStartUI mGameStartUi;

    public int[] Diamond;

    public UILabel Labels;

    private int timer;

    private bool mState;

    private int costDiamond;

    private gunshiTest mGunshiTest;

    /// <summary>
    /// Set in Awake, so Instance returns the latest window to wake.
    /// </summary>
    private static gameStart_002_Win_Resurgence instance;
    public static gameStart_002_Win_Resurgence Instance
    {
        get
        {
            // The window in the scene, set when it wakes.
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        // Every lookup goes by scene object name. NoComplete is parented to 004_Win_Complete, and
        // Ren carries the Parkour runner.
        panelTransform = GameObject.Find("004_Win_Complete").transform;
        mParkour = GameObject.Find("Ren").GetComponent<Parkour>();
        mGunshiTest = GameObject.Find("Main Camera2").GetComponent<gunshiTest>();
        mGameStartUi = gameStartUI.Init;
    }

    void Start()
    {
        Initialization();
    }

    private void Initialization()
    {
        UIEventListener.Get(yesBtnGameObject).onClick = YesBtn;
        UIEventListener.Get(NoBtnGameObject).onClick = NoBtn;
        timer = 3;

        // mState is true when Global.power is 0. SetCostLabel draws 2 with StringToNumimage
        // whatever the flag.
        mState = Global.power == 0;
        SetCostLabel(mState);
    }

    private void SetCostLabel(bool state)
    {
        MStringToNumimage.SetNumToImage(2.ToString());
    }

    private void YesBtn(GameObject go)
    {
        if (Time.timeScale < 1f)
        {
            GameObject.Find("Ren").GetComponent<Parkour>().pause();
        }
        AudioController.Play("24001");
        mGunshiTest.Order("Resurgence");
    }

    private void NoBtn(GameObject go)
    {
        if (Time.timeScale < 1f)
        {
            GameObject.Find("Ren").GetComponent<Parkour>().pause();
        }
        AudioController.Play("24001");
        // No and SetResurgenceFailed share one path: the pause call if time is slowed or stopped,
        // the click sound, the NoComplete window, and then this window is destroyed.
        InstanceNoComplete();
        Destroy(gameObject);
    }

    public void SetResurgenceFailed()
    {
        if (Time.timeScale < 1f)
        {
            GameObject.Find("Ren").GetComponent<Parkour>().pause();
        }
        AudioController.Play("24001");
        InstanceNoComplete();
        Destroy(gameObject);
    }

    private void InstanceNoComplete()
    {
        GameObject noComplete = Instantiate(NoCompletePrefab) as GameObject;
        noComplete.transform.parent = panelTransform;
        noComplete.transform.localPosition = new Vector3(0, 0, -60);
        noComplete.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 主要用是恢复许多变量的初始化------点击从新开始有用
    /// </summary>
    public void SetResurgence()
    {
        // Resets Global.isOver and the UI save flag before Parkour.Resurgence runs. This method
        // does not restore timeScale itself.
        Global.isOver = 0;
        mGameStartUi.SetIsSave(false);
        mParkour.Resurgence();
        Destroy(gameObject);
    }

    private void OnEnable()
    {
        // OnEnable runs after Awake and before Start, so time is already frozen when the buttons
        // are bound.
        Time.timeScale = 0.0f;
    }
}
