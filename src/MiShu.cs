/*
 * Plays the wave animation on child ren2 once, the first time the object named Ren stays inside
 * this trigger with an x velocity of exactly zero.
 */
using UnityEngine;

public class MiShu : MonoBehaviour {
    private GameObject MiShu_P;
    private bool MiShu_Play;

    private AnimalTest at;

    private void Awake() {
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>()) {
            if (child.name == "MiShu_P") {
                MiShu_P = child.gameObject;
            }
            else if (child.name == "ren2") {
                at = child.gameObject.GetComponent<AnimalTest>();
            }
        }
    }

	// Use this for initialization
	void Start () {
        MiShu_Play = false;
	}

    private void OnTriggerStay(Collider other) {
        if (other.gameObject.name == "Ren") {
            // MiShu_Play stays true afterwards, so later stops inside the trigger do not replay
            // the animation.
            if (other.gameObject.GetComponent<Rigidbody>().velocity.x == 0 && (!MiShu_Play)) {
                at.SetAnimSkin("104", 1f); /* 挥動左手 */
                MiShu_Play = true;
            }
        }
    }
}
