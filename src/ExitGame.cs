/*
 * Opens the exit dialog ExitGo when Escape is pressed, at most once until it is closed.
 * buttonActivate tracks whether the dialog is open. Btns[0] quits the application. Btns[1] hides
 * the dialog and re-arms Escape.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {

	public GameObject ExitGo;

	public GameObject[] Btns;

	private bool buttonActivate;

	public gunshiTest mGunshiTest;

	void Awake(){
	
		if(mGunshiTest==null){

		mGunshiTest = GameObject.Find("Main Camera2").GetComponent<gunshiTest>();

		}
	}
	void Start () {

		Initialization();
	
	}

	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape)&&!buttonActivate){

			NGUITools.SetActive(ExitGo,true);
			buttonActivate= true;
		}

	}

	private void Initialization(){
	
		UIEventListener.Get(Btns[0]).onClick = OnClick;
		UIEventListener.Get(Btns[1]).onClick = OnClick;

	}

	private void OnClick(GameObject go){
	
		// Buttons are matched by name, so the two entries need different names.
		if(go.name.Equals(Btns[0].name)){
		CommitExit();
		}else if(go.name.Equals(Btns[1].name)){
		CancelExit();
		}
	}
	

	

	private void CommitExit(){

		Application.Quit();
	
	}

	private void CancelExit(){
		NGUITools.SetActive(ExitGo,false);
		buttonActivate = false;
	}
	

}
