// Stand-in for the game engine's scripting API (no engine on this machine): animation clips and which one is playing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Clamp = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public WrapMode wrapMode;
		public float time;
		public AnimationClip clip;

		public float length => clip == null ? 0f : clip.length;

		internal AnimationState Copy()
		{
			return (AnimationState)MemberwiseClone();
		}
	}

	// Nothing is animated; it only keeps track of which clip plays and for how long.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		AnimationClip m_Clip;
		AnimationState m_Playing;
		double m_PlayStart;

		public AnimationClip clip
		{
			get => m_Clip;
			set => m_Clip = value;
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				return name != null && m_States.TryGetValue(name, out state) ? state : null;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = new AnimationState();
			state.name = newName;
			state.clip = clip;
			state.wrapMode = clip.wrapMode;
			m_States[newName] = state;
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState state = this[name];
			return state == null ? null : state.clip;
		}

		// Plays the default clip.
		public bool Play()
		{
			if(m_Clip == null)
			{
				return false;
			}
			foreach(AnimationState state in m_States.Values)
			{
				if(state.clip == m_Clip)
				{
					return Play(state.name);
				}
			}
			AddClip(m_Clip, m_Clip.name);
			return Play(m_Clip.name);
		}

		// Stops the previous clip; a clip that is already playing goes on without restarting.
		public bool Play(string name)
		{
			AnimationState state = this[name];
			if(state == null)
			{
				return false;
			}
			if(!(m_Playing == state && IsPlaying(name)))
			{
				m_Playing = state;
				m_PlayStart = Time.m_Time;
			}
			return true;
		}

		public bool CrossFade(string name)
		{
			return Play(name);
		}

		public void Stop()
		{
			m_Playing = null;
		}

		public bool IsPlaying(string name)
		{
			return m_Playing != null && m_Playing.name == name && StillPlaying();
		}

		public bool isPlaying => m_Playing != null && StillPlaying();

		// Once, Clamp and Default end after the clip's length (scaled by speed); the others go on.
		bool StillPlaying()
		{
			WrapMode mode = m_Playing.wrapMode;
			if(mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever || m_Playing.speed == 0f)
			{
				return true;
			}
			return Time.m_Time - m_PlayStart < m_Playing.length / Math.Abs(m_Playing.speed);
		}

		internal override void OnCloned()
		{
			Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
			foreach(KeyValuePair<string, AnimationState> pair in m_States)
			{
				states[pair.Key] = pair.Value.Copy();
			}
			m_States = states;
			m_Playing = null;
		}
	}
}
