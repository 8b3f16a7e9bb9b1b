/*
 * Pause panel with continue, restart and back buttons. Awake binds them and finds Panel_Stop,
 * under which Back opens the quit window before this panel destroys itself.
 */
using UnityEngine;

public class gameStart_001_Win_Stop : MonoBehaviour
{
    /// <summary>
    /// 继续按钮物体
    /// </summary>

    public GameObject continueBtnGameObject;

    public GameObject returnBtnGameObject;

    public GameObject backBtnGameObject;

    public GameObject quitWinPrefab;

    private Transform stopPanel;

    public gunshiTest mGunshiTest;
    void Awake()
    {
        stopPanel = GameObject.Find("Panel_Stop").transform;
        UIEventListener.Get(continueBtnGameObject).onClick = ContinueBtn;

        UIEventListener.Get(returnBtnGameObject).onClick = ReturnBtn;

        UIEventListener.Get(backBtnGameObject).onClick = BackBtn;
        mGunshiTest = GameObject.Find("Main Camera2").GetComponent<gunshiTest>();
    }


    void Start()
    {
        // Game style 3 offers no restart button.
        if (Global.gameStyle == 3)
        {
            NGUITools.SetActive(returnBtnGameObject, false);
        }
    }

    private void BackBtn(GameObject go)
    {
        AudioController.Play("24001");
        // The quit window is parented to Panel_Stop at z = -60 with unit scale, and then this
        // panel is destroyed.
        GameObject quitWindow = Instantiate(quitWinPrefab) as GameObject;
        quitWindow.transform.parent = stopPanel;
        quitWindow.transform.localPosition = new Vector3(0, 0, -60);
        quitWindow.transform.localScale = Vector3.one;
        Destroy(gameObject);
    }

    private void ReturnBtn(GameObject go)
    {
        AudioController.Play("24001");
        // Before loading, Parkour.pause is called whenever timeScale is below 1. With power left,
        // the restart goes through 005buyAction; otherwise it goes to 03mainView.
        if (Global.CurrentRole.power > 0)
        {
            if (Time.timeScale < 1f)
            {
                GameObject.Find("Ren").GetComponent<Parkour>().pause();
            }
            Application.LoadLevel("005buyAction");
        }
        else
        {
            if (Time.timeScale < 1f)
            {
                GameObject.Find("Ren").GetComponent<Parkour>().pause();
            }
            Application.LoadLevel("03mainView");
        }
    }

    private void ContinueBtn(GameObject go)
    {
        AudioController.Play("24001");
        // Continue calls Parkour.pause only when timeScale is below 1, then closes the panel.
        if (Time.timeScale < 1f)
        {
            GameObject.Find("Ren").GetComponent<Parkour>().pause();
        }
        Destroy(gameObject);
    }
}
