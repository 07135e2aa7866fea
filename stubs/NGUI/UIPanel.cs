// Stand-in for NGUI's UIPanel: a plain rect; nothing is clipped or drawn.
public class UIPanel : UIRect
{
}
