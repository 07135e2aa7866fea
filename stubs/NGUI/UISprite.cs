// Stand-in for NGUI's UIBasicSprite and UISprite: widgets with no atlas; nothing is drawn.
public class UIBasicSprite : UIWidget
{
}

public class UISprite : UIBasicSprite
{
}
