/*
 * Mission data over UiBase with Gold and Diamond kept as strings.
 */
using UnityEngine;

public class UiMission : UiBase {


    public string Gold;

    public string Diamond;
}
