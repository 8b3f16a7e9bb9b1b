/*
 * Walks a character back and forth along x within 50 units of its starting point at speed 10,
 * mirroring the child LiuGou to face the way it moves. Once something else disables its collider,
 * it stops, halts the animation and removes this script.
 */
using UnityEngine;

public class LaoBo : MonoBehaviour {
    private GameObject LiuGou;
    private bool beizhuang;
    private float pos_x;
    private float FanWei, SuDu;

    private AnimalTest at;

    private void Awake() {
        // GetComponentsInChildren includes this object itself and searches the whole hierarchy, so
        // the last match named LiuGou wins.
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>()) {
            if (child.name == "LiuGou") {
                LiuGou = child.gameObject;
                at = LiuGou.GetComponent<AnimalTest>();
            }
        }
    }

	// Use this for initialization
	void Start () {
        pos_x = transform.position.x;
        beizhuang = false;
        FanWei = 50f;
        SuDu = 10f;
        GetComponent<Rigidbody>().velocity = new Vector3(SuDu, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
        if (!beizhuang) {
            //走动
            if (transform.position.x - pos_x > FanWei) {
                LiuGou.transform.localScale = new Vector3(2.5f, 2.5f, 1);
                GetComponent<Rigidbody>().velocity = new Vector3(-SuDu, 0f, 0f);
            }
            else if (pos_x - transform.position.x > FanWei) {
                LiuGou.transform.localScale = new Vector3(-2.5f, 2.5f, 1);
                GetComponent<Rigidbody>().velocity = new Vector3(SuDu, 0f, 0f);
            }
            //被砸
            if (GetComponent<Collider>().enabled == false) {
                GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
                at.SetAnimSkin(null, 0); /* 停止 */
                beizhuang = true;
                // Destroys only this script, so the stopped object stays in the scene.
                Destroy(this);
            }
        }
	}
}
