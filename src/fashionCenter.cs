/*
 * Highlights the grid item at the centre of a horizontally scrolling panel: whenever the panel's
 * local x lies within 10 units of one of seven stops spaced 280 apart, from 280 down to -1400, the
 * matching child is tweened to 1.3 scale and every other child back to 1. LateUpdate repeats the
 * check each frame once the grid has children, and E and Q move the panel's spring target by one
 * stop. Outside the stop windows nothing is tweened, so the last scales remain.
 */
using UnityEngine;

public class fashionCenter : MonoBehaviour {

	public UIDraggablePanel NorGameUiDraggablePanel;
	private SpringPanel _norGameSpringPanel;
	private UIGrid _uiGrid;
	// Use this for initialization
	void Start () {
		Initialization();
		SetCenter();
	}
	void Update() {
		if(Input.GetKeyDown(KeyCode.E)) {
			// E moves the target 280 left and Q 280 right, one item width; enabling the
			// SpringPanel makes it glide there. Example: target x 0, press E → -280, which lands
			// in the window for child 2.
			float end = _norGameSpringPanel.target.x - 280;
			_norGameSpringPanel.target = new Vector3(end,_norGameSpringPanel.target.y,_norGameSpringPanel.target.z);
			_norGameSpringPanel.enabled = true;
		}
		if(Input.GetKeyDown(KeyCode.Q)) {
			float end = _norGameSpringPanel.target.x + 280;
			_norGameSpringPanel.target = new Vector3(end,_norGameSpringPanel.target.y,_norGameSpringPanel.target.z);
			_norGameSpringPanel.enabled = true;
		}
	}
	private void Initialization() {
		_norGameSpringPanel = NorGameUiDraggablePanel.GetComponent<SpringPanel>();
		// Expects a child named "grids" under the draggable panel, holding the UIGrid.
		_uiGrid = NorGameUiDraggablePanel.transform.FindChild("grids").GetComponent<UIGrid>();
	}
	void LateUpdate() {	
		// An empty grid skips the check, since GetChild would have no child to return.
		if(_uiGrid.transform.childCount == 0) {
			return;
		}
		SetCenter();
	}
	void SetCenter() {
		
		// Stop windows map x to children: [270, 290] → 0, [-10, 10] → 1, [-290, -270] → 2, then
		// every 280 further left the next index, up to [-1410, -1390] → 6. Example: x = -275
		// enlarges child 2.
		if(NorGameUiDraggablePanel.transform.localPosition.x <= 290f) {
			if(NorGameUiDraggablePanel.transform.localPosition.x >= 270f) {
				Transform childTransform = _uiGrid.transform.GetChild(0);
				TweenScale.Begin(childTransform.gameObject,0.1f,new Vector3(1.3f,1.3f,1.3f));
				for(int i = 0;i < _uiGrid.transform.childCount ;i ++) {
					// Children are compared by name, so any sibling sharing the centred child's
					// name also keeps its current scale.
					if(_uiGrid.transform.GetChild(i).name.Equals(childTransform.name)) {
						continue;
					}
					TweenScale.Begin(_uiGrid.transform.GetChild(i).gameObject,0.1f,new Vector3(1f,1f,1f));
				}
			}
		}
		if(NorGameUiDraggablePanel.transform.localPosition.x <= 10f) {
			if(NorGameUiDraggablePanel.transform.localPosition.x >= -10f) {
				Transform childTransform = _uiGrid.transform.GetChild(1);
				TweenScale.Begin(childTransform.gameObject,0.1f,new Vector3(1.3f,1.3f,1.3f));
				for(int i = 0;i < _uiGrid.transform.childCount ;i ++) {
					if(_uiGrid.transform.GetChild(i).name.Equals(childTransform.name)) {
						continue;
					}
					TweenScale.Begin(_uiGrid.transform.GetChild(i).gameObject,0.1f,new Vector3(1f,1f,1f));
				}
			}
		}
		if(NorGameUiDraggablePanel.transform.localPosition.x <= -270f) {
			if(NorGameUiDraggablePanel.transform.localPosition.x >= -290f) {
				Transform childTransform = _uiGrid.transform.GetChild(2);
				TweenScale.Begin(childTransform.gameObject,0.1f,new Vector3(1.3f,1.3f,1.3f));
				for(int i = 0;i < _uiGrid.transform.childCount ;i ++) {
					if(_uiGrid.transform.GetChild(i).name.Equals(childTransform.name)) {
						continue;
					}
					TweenScale.Begin(_uiGrid.transform.GetChild(i).gameObject,0.1f,new Vector3(1f,1f,1f));
				}
			}
		}
		if(NorGameUiDraggablePanel.transform.localPosition.x <= -550f) {
			if(NorGameUiDraggablePanel.transform.localPosition.x >= -570f) {
				Transform childTransform = _uiGrid.transform.GetChild(3);
				TweenScale.Begin(childTransform.gameObject,0.1f,new Vector3(1.3f,1.3f,1.3f));
				for(int i = 0;i < _uiGrid.transform.childCount ;i ++) {
					if(_uiGrid.transform.GetChild(i).name.Equals(childTransform.name)) {
						continue;
					}
					TweenScale.Begin(_uiGrid.transform.GetChild(i).gameObject,0.1f,new Vector3(1f,1f,1f));
				}
			}
		}
		if(NorGameUiDraggablePanel.transform.localPosition.x <= -830f) {
			if(NorGameUiDraggablePanel.transform.localPosition.x >= -850f) {
				Transform childTransform = _uiGrid.transform.GetChild(4);
				TweenScale.Begin(childTransform.gameObject,0.1f,new Vector3(1.3f,1.3f,1.3f));
				for(int i = 0;i < _uiGrid.transform.childCount ;i ++) {
					if(_uiGrid.transform.GetChild(i).name.Equals(childTransform.name)) {
						continue;
					}
					TweenScale.Begin(_uiGrid.transform.GetChild(i).gameObject,0.1f,new Vector3(1f,1f,1f));
				}
			}
		}
		if(NorGameUiDraggablePanel.transform.localPosition.x <= -1110f) {
			if(NorGameUiDraggablePanel.transform.localPosition.x >= -1130f) {
				Transform childTransform = _uiGrid.transform.GetChild(5);
				TweenScale.Begin(childTransform.gameObject,0.1f,new Vector3(1.3f,1.3f,1.3f));
				for(int i = 0;i < _uiGrid.transform.childCount ;i ++) {
					if(_uiGrid.transform.GetChild(i).name.Equals(childTransform.name)) {
						continue;
					}
					TweenScale.Begin(_uiGrid.transform.GetChild(i).gameObject,0.1f,new Vector3(1f,1f,1f));
				}
			}
		}
		// This last window reads the seventh child, so reaching it needs at least seven children
		// in the grid.
		if(NorGameUiDraggablePanel.transform.localPosition.x <= -1390f) {
			if(NorGameUiDraggablePanel.transform.localPosition.x >= -1410f) {
				Transform childTransform = _uiGrid.transform.GetChild(6);
				TweenScale.Begin(childTransform.gameObject,0.1f,new Vector3(1.3f,1.3f,1.3f));
				for(int i = 0;i < _uiGrid.transform.childCount ;i ++) {
					if(_uiGrid.transform.GetChild(i).name.Equals(childTransform.name)) {
						continue;
					}
					TweenScale.Begin(_uiGrid.transform.GetChild(i).gameObject,0.1f,new Vector3(1f,1f,1f));
				}
			}
		}
	}
}
