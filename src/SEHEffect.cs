/*
 * Pools effect objects and keeps shader offsets in step on warp effects. SEHEffectManage is a
 * singleton that holds two pools, UI and game, of instantiated effect prefabs matched by object
 * name; CreateEffect hands out an inactive pooled instance or loads a new one, and callers free an
 * instance by deactivating it or remove it with the clear methods. Each SEHEffectWarpSet gathers
 * its renderers' materials when enabled, applies the scene's current shader offset and registers
 * with SEHEffectWarpSetManage, which later pushes each new offset to every live registered set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Hides its object when Start first runs, so the effect stays invisible until something activates
/// it.
/// </summary>
public class SEHEffectBase : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

public class SEHEffectManage
{
    /// <summary>
    /// One pool per effect type; a pooled object counts as free while it is inactive.
    /// </summary>
    private List<GameObject> m_lstEffectUI = new List<GameObject>();
    private List<GameObject> m_lstEffectGame = new List<GameObject>();

    private string m_strPath = "Prefabs/Effects/";

    #region Instance

    private static object mLock = new object();
    private static SEHEffectManage mInstance = null;

    public static SEHEffectManage Instance
    {
        get
        {
            // The lock guards creation, so concurrent first calls still end up sharing one
            // instance.
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new SEHEffectManage();
                }
            }

            return mInstance;
        }
    }

    #endregion
    //=======================================================================

    public GameObject CreateEffect(string _name, SEHEffectType _effType)
    {
        GameObject _effectObj = null;
        List<GameObject> _lstEffect = new List<GameObject>();
        // An effect type other than UI or Game leaves an empty list to search, so a new instance
        // is always created and it is not pooled.
        switch (_effType)
        {
            case SEHEffectType.UI:
                {
                    _lstEffect = m_lstEffectUI;
                    break;
                }
            case SEHEffectType.Game:
                {
                    _lstEffect = m_lstEffectGame;
                    break;
                }
        }
        foreach (GameObject _effect in _lstEffect)
        {
            // Reuses the first inactive instance with the same name; active ones are in use and
            // are skipped.
            if (!_effect.activeSelf && _effect.name == _name)
            {
                _effectObj = _effect;
                break;
            }
        }
        if (_effectObj == null)
        {
            _effectObj = GameObject.Instantiate(Resources.Load(m_strPath + _name)) as GameObject;
            // Renamed to the plain effect name because Instantiate appends "(Clone)", and the pool
            // lookup above matches on name.
            _effectObj.name = _name;
            switch (_effType)
            {
                case SEHEffectType.UI:
                    {
                        m_lstEffectUI.Add(_effectObj);
                        break;
                    }
                case SEHEffectType.Game:
                    {
                        m_lstEffectGame.Add(_effectObj);
                        break;
                    }
            }
        }
        // Returned active; the caller gives it back to the pool by deactivating it rather than
        // destroying it.
        _effectObj.SetActive(true);
        return _effectObj;
    }

    public void ClearEffectUI()
    {
        for (int i = 0; i < m_lstEffectUI.Count; i++)
        {
            GameObject.Destroy(m_lstEffectUI[i]);
        }
        // Unity defers Destroy to the end of the frame, but the pool is emptied at once so no
        // destroyed object is handed out again.
        m_lstEffectUI.Clear();
    }

    public void ClearEffectGame()
    {
        for (int i = 0; i < m_lstEffectGame.Count; i++)
        {
            GameObject.Destroy(m_lstEffectGame[i]);
        }
        m_lstEffectGame.Clear();
    }

    public void ClearAssignEffect(GameObject _DestoryObj, SEHEffectType _effType)
    {
        switch (_effType)
        {
            case SEHEffectType.UI:
                {
                    // Only objects tracked in the named pool are destroyed; any other object is
                    // left alone.
                    if (m_lstEffectUI.Contains(_DestoryObj))
                    {
                        GameObject.Destroy(_DestoryObj);
                        m_lstEffectUI.Remove(_DestoryObj);
                    }
                    break;
                }
            case SEHEffectType.Game:
                {
                    if (m_lstEffectGame.Contains(_DestoryObj))
                    {
                        GameObject.Destroy(_DestoryObj);
                        m_lstEffectGame.Remove(_DestoryObj);
                    }
                    break;
                }
        }
    }

    public void Release()
    {
        // Drops the singleton so the next Instance access builds a fresh manager; pooled objects
        // are forgotten but not destroyed and stay in the scene.
        mInstance = null;
        m_lstEffectUI.Clear();
        m_lstEffectGame.Clear();
    }
}

public class SEHEffectWarpSetManage
{
    #region Instance

    private static SEHEffectWarpSetManage mInstance = null;

    public static SEHEffectWarpSetManage Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SEHEffectWarpSetManage();
            }
            return mInstance;

        }
    }

    #endregion
    //=======================================================================

    public SEHEffectWarpSetManage()
    {
        pLstWarpSet = new List<SEHEffectWarpSet>();
    }

    public List<SEHEffectWarpSet> pLstWarpSet { get; set; }

    public void AddWarpSet(SEHEffectWarpSet _item)
    {
        // Ignores duplicates, so a set that is enabled again and re-registers stays listed once.
        if (!pLstWarpSet.Contains(_item))
        {
            pLstWarpSet.Add(_item);
        }
    }

    public void ChangeShaderOffset(Vector3 _offset)
    {
        List<int> _lstRemoveIndex = new List<int>();
        for (int i = 0; i < pLstWarpSet.Count; i++)
        {
            // A destroyed set compares equal to null through Unity's object equality, so it is
            // pruned here instead of being called.
            if (pLstWarpSet[i] == null)
            {
                _lstRemoveIndex.Add(i);
            }
            else
            {
                pLstWarpSet[i].ChangeShaderOffset(_offset);
            }
        }
        // Removing from the highest collected index down keeps the lower indices valid: with
        // indices 1 and 3, index 3 goes first and then 1.
        for (int i = _lstRemoveIndex.Count - 1; i >= 0; i--)
        {
            pLstWarpSet.RemoveAt(_lstRemoveIndex[i]);
        }
    }
}

public class SEHEffectWarpSet : MonoBehaviour
{
    private Vector3 m_curShaderOffset;

    private List<Material> m_lstMaterial = new List<Material>();

    private void OnEnable()
    {
        // The material scan and registration run as a coroutine each time the object is enabled.
        StartCoroutine(DelayedStart());
    }

    IEnumerator DelayedStart()
    {
        // Materials are gathered only once; later enables skip straight to applying the offset and
        // registering.
        if (m_lstMaterial.Count == 0)
        {
            ParticleSystem _ps = null;
            MeshRenderer _mr = null;
            for (int i = 0; i < transform.childCount; i++)
            {
                for (int j = 0; j < transform.GetChild(i).childCount; j++)
                {
                    // Waits one frame before inspecting each grandchild, which spreads the scan
                    // over as many frames as there are grandchildren.
                    yield return 0;
                    _ps = transform.GetChild(i).GetChild(j).GetComponent<ParticleSystem>();
                    if (_ps != null)
                    {
                        Material _mat = _ps.GetComponent<Renderer>().material;
                        if (_mat != null)
                        {
                            m_lstMaterial.Add(_mat);
                        }
                    }
                    _mr = transform.GetChild(i).GetChild(j).GetComponent<MeshRenderer>();
                    if (_mr != null)
                    {
                        Material _mat = _mr.material;
                        if (_mat != null)
                        {
                            m_lstMaterial.Add(_mat);
                        }
                    }
                }
                _ps = transform.GetChild(i).GetComponent<ParticleSystem>();
                if (_ps != null)
                {
                    Material _mat = _ps.GetComponent<Renderer>().material;
                    if (_mat != null)
                    {
                        m_lstMaterial.Add(_mat);
                    }
                }
                _mr = transform.GetChild(i).GetComponent<MeshRenderer>();
                if (_mr != null)
                {
                    Material _mat = _mr.material;
                    if (_mat != null)
                    {
                        m_lstMaterial.Add(_mat);
                    }
                }
            }
            // The scan covers grandchildren, then each child, then this object itself; particle
            // system materials come from their Renderer component.
            _ps = transform.GetComponent<ParticleSystem>();
            if (_ps != null)
            {
                Material _mat = _ps.GetComponent<Renderer>().material;
                if (_mat != null)
                {
                    m_lstMaterial.Add(_mat);
                }
            }
            _mr = transform.GetComponent<MeshRenderer>();
            if (_mr != null)
            {
                Material _mat = _mr.material;
                if (_mat != null)
                {
                    m_lstMaterial.Add(_mat);
                }
            }
        }
        // Applying the current scene offset before registering brings the set in line with offsets
        // that changed while it was disabled or still scanning.
        ChangeShaderOffset(SEHSceneManager.Instance.pVec3CurShaderOffset);
        SEHEffectWarpSetManage.Instance.AddWarpSet(this);
    }

    void Update()
    {

    }

    public void ChangeShaderOffset(Vector3 _offset)
    {
        foreach (Material _mat in m_lstMaterial)
        {
            // Every gathered material receives the offset through the "_QOffset" shader vector.
            _mat.SetVector("_QOffset", _offset);
        }
        m_curShaderOffset = _offset;
    }
}
