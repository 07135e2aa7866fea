using UnityEngine;

public class DestroyOnRelease : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Debug.isDebugBuild is false in release players, so this object survives only in
        // development builds and the editor.
        if (!Debug.isDebugBuild)
        {
            Destroy(gameObject);
        }
    }
}
