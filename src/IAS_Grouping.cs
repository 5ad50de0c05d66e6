using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable()]
public class IAS_Grouping
{
	/// <summary>
	/// The unique slot identity for every shot.
	/// </summary>
	public int ScreenID { get; set; }
	
	/// <summary>
	/// Starts empty; the setter replaces the list instead of copying into it.
	/// </summary>
	private List<string> _SlotIDs = new List<string>();
	public List<string> SlotIDs { get { return _SlotIDs; } set { _SlotIDs = value; } }
}
