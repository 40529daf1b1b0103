// Stand-in for Unity's legacy Animation: clips only keep time, and send their events to the GameObject as they pass them.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Once, Loop }

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		internal List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
		}
	}

	public class AnimationState
	{
		public string name;
		public float length, time, speed = 1;
		public bool enabled;
		internal AnimationClip clip;
	}

	public class Animation : Behaviour
	{
		private List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, length = clip.length, clip = clip });
		}

		public void Play()
		{
			Play(states[0].name);
		}

		public void Play(string animation)
		{
			// A name with no clip throws here on a null state, where Unity's Play returns false.
			Stop();
			Blend(animation);
		}

		public void Blend(string animation)
		{
			this[animation].enabled = true;
		}

		public void Stop()
		{
			foreach(AnimationState state in states)
			{
				state.enabled = false;
				state.time = 0;
			}
		}

		internal void Sample(float deltaTime)
		{
			foreach(AnimationState state in states.ToArray())
			{
				if(!state.enabled)
					continue;
				float from = state.time;
				state.time += deltaTime * state.speed;
				foreach(AnimationEvent evt in state.clip.events)
					if(evt.time > from && evt.time <= state.time)
						gameObject.SendMessage(evt.functionName);
				if(state.time < state.length)
					continue;
				if(state.clip.wrapMode == WrapMode.Loop)
					state.time %= state.length;
				else
				{
					state.enabled = false;
					state.time = 0;
				}
			}
		}
	}
}
