/*
 * Pulls coin colliders toward the parent character while they stay in this trigger, but only while
 * that character's pIsMagnet flag is set.
 */
using UnityEngine;

public class MagnetCheck : MonoBehaviour
{
    // 磁铁：角色前方范围内（三条道）的金币飞向角色，由金币的CoinTrigger收取
    private const float PULL_SPEED = 10f;

    void OnTriggerStay(Collider other)
    {
        // The character is looked up on the parent at every call; with no parent, the pull is
        // skipped.
        SEHCharacter character = transform.parent != null ? transform.parent.GetComponent<SEHCharacter>() : null;
        if (character == null || !character.pIsMagnet || other.GetComponent<CoinTrigger>() == null)
        {
            return;
        }
        // The factor is capped at 1: with deltaTime 0.02 it is 0.2, so the coin covers 20% of the
        // remaining gap; at 0.1 or more it snaps onto the character.
        other.transform.position = Vector3.Lerp(other.transform.position, character.transform.position, Mathf.Min(1f, Time.deltaTime * PULL_SPEED));
    }
}
