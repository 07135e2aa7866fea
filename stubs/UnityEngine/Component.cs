// Stand-in for Unity's engine classes UnityEngine.Component and UnityEngine.Behaviour: a part of a
// GameObject; a Behaviour can be switched off (OnEnable/OnDisable follow for scripts).
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }

		public Transform transform { get { return go.transform; } }

		public string tag
		{
			get { return go.tag; }
			set { go.tag = value; }
		}

		public T GetComponent<T>()
		{
			return go.GetComponent<T>();
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value)
					return;
				enabledFlag = value;
				EngineHost.SyncComponent(this);
			}
		}
	}
}
