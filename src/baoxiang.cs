using UnityEngine;

public class BaoXiang : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// 碰到后箱子数量增加
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        // Hiding the chest prevents it from being counted twice. BaoxiangUI resets BoxNum after
        // opening.
        if (other.name == "Ren")
        {
            Global.BoxNum += 1;
            Debug.Log("箱子的数量"+Global.BoxNum);
            this.gameObject.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
