/*
 * On each enable, shows TipGameObject while Global.LoadOnce equals 0.
 */
using UnityEngine;

public class panel_mainview : MonoBehaviour {

	public GameObject TipGameObject;

	void OnEnable(){
		if(Global.LoadOnce.Equals(0)){
			NGUITools.SetActive(TipGameObject,true);
		}
	}
}
