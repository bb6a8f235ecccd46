// Stand-in for NGUI's widgets: UIWidget (alpha), UILabel (text) and UISprite, without any drawing.
using UnityEngine;

/// <summary>
/// Base of the drawn UI elements; only its transparency is kept.
/// </summary>
public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}

/// <summary>
/// Text element. The text may start with NGUI colour markup such as "[FF0000]".
/// </summary>
public class UILabel : UIWidget
{
	public string text = "";
}

/// <summary>
/// Image element; shown or hidden through enabled.
/// </summary>
public class UISprite : UIWidget
{
}
