/*
 * Manages a rival AI runner next to the player. Update counts time while no AI exists and, after
 * 25 seconds, raises a flag that CheckCreateAiPlayer consumes on its next call to build and set up
 * an AI. Update also turns coin points an AI has passed into moving coins, and sends every AI
 * running away once the player dies. IsCreateCoinAI reports whether any opened AI is in a
 * coin-making or catching mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class SEHAiManage : MonoBehaviour{


    private float m_fCreateAIPlayerDis;
    private float m_fCreateTime;

    /// <summary>
    /// Set by Update once the wait is over and cleared by CheckCreateAiPlayer, so each raise yields
    /// at most one new AI.
    /// </summary>
    private bool m_bIsCreate;

	void Start () {
	
	}

    public void CheckCreateAiPlayer(Vector3 _pos)
    {
        // During the guide the flag is not consumed, so it stays set for a later call.
        if (SEHGuideManage.Instance.IsGuideGaming()) return;
        if (m_bIsCreate)
        {
            m_bIsCreate = false;
            m_fCreateTime = 0;
            // Role ids come from the character data keys. The loop redraws until the id, as text,
            // differs from the player's model name, so the AI never uses the player's role.
            List<int> keyList = new List<int>(ConfigDataT<SEHCharacterData>.dataMap.Keys);
            string strName = string.Empty;
            while (true)
            {
                int randRoleIndex = UnityEngine.Random.Range(0, keyList.Count);
                if (SEHPlayerData.Instance.pPlayerModelName !=  keyList[randRoleIndex].ToString())
                {
                    strName = keyList[randRoleIndex].ToString();
                    break;
                }
            }
            GameObject go = SEHCharacterManager.Instance.CreateAIPlayer(strName);
            go.transform.position = new Vector3(0, 0.02f, _pos.z);
            // Takes the first entry of the AI list as the new AI; that holds when the list was
            // empty before the creation.
            SEHAIPlayer aiPlayer = (SEHAIPlayer)SEHCharacterManager.Instance.pLstAIPlayer[0].pCharacterLogic;
            aiPlayer.m_IsOpenAI = true;
            aiPlayer.m_IsWithPlayerSpeed = true;
            aiPlayer.SetBehaviorStatus(ESEHCharacterMotion.None);
            aiPlayer.SetCurAiType(SEHAIPlayer.AIType.Wait);
            // Integer Range excludes its upper bound, so this is 0 or 1: an even split between
            // Catch and CreateCoin as the mode to switch to after waiting.
            if (UnityEngine.Random.Range(0, 2) == 0)
                aiPlayer.SetChangeAiType(SEHAIPlayer.AIType.Catch);
            else
                aiPlayer.SetChangeAiType(SEHAIPlayer.AIType.CreateCoin);
            m_fCreateAIPlayerDis = 0.0f;
        }
    }


    public bool IsCreateCoinAI()
    {
        foreach (SEHCharacter sehChar in SEHCharacterManager.Instance.pLstAIPlayer)
        {
            SEHAIPlayer aiplayer = (SEHAIPlayer)sehChar.pCharacterLogic;
            if (aiplayer != null)
            {
                if (aiplayer.m_IsOpenAI)
                {
                    if (aiplayer.pChangeAiType == SEHAIPlayer.AIType.CreateCoin ||
                        aiplayer.pChangeAiType == SEHAIPlayer.AIType.Catch)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public void TestAI()
    {
    }

	// Update is called once per frame
	void Update () {
        SEHCharacter player = SEHCharacterManager.Instance.pPlayer;
        if (player == null)
        {
            return;
        }

        // The spawn wait only advances while no AI exists; while one is present the counter holds
        // its value.
        if (SEHCharacterManager.Instance.pLstAIPlayer.Count == 0)
        {
            m_fCreateTime += Time.deltaTime;
            if (m_fCreateTime >= 25)
            {
                m_bIsCreate = true;
            }
            
        }

        List<SEHCharacter> aiList = SEHCharacterManager.Instance.pLstAIPlayer;
        if (SEHSceneManager.Instance == null) return;
        if (SEHSceneManager.Instance.pItemManage == null) return;
        List<Vector3> posList = new List<Vector3>(SEHSceneManager.Instance.pItemManage.pLstCoinPos);
        bool IsRemove = false;
        foreach (Vector3 coinPos in posList)
        {
            if (IsRemove) break;
            foreach (SEHCharacter ai in aiList)
            {
                float z = ai.transform.position.z - coinPos.z; 
                // Fires when the AI is more than 5 and less than 10 units ahead of the coin point
                // along z. An AI at z 107 and a point at z 100 differ by 7 and qualify;
                // differences of 5 or 10 do not.
                if (z > 5 && z < 10f)
                {
                    GameObject coin = SEHSceneManager.Instance.pItemManage.CreateItem("ItemMoveCoin", string.Empty);
                    coin.transform.position = ai.transform.position + new Vector3(0, 2.2f, 0);
                    coin.GetComponent<ItemMoveCoin>().ChangeMoveAssignBehavior(coinPos);
                    posList.Remove(coinPos);
                    SEHSceneManager.Instance.pItemManage.pLstCoinPos.Remove(coinPos);
                    // Only one coin is handed over per frame, and returning here also skips the
                    // death check below for this frame.
                    return;
                    
                }
                
            }
            
        }
        

        if (SEHCharacterManager.Instance.pLstAIPlayer.Count != 0)
        {
            // After the player dies, each AI is set to run away, and this repeats every frame
            // while the player stays dead.
            if (player.pCharacterLogic.IsPlayerDie())
            {
                foreach (SEHCharacter ai in SEHCharacterManager.Instance.pLstAIPlayer)
                {
                    ((SEHAIPlayer)ai.pCharacterLogic).SetRunAwayAI();
                }
            }
        }
        
    }

    void LateUpdate() {
     

    }
}
