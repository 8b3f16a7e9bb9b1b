/*
 * Watches Ren each frame and, once Ren is within 10 units on x of the child QiaoXia and at or
 * below y of -8, disables the colliders on children named Ding and Ti. It then removes itself so
 * this happens only once.
 */
using UnityEngine;

public class TianQiao : MonoBehaviour {

    GameObject Ren;
    GameObject QiaoXia;
	// Use this for initialization
	void Awake () {
        Ren = GameObject.Find("Ren");
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>()) {
            if (child.name == "QiaoXia") {
                QiaoXia = child.gameObject;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (Ren.transform.position.x <= QiaoXia.transform.position.x + 10) {
            if (Ren.transform.position.x >= QiaoXia.transform.position.x - 10) {
                // Both x bounds are inclusive: with QiaoXia at x 100, Ren at x 90 through 110
                // qualifies.
                if (Ren.transform.position.y <= -8f) {
                    foreach (Transform child in gameObject.GetComponentsInChildren<Transform>()) {
                        if ((child.name == "Ding") || (child.name == "Ti")) {
                            child.gameObject.GetComponent<Collider>().enabled = false;
                        }
                    }
                    Destroy(this);
                }
            }
        }
	}
}
