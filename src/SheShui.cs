/*
 * Plays the "go" animation on child s006 each time Ren enters the trigger, plus the spit sound
 * unless Ren's Parkour test flag is set.
 */
using UnityEngine;

public class SheShui : MonoBehaviour {
    GameObject Ren;
    GameObject s006;

    private AnimalTest at;
    private Parkour par;

    void Awake() {
        // Needs an object named Ren with a Parkour component in the scene at Awake, otherwise the
        // lookup below throws.
        Ren = GameObject.Find("Ren");
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>()) {
            if (child.name == "s006") {
                s006 = child.gameObject;
                at = s006.GetComponent<AnimalTest>();
                s006 = null;
            }
        }
        par = Ren.GetComponent<Parkour>();
        Ren = null;
    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.name == "Ren") {
            at.SetAnimSkin("go", 1f); /* 前進(会复位) */
            if (!par.test) {
                AudioController.Play("22006"); /* 吐口水音效 */
            }
        }
    }
}
