/*
 * Runs the in-level interface. Start binds the five buttons, clears Global.isOver, loads the stage
 * scene on top of this one and records Global.timer as the full time. Each frame the timer slider
 * shows the remaining share of that full time. A nonzero isOver, or the E key, freezes time and
 * shows the completion window. Pausing sets the time scale to 0 and continuing sets it back to 1.
 * Each exit button restores it to 1 before loading "03mainView".
 */
using UnityEngine;
using System.Linq;

public class playingInterfaceUI : MonoBehaviour {
    public GameObject StopBtn;
    public GameObject StopContinueBtn;
    public GameObject StopBackBtn;
    public GameObject CompleteBackBtn;
    public GameObject CompleteNextBtn;
    public GameObject StopWin;
    public GameObject CompleteWin;

    UISlider timer;
    float mTimer;
	// Use this for initialization
	void Start () {
        timer = GameObject.Find("010_Progress Bar_Timer").GetComponent<UISlider>();
        UIEventListener.Get(StopBtn).onClick = BtnStop;
        UIEventListener.Get(StopContinueBtn).onClick = BtnStopContinue;
        UIEventListener.Get(StopBackBtn).onClick = BtnStopBack;
        UIEventListener.Get(CompleteBackBtn).onClick = BtnCompleteBack;
        UIEventListener.Get(CompleteNextBtn).onClick = BtnCompleteNext;
        Global.isOver = 0;
		// The level scene (the stage whose customs number is noLevel) is loaded on top of the UI scene.
		Application.LoadLevelAdditive(Global.Customs.Values.First(c => c.Customs == Global.noLevel.ToString()).SceneName);
		// If Global.timer is 0 at this point, the division in Update has a zero divisor.
		mTimer = Global.timer;
	}
	
	// Update is called once per frame
	void Update () {
	if(Input.GetKeyDown(KeyCode.E)){
			Global.isOver = 1;
		}
		if (Global.isOver!=0) {
            Time.timeScale = 0f;
            NGUITools.SetActive(CompleteWin, true);
		}
        // For example, a full time of 60 with 15 left sets the slider to 0.25.
        timer.sliderValue = Global.timer / mTimer;
	}
    private void BtnStop(GameObject stopBtn)
    {
        Time.timeScale = 0f;
        NGUITools.SetActive(StopWin, true);
    }
    private void BtnStopContinue(GameObject stopContinueBtn)
    {
        NGUITools.SetActive(StopWin, false);
        Time.timeScale = 1f;
    }

    private void BtnStopBack(GameObject stopBackBtn)
    {
        // Time.timeScale is global and survives a scene load, so it is set back to 1 before
        // leaving.
        Time.timeScale = 1f;
        Application.LoadLevel("03mainView");
    }

    private void BtnCompleteBack(GameObject completeBackBtn)
    {
        Time.timeScale = 1f;
        Application.LoadLevel("03mainView");
    }

    private void BtnCompleteNext(GameObject completeNextBtn)
    {
        Time.timeScale = 1f;
        Application.LoadLevel("03mainView");
    }
    
     }
