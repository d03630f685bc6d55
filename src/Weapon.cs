using System;

/// <summary>
/// One stat of a weapon: its top level (at most 6) and Price[n], the cost from level n to n + 1.
/// </summary>
[Serializable]
public class Weapon
{
	public int Level;
	public int[] Price;
}
