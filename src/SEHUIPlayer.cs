/*
 * Shows or hides every effect object assigned in showEffObj together.
 */
using UnityEngine;

public class SEHUIPlayer : MonoBehaviour
{
    public GameObject[] showEffObj;

    void Start()
    {

    }

    void Update()
    {

    }

    public void ActiveShowEffect(bool _active)
    {
        for (int i = 0; i < showEffObj.Length; i++)
        {
            showEffObj[i].SetActive(_active);
        }
    }
}
