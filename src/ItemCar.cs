/*
 * Sets up a road car item: reads its speed from the param string, gathers the materials that take
 * the scene's shader offset, and then moves the car forward along its own facing while it is close
 * enough. Init collects materials from children named Obstacle, from coins spawned by an
 * ItemCarCreateCoin child, or failing those from direct child renderers, and it also initialises
 * nested ItemCar children so that shader offset changes reach them through ChangeShaderOffset. Car
 * lights are switched on only for moving cars.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemCar : SEHItemBase
{
    /// <summary>
    /// Units per second along the car's local forward axis; 0 means a parked car.
    /// </summary>
    private float m_fSpeed;

    /// <summary>
    /// Nested cars initialised by this one; they receive every shader offset passed to this car.
    /// </summary>
    private List<ItemCar> m_lstChildItemCar = new List<ItemCar>();

    private List<GameObject> m_lstCarLightObj = new List<GameObject>();

    public override void Init()
    {
        // An empty or null param gives a parked car; otherwise param must parse as an
        // invariant-culture float such as "12.5", or float.Parse throws.
        if (string.IsNullOrEmpty(param))
        {
            m_fSpeed = 0f;
        }
        else
        {
            m_fSpeed = float.Parse(param, System.Globalization.CultureInfo.InvariantCulture);
        }
        MeshRenderer _mr = null;
        // Collection runs only while the material list is still empty, so a second call to Init
        // does not add the same materials again.
        if (m_lstMaterial.Count == 0)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform _child_obstacle = transform.GetChild(i).name == "Obstacle" ? transform.GetChild(i) : null;
                if (_child_obstacle != null)
                {
                    for (int j = 0; j < _child_obstacle.childCount; j++)
                    {
                        _mr = _child_obstacle.GetChild(j).GetComponent<MeshRenderer>();
                        if (_mr != null)
                        {
                            Material _mat = _mr.material;
                            if (_mat != null)
                            {
                                m_lstMaterial.Add(_mat);
                            }
                        }
                    }
                }
                Transform _child_coin = transform.GetChild(i).name == "Coin" ? transform.GetChild(i) : null;
                if (_child_coin != null)
                {
                    ItemCarCreateCoin _itemCarCreateCoin = _child_coin.GetComponent<ItemCarCreateCoin>();
                    if (_itemCarCreateCoin != null)
                    {
                        // ItemCarCreateCoin.Init spawns its coins only on its first call and
                        // returns the same cached list afterwards, so calling it in both the loop
                        // condition and the body creates no extra coins.
                        for (int j = 0; j < _itemCarCreateCoin.Init().Count; j++)
                        {
                            m_lstMaterial.Add(_itemCarCreateCoin.Init()[j]);
                        }
                    }
                }
                ItemCar _itemCar = transform.GetChild(i).GetComponent<ItemCar>();
                if (_itemCar != null)
                {
                    _itemCar.Init();
                    m_lstChildItemCar.Add(_itemCar);
                }

                ItemCarLight _itemCarLight = transform.GetChild(i).GetComponent<ItemCarLight>();
                if (_itemCarLight != null)
                {
                    m_lstCarLightObj.Add(_itemCarLight.gameObject);
                }
            }
        }
        // Fallback for cars with no Obstacle or Coin children: take materials straight from the
        // direct children's mesh renderers.
        if (m_lstMaterial.Count == 0)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                _mr = transform.GetChild(i).GetComponent<MeshRenderer>();
                if (_mr != null)
                {
                    Material _mat = _mr.material;
                    if (_mat != null)
                    {
                        m_lstMaterial.Add(_mat);
                    }
                }
                ItemCarLight _itemCarLight = transform.GetChild(i).GetComponent<ItemCarLight>();
                if (_itemCarLight != null)
                {
                    m_lstCarLightObj.Add(_itemCarLight.gameObject);
                }
            }
        }
        // Lights follow the raw parsed speed, so a parked car has all its lights hidden.
        foreach (GameObject _carLight in m_lstCarLightObj)
        {
            if (m_fSpeed == 0)
            {
                _carLight.SetActive(false);
            }
            else
            {
                _carLight.SetActive(true);
            }
        }
        ChangeShaderOffset(SEHSceneManager.Instance.pVec3CurShaderOffset);
        // Reactivates the coins under the first child that has a direct child named Coin, then
        // stops searching.
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform _child = transform.GetChild(i).Find("Coin");
            if (_child != null)
            {
                for (int j = 0; j < _child.childCount; j++)
                {
                    _child.GetChild(j).gameObject.SetActive(true);
                }
                break;
            }
        }

        // Scaled last, after the light decision: a speed of 10 with a coefficient of 1.5 gives 15
        // units per second, and 0 stays 0.
        m_fSpeed = m_fSpeed * (SEHCharacterManager.Instance.pPlayer.pCharacterLogic.GetSpeedCoefficient());

    }

    public override void Update()
    {
        base.Update();
    }

    public override void Trigger(Vector3 _dis)
    {
        base.Trigger(_dis);
        // No movement while the player's behavior is stopped, though base.Trigger has already run.
        if (SEHCharacterManager.Instance.pPlayer.pCharacterLogic.IsStopBehavior())
        {
            return;
        }
        // Moves only when the z of the passed distance is at most 150; the step is speed times
        // frame time rotated into the car's facing, so at 15 units per second and 60 frames per
        // second each call advances about 0.25 units.
        if (m_fSpeed != 0 && _dis.z <= 150)
        {
            transform.position = transform.position + transform.rotation * (new Vector3(0, 0, m_fSpeed * Time.deltaTime));
        }
    }

    public override void ChangeShaderOffset(Vector3 _offset)
    {
        base.ChangeShaderOffset(_offset);
        // Recursing through nested cars keeps a whole car group on the same offset.
        for (int i = 0; i < m_lstChildItemCar.Count; i++)
        {
            m_lstChildItemCar[i].ChangeShaderOffset(_offset);
        }
    }
}
