// Stands in for the engine's animation player: named clip states run in time, with no art to move.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public string name;
		public float length = 1f;
		public float speed = 1f;
		public float normalizedTime;
		public bool enabled;

		public float normalizedSpeed
		{
			get { return this.speed / this.length; }
			set { this.speed = value * this.length; }
		}
	}

	// A state asked for by name is made on first use, 1 s long, as a model without art has.
	public class Animation : MonoBehaviour
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!this.states.TryGetValue(name, out state))
				{
					state = new AnimationState { name = name };
					this.states[name] = state;
				}
				return state;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState state in this.states.Values)
				{
					if (state.enabled)
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool Play(string name)
		{
			foreach (AnimationState state in this.states.Values)
			{
				state.enabled = false;
			}
			this[name].enabled = true;
			return true;
		}

		// A playing state stops when it runs past either end.
		private void Update()
		{
			foreach (AnimationState state in this.states.Values)
			{
				if (!state.enabled)
				{
					continue;
				}
				state.normalizedTime += state.speed * Time.deltaTime / state.length;
				if ((state.speed > 0f && state.normalizedTime >= 1f) || (state.speed < 0f && state.normalizedTime <= 0f))
				{
					state.normalizedTime = Mathf.Clamp01(state.normalizedTime);
					state.enabled = false;
				}
			}
		}
	}
}
