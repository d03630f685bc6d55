using UnityEngine;
using System;

/// <summary>
/// The runner's renderers and materials for the shield effect. WutiBlinkState: 0 none, 1 steady,
/// 2 blinking.
/// </summary>
[Serializable]
public class PlayerEffect
{
	public Renderer MainRender;
	public Renderer HairMesh;
	public Material OldMaterial;
	public Material HairMaterial;
	public int WutiBlinkState;
}
