/*
 * Resets rotation when enabled, then spins 5 degrees around Y every frame.
 */
using UnityEngine;

public class AutoRot : MonoBehaviour
{
    private void OnEnable()
    {
        transform.eulerAngles = Vector3.zero;
    }

    void Update()
    {
        transform.Rotate(new Vector3(0, 5, 0));
    }
}
