/*
 * Base for UI parts. Create runs the OnCreate hook at most once per instance. GetElement looks up
 * a child by path, adds the wanted component there when it is missing and creates it, so the
 * child's OnCreate has run before the caller uses it.
 */
using UnityEngine;

/// <summary>
/// UI元素基类
/// </summary>
public class UIElement : MonoBehaviour
{
    private bool mIsCreated;

    public void Create()
    {
        if (mIsCreated)
        {
            return;
        }
        mIsCreated = true;
        OnCreate();
    }

    protected virtual void OnCreate()
    {
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 按路径取子节点上的元素，没有则添加
    /// </summary>
    protected T GetElement<T>(string path) where T : UIElement
    {
        Transform child = transform.Find(path);
        if (child == null)
        {
            Debug.LogError(GetType().Name + ": no element " + path);
            return null;
        }
        T element = child.GetComponent<T>();
        if (element == null)
        {
            element = child.gameObject.AddComponent<T>();
        }
        element.Create();
        return element;
    }
}
