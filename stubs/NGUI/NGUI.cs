// Stand-in for the NGUI user interface package: the widget fields that the scripts set. NGUI sends
// OnClick and OnPress to a clicked object; the host does that with SendMessage.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
}

public class UIFilledSprite : MonoBehaviour
{
    public float fillAmount = 1f;
}

public class UIImageButton : MonoBehaviour
{
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
}
