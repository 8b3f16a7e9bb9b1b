/*
 * Sends a vehicle driving left at speed 50 with a warning sound and animation once Ren comes
 * within 200 units on x. It stops and removes this script when another script disables its
 * collider.
 */
using UnityEngine;

public class SiJi : MonoBehaviour {

    GameObject Ren;
    private bool beizhuang;
    private bool laba_play;
    private float JuLi, SuDu;

    private AnimalTest at;
    private Parkour par;

    private void Awake() {
        Ren = GameObject.Find("Ren");
        par = Ren.GetComponent<Parkour>();
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>()) {
            if (child.name == "s002") {
                GameObject s002 = child.gameObject;
                at = s002.GetComponent<AnimalTest>();
                s002 = null;
            }
        }
    }

	// Use this for initialization
	void Start () {
        beizhuang = false;
        laba_play = false;
        JuLi = 200f;
        SuDu = 50f;
	}
	
	// Update is called once per frame
	void Update () {
        if (!beizhuang) {
            //接近播放音效
            if ((transform.position.x - Ren.transform.position.x < JuLi) && (!laba_play)) {
                // The sound is skipped while Parkour's test flag is set, but the movement still
                // starts.
                if (!par.test) {
                    AudioController.Play("22001"); /* 有贼啦 音效*/
                }
                GetComponent<Rigidbody>().velocity = new Vector3(-SuDu, 0, 0);
                at.SetAnimSkin("go", 1f); /* 左右晃頭 */
                laba_play = true;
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
