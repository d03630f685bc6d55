/*
 * Holds the runner's base move speed, eight animation clips and seven nested groups of settings
 * and running state: jump and glide, turning, acceleration, protection, slowing, magnet and
 * corners. Each group is a [Serializable] class held in a public field, so Unity stores it and
 * shows it as a nested block of fields. Every group field is created with its defaults, so no
 * group is null. The class has no methods of its own.
 */
using UnityEngine;
using System;

/// <summary>
/// The runner's tuning and state, grouped as CharacterControl reads them. The -50 and -1000 starts
/// are the values CharacterControl.SaveMe resets the timers to, so none runs when a run begins.
/// </summary>
[Serializable]
public class PlayerVarManager
{
	[Serializable]
	public class JumpGlideVariable
	{
		public float JumpHeight = 2f;
		public float Gravity = 20f;
		public float VerticalSpeed;
		public bool JumpingReachedApex;
		public float LastGlideTime = -50f;
		public float GlideTimeout;
	}

	[Serializable]
	public class TurnVariable
	{
		public bool IsEnterReadyTurn;
		public bool IsEnterTurn;
		public PlayerTurnState CurrentTrunState = PlayerTurnState.None;
	}

	[Serializable]
	public class AccelerVariable
	{
		public float AccelerRate = 2f;
		public float CurrentAccelerRate = 1f;
		public float LastAccelerMeters = -1000f;
		public float AccelerMeters;
	}

	[Serializable]
	public class ProtectVariable
	{
		public float LastProtectMeters = -1000f;
		public float ProtectMeters;
	}

	[Serializable]
	public class SlowVariable
	{
		public float LastSlowTime = -50f;
		public float SlowTimeOut;
		public float SlowRate = 0.5f;
	}

	[Serializable]
	public class MagnetVariable
	{
		public float LastMagnetTime = -50f;
	}

	[Serializable]
	public class CornerVariables
	{
		public bool IsEnterCorner;
		public bool IsEndCorner;
		public int CornerIndex;
	}

	public float MoveSpeed = 14f;
	public AnimationClip BoyRunAnimation;
	public AnimationClip GirlRunAnimation;
	public AnimationClip JumpPoseAnimation;
	public AnimationClip GlideAnimation;
	public AnimationClip FallDeadAnimation;
	public AnimationClip StandDeadAnimation;
	public AnimationClip LongGunRunAnimation;
	public AnimationClip ShortGunRunAnimation;
	/// <summary>
	/// Each group is created here, so an instance built with new has every group ready. A
	/// serialized instance gets its stored values written over these defaults.
	/// </summary>
	public JumpGlideVariable JumpGlideVar = new JumpGlideVariable();
	public TurnVariable TurnVar = new TurnVariable();
	public AccelerVariable AccelerVar = new AccelerVariable();
	public ProtectVariable ProtectVar = new ProtectVariable();
	public SlowVariable SlowVar = new SlowVariable();
	public MagnetVariable MagnetVar = new MagnetVariable();
	public CornerVariables CornerVariable = new CornerVariables();
}
