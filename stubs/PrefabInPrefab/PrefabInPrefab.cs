// Stands in for the PrefabInPrefab editor tool's component, which only marks where a nested
// prefab sits; at run time it does nothing.
using UnityEngine;

public class PrefabInPrefab : MonoBehaviour {
}
