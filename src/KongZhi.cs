/*
 * Reads player input for the run: Return toggles pause, and the click queries report touches on
 * the left or right half, or, when Global.showKeys is off, one-shot flags set from outside.
 */
using UnityEngine;

public class KongZhi : MonoBehaviour {
	
	private GameObject m_Camera2;

	private bool ControlPattern;

	private float TimeScale = 1.25f;

	private bool Return_Held ; //输入流允许，如果按键被按住，直接恢复游戏

	public bool isLeft;

	public bool isRight;

	// Use this for initialization
	void Awake () {

	}
	
	void Start () {


        m_Camera2 = GameObject.Find("Camera2");
		
		ControlPattern=Global.showKeys;
		
		TimeScale = 1.25f;
	}
	
	//--------------------------------------------------------------------------------------------
	//停顿
	//--------------------------------------------------------------------------------------------
	public void ZanTing(){
		if (Input.GetKeyDown(KeyCode.Return))
		{
			// Return_Held makes one press toggle only once; it clears on key release, so holding
			// Return does not flip pause every frame.
			if(Return_Held==false)
			{
				Return_Held=true;
				pause();
			}
		}
		
		else if (Input.GetKeyUp(KeyCode.Return))
		{
			Return_Held=false;
		}
	}
	
	
	public void pause(){
		// Resuming sets 1.25, not 1, so a running game is never below 1 and the next call pauses
		// it; pausing also turns Camera2 off.
		if (Time.timeScale < 1f) 
		{
			Time.timeScale = TimeScale;
			m_Camera2.camera.enabled = true;
		}
		else{
			Time.timeScale = 0f;
			m_Camera2.camera.enabled = false;
		}
		
	}
	//--------------------------------------------------------------------------------------------
	//停顿
	//--------------------------------------------------------------------------------------------

	
	public bool LeftClicked()
	{
		// With key controls off, isLeft is read and cleared, so each time it is set counts as one
		// click.
		if (!ControlPattern)
		{
			bool temp = isLeft;
			isLeft = false;
			return temp;
		}
		foreach (Touch touch in Input.touches) {
			if (touch.position.x<Screen.width/2){
				// Left touches in the top fifth of the screen are ignored; RightClicked has no
				// such limit.
				if(touch.position.y<=(float)Screen.height*0.8){
					return true;
				}
			}
		}
		return false;
	}

	
	public bool RightClicked()
	{
		if (!ControlPattern)
		{bool temp = isRight;
			isRight = false;
			return temp;
		}
		foreach (Touch touch in Input.touches) {
			if (touch.position.x>=Screen.width/2)
				return true;
		}
		return false;
	}
	
	public bool Clicked(){
		if(Application.isEditor && Input.GetKey(KeyCode.Mouse0) ){
			if(Input.mousePosition.x>=Screen.width/2){
				return true;
			}
		}
		foreach (Touch touch in Input.touches) {
			if (touch.position.x>=Screen.width/2){
				return true;
			}
		}
		return false;
	}
		
	public bool AnyClicked(){
		
		if(Application.isEditor && Input.GetKey(KeyCode.Mouse0) ){
			if(Input.mousePosition.x>=Screen.width/2){
				return true;
			}
		}
		// Any touch at all returns true here, while the editor mouse counts only on the right
		// half.
		foreach (Touch touch in Input.touches) {
				return true;
		}
		return false;
			
	}
}
