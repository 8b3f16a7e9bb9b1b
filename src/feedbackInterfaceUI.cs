/*
 * Opens the feedback screen with a squash-and-restore animation. Back, submit and cancel each play
 * sound 24001 and load the system scene asynchronously.
 */
using UnityEngine;

/***************************************
 * 		内容：        反馈界面
 * ************************************/ 

public class feedbackInterfaceUI : MonoBehaviour 
{
	public GameObject BackBtn;				//返回按钮
	public GameObject SubmitBtn;			//提交按钮
	public GameObject CancelBtn;			//取消按钮
	public GameObject obGameObject;
	void Start() 
	{
		TweenScale ts = TweenScale.Begin(obGameObject, 0.2f ,new Vector3(0.01f,1,1));   
		// After the 0.2 s squash to 1% width ends, the object grows back to full scale over
		// another 0.2 s.
		ts.onFinished += delegate(UITweener tween)
		{
			TweenScale.Begin(obGameObject, 0.2f ,Vector3.one);   
		};
		
		UIEventListener.Get(BackBtn).onClick = BtnBack;
		UIEventListener.Get(SubmitBtn).onClick = BtnSubmit;
		UIEventListener.Get(CancelBtn).onClick = BtnCancel;
	

	}
		
	void BtnBack(GameObject backBtn)
	{
		AudioController.Play("24001");
		Application.LoadLevelAsync("015systemInterface");
	}
	void BtnSubmit(GameObject submitBtn)
	{
		AudioController.Play("24001");
		
		Application.LoadLevelAsync("015systemInterface");
	}
	void BtnCancel(GameObject cancelBtn)
	{
		AudioController.Play("24001");
		Application.LoadLevelAsync("015systemInterface");
	}

}
