/*
 * Patrols an NPC along x within 50 units of its start at speed 10, flipping the child Animal while
 * keeping its starting y scale. It stops and removes this script once its collider is disabled.
 */
using UnityEngine;

public class NPC : MonoBehaviour {
    public GameObject Animal;
    private bool beizhuang;
    private float pos_x;
    private float FanWei, SuDu, size;

    private AnimalTest at;

    private void Awake() {
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>()) {
            if (child.name == "Animal") {
                // A child named Animal replaces any value set in the Inspector.
                Animal = child.gameObject;
                at = Animal.GetComponent<AnimalTest>();
            }
        }
    }
	// Use this for initialization
	void Start () {
        // Reading the y scale keeps the NPC's authored size; only the sign of x changes when it
        // turns, so a y scale of 2 gives x of 2 or -2.
        size = Animal.transform.localScale.y;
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
                Animal.transform.localScale = new Vector3(size, size, 1);
                GetComponent<Rigidbody>().velocity = new Vector3(-SuDu, 0f, 0f);
            }
            else if (pos_x - transform.position.x > FanWei) {
                Animal.transform.localScale = new Vector3(-size, size, 1);
                GetComponent<Rigidbody>().velocity = new Vector3(SuDu, 0f, 0f);
            }
            //被砸
            if (GetComponent<Collider>().enabled == false) {
                GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
                // Passing null with speed 0 to SetAnimSkin is how these characters stop their
                // animation when hit.
                at.SetAnimSkin(null, 0); /* 停止 */
                beizhuang = true;
                Destroy(this);
            }
        }
        
	}
}
