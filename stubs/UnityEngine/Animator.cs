// Stand-in for Unity's engine type UnityEngine.Animator: keeps its parameters and speed, animates nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public float speed { get; set; } = 1f;
	}
}
