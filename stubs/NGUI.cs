// Stand-in for the NGUI UI library: the label and progress bar the HUD writes to. The library sends
// "OnClick" to a clicked button's object; the host does that with SendMessage.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UIProgressBar : MonoBehaviour
{
    public float value;
}
