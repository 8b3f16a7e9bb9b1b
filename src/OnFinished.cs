/*
 * Hooks an empty handler to the finish event of a UICenterOnChild on this object, when one is
 * present.
 */
using UnityEngine;

public class OnFinished : MonoBehaviour {
	
	UICenterOnChild centerOnChild;

	// Use this for initialization
	void Start () {
		centerOnChild = GetComponent<UICenterOnChild>();
		if(centerOnChild){
			
			centerOnChild.onFinished+=onFinished;
			
		}
		
	}
	
	void onFinished(){
	}
	
	
}
