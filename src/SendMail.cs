using UnityEngine;

/// <summary>
/// Mail component that ReviewReminder requires beside it; nothing calls into it.
/// </summary>
public class SendMail : MonoBehaviour {
}
