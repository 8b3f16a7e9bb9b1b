/*
 * Help entry data: the UiBase fields plus a Type string.
 */
using System;

public class UiHelp : UiBase
{   
    public string Type;

}
