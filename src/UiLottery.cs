/*
 * Standalone lottery row with ID, Number and Probability, all kept as strings.
 */
using UnityEngine;

public class UiLottery
{
    public string ID;
    public string Number;
    public string Probability;
    
}
