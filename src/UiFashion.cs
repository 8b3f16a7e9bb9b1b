/*
 * Fashion item data over UiBase: price and stats held as strings, plus Own and Dress flags.
 */
using System;

public class UiFashion : UiBase
{
    public string Price;
    public string Life;
    public string Gold;
    public string Slow;
    public string Speed;
    public string Description;
    public string Type;
    public bool Own;
    public bool Dress;
    public string Color;
    public string AssetBundleName;
    public string Diamond;

}
