/*
 * Plays the "go" animation on child s005 while Ren is inside the trigger and switches to "go0"
 * when Ren leaves.
 */
using UnityEngine;

public class NiLu : MonoBehaviour {
    private GameObject s005;
    private AnimalTest at;

    private void Awake() {
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>()) {
            if (child.name == "s005") {
                s005 = child.gameObject;
                at = s005.GetComponent<AnimalTest>();
                s005 = null;
            }
        }
    }

    private void OnTriggerStay(Collider other) {
        if (other.gameObject.name == "Ren") {
            // OnTriggerStay fires on every physics step, so this call repeats for as long as Ren
            // stays inside.
            at.SetAnimSkin("go", 1f); /* 前進(会复位) */
        }
    }

    private void OnTriggerExit(Collider other) {
        if (other.gameObject.name == "Ren") {
            at.SetAnimSkin("go0", 1f);
        }
    }
}
