/*
 * Quit confirmation dialog: yes saves the current role and quits the application, no just closes
 * the dialog.
 */
using UnityEngine;

public class mainView_004_quitwindows : MonoBehaviour
{
	public GameObject yesBtnGameObject;
	public GameObject noBtnGameObject;

	void Awake()
	{
		// Replaces inspector values by child name; a missing child makes .gameObject throw.
		yesBtnGameObject = transform.FindChild("004_btn_yes").gameObject;
		noBtnGameObject = transform.FindChild("005_btn_no").gameObject;
		UIEventListener.Get(yesBtnGameObject).onClick = yesBtnGameObjectOnClick;
		UIEventListener.Get(noBtnGameObject).onClick = noBtnGameObjectOnClick;
	}

	void yesBtnGameObjectOnClick(GameObject mGameObject)
	{
		AudioController.Play("24001");
		DataSave.Instance.SaveRole(Global.CurrentRole);
		Application.Quit ();
	}

	void noBtnGameObjectOnClick(GameObject mGameObject)
	{
		AudioController.Play("24001");
		Destroy(gameObject);
	}
}
