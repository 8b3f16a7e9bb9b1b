using UnityEngine;

public class timeNumControl : MonoBehaviour {
    int count;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        count = this.transform.childCount;
        // More than five child digits shrink the row to 80% so that long numbers still fit.
        if (count > 5)
        {
            this.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        }
        else
        {
            this.transform.localScale = Vector3.one;
        }
        }
}
