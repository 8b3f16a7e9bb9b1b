/*
 * Plain data holder for a gift's Diamond, Gold, Price, Id, Detials and Equips.
 */
using UnityEngine;
using System.Collections.Generic;

public class UiGift : UiBase
{
	public int		Diamond;
	public int		Gold;
	public int		Price;
	public string	Id;
	public string	Detials;
	/// <summary>
	/// Starts as an empty list, so it is not null by default.
	/// </summary>
	public List<int> Equips = new List<int>();
}
