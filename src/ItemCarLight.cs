/*
 * Keeps the light's Animator off until the player first comes within 65 units, then enables it;
 * this class never turns it off again.
 */
using UnityEngine;

public class ItemCarLight : MonoBehaviour
{
    private Animator animator = null;

    // Use this for initialization
    void Start()
    {
        animator = transform.GetComponent<Animator>();
        animator.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Skips the check until a player exists.
        if (SEHCharacterManager.Instance.pPlayer == null)
        {
            return;
        }
        if (animator != null && !animator.enabled)
        {
            if (Vector3.Distance(this.transform.position, SEHCharacterManager.Instance.pPlayer.transform.position) < 65f)
            {
                animator.enabled = true;
            }
        }
    }
}
