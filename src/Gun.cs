using UnityEngine;

/// <summary>
/// On each gun prefab: fires at the target the runner hands it once the runner's reload time has
/// run out, destroying the target and counting it.
/// </summary>
public class Gun : MonoBehaviour
{
	public bool IsLongGun;
	public GameObject ShotEffect;
	public float ReloadTime = 0.5f;
	public float ShotEffectTime = 0.1f;
	[HideInInspector]
	public Transform ShotTarget;
	[HideInInspector]
	public CharacterControl PlayerControl;

	private float m_ShotEffectTime;

	void Update()
	{
		if(ShotTarget != null && PlayerControl != null && PlayerControl.ReloadBulletTime <= 0f)
		{
			ShotEffect.renderer.enabled = true;
			m_ShotEffectTime = ShotEffectTime;
			PlayerControl.ReloadBulletTime = ReloadTime;
			Destroy(ShotTarget.gameObject);
			ShotTarget = null;
			PlayerControl.CurrentAttacks++;
		}
		else if(m_ShotEffectTime > 0f)
		{
			m_ShotEffectTime -= Time.deltaTime;
			if(m_ShotEffectTime <= 0f)
			{
				ShotEffect.renderer.enabled = false;
			}
		}
	}
}
