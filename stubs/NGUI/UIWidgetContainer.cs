// Stand-in for NGUI's UIWidgetContainer, the base of its buttons, bars, toggles and grids.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}
