/*
 * Base class whose subclasses implement show, which takes a callback.
 */
using UnityEngine;

public abstract class BB_IBattleTelop : MonoBehaviour {

	public abstract void show(System.Action callback);

}
