using System;

/// <summary>
/// A character of the character select.
/// </summary>
[Serializable]
public class PlayerInfo
{
	public int PlayerPrice;
}
