/*
 * Patrols a character along x within 30 units of its start at speed 10, flipping the child
 * LingDao_P with a 0.7 scale to face its direction. When another script disables its collider, it
 * stops, halts the animation and removes this component.
 */
using UnityEngine;

public class LingDao : MonoBehaviour {
    GameObject LingDao_P;
    private bool beizhuang;
    private float pos_x;
    private float FanWei, SuDu;

    private AnimalTest at;

    private void Awake() {
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>()) {
            if (child.name == "LingDao_P") {
                LingDao_P = child.gameObject;
                at = LingDao_P.GetComponent<AnimalTest>();
            }
        }
    }

	// Use this for initialization
	void Start () {
        pos_x = transform.position.x;
        beizhuang = false;
        // The initial velocity uses a literal 10, which matches SuDu here, so changing SuDu alone
        // leaves the first leg at 10.
        FanWei = 30f;
        SuDu = 10f;
        GetComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
        if (!beizhuang) {
            //走动
            if (transform.position.x - pos_x > FanWei) {
                // The sign of the x scale mirrors the sprite: positive while walking left,
                // negative while walking right.
                LingDao_P.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                GetComponent<Rigidbody>().velocity = new Vector3(-SuDu, 0f, 0f);
            }
            else if (pos_x - transform.position.x > FanWei) {
                LingDao_P.transform.localScale = new Vector3(-0.7f, 0.7f, 1);
                GetComponent<Rigidbody>().velocity = new Vector3(SuDu, 0f, 0f);
            }
            //被砸
            if (GetComponent<Collider>().enabled == false) {
                GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
                at.SetAnimSkin(null, 0); /* 停止 */
                beizhuang = true;
                Destroy(this);
            }
        }
	}
}
