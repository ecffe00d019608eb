/*
 * Caches the object's Text, fetched on first access and added when absent. SetText and GetText
 * both go through it, so either one creates the Text if needed.
 */
using UnityEngine.UI;

/// <summary>
/// 文字元素
/// </summary>
public class UIText : UIElement
{
    private Text mBoard;

    public Text board
    {
        get
        {
            if (mBoard == null)
            {
                mBoard = GetComponent<Text>();
                if (mBoard == null)
                {
                    mBoard = gameObject.AddComponent<Text>();
                }
            }
            return mBoard;
        }
    }

    public void SetText(string text)
    {
        board.text = text;
    }

    public string GetText()
    {
        return board.text;
    }
}
