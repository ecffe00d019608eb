/*
 * Deactivates its object once it has stayed active for hideTime seconds; ResetTime restarts the
 * countdown, for example when the object is reused.
 */
using UnityEngine;

public class HidePrefabs : MonoBehaviour
{
    public float hideTime;

    private float m_fCurHideTime;

    // Use this for initialization
    void Start()
    {

    }

    public void ResetTime()
    {
        m_fCurHideTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.activeSelf)
        {
            m_fCurHideTime += Time.deltaTime;
            if (m_fCurHideTime >= hideTime)
            {
                // Zeroed on hiding so that the next activation starts a full countdown.
                m_fCurHideTime = 0;
                gameObject.SetActive(false);
            }
        }
    }
}
