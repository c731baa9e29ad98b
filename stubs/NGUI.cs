// Stand-in for NGUI, a UI asset: a label's text and a colour tween's direction.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class TweenColor : MonoBehaviour
{
	/// <summary>The direction of the last Play: true forward, false back.</summary>
	public bool forward;
	public void Play(bool forward) { this.forward = forward; }
}
