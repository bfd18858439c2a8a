using System;
using UnityEngine;

// The field half of scrolllevels: the press state and the two frame counters its Update uses.
public partial class scrolllevels
{
	public bool move;
	public int timA;
	public int timB;
}
