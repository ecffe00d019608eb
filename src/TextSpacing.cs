using UnityEngine;

/// <summary>
/// 文字间距
/// </summary>
public class TextSpacing : MonoBehaviour
{
    /// <summary>
    /// Public, so Unity serializes it; a value set on the component overrides 1.
    /// </summary>
    public float _textSpacing = 1f;
}
