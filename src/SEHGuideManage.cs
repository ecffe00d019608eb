/*
 * Drives the tutorial: each method checks that the tutorial is on and that the player's saved step
 * number, pGuideID, matches its step, then gets the guide panel page from the current game state,
 * shows it and opens the panel type for that step. Step 0 opens the first-game panel, step 1 the
 * slide prompts and the revive panel, step 2 the settlement panel, steps 3 to 5 the main task
 * panels, step 6 the mineral panels, step 7 the upgrade panel and step 8 the end panel. This class
 * never advances pGuideID; it only resets it on a midway quit.
 */
using UnityEngine;

public class SEHGuideManage
{
    #region Instance

    private static object mLock = new object();
    private static SEHGuideManage mInstance = null;

    public static SEHGuideManage Instance
    {
        get
        {
            // Creation is locked so that concurrent first calls share one instance.
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new SEHGuideManage();
                }
            }

            return mInstance;
        }
    }

    #endregion
    //=======================================================================

    public bool InSlideGuide(GuidePanelType _guidePanelType)
    {
        // Only step 1 handles slides; in any other step, or with the tutorial off, the answer is
        // false and the panel's state is not changed.
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 1)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            // A slide counts only when the panel is waiting for exactly this type, for example
            // SlideRightGuide for a right drag; the panel's type is then reset, the prompt closed
            // and the panel hidden before returning true.
            if (_guidePanel.pGuidePanelType == _guidePanelType)
            {
                _guidePanel.ResetGuidePanelType();
                _guidePanel.CloseSlideGuide();
                _guidePanel.Hide();

                return true;
            }
        }
        return false;
    }

    public void OpenSlideGuide(GuidePanelType _guidePanelType)
    {
        // Shows the prompt asking for the given slide; InSlideGuide closes it once the player
        // performs that slide.
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 1)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            _guidePanel.Show();
            _guidePanel.OpenGuidePanel(_guidePanelType);
        }
    }

    public void OpenGuideFirstGame()
    {
        // Runs only in step 0, before any slide prompts of step 1.
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 0)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            _guidePanel.Show();
            _guidePanel.OpenGuidePanel(GuidePanelType.FirstGame);
        }
    }

    public void OpenGuideRevive()
    {
        // Shares step 1 with the slide prompts.
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 1)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            _guidePanel.Show();
            _guidePanel.OpenGuidePanel(GuidePanelType.RevivePanel);
        }
    }

    public void OpenGuideSettlement()
    {
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 2)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            _guidePanel.Show();
            _guidePanel.OpenGuidePanel(GuidePanelType.SettlementPanel);
        }
    }

    public bool IsGuideGaming()
    {
        if (SEHPlayerData.Instance.pIsGuide)
        {
            // Steps 0 to 3 count as in-game tutorial; steps 4 and above return false.
            if (SEHPlayerData.Instance.pGuideID == 0 || SEHPlayerData.Instance.pGuideID == 1 || SEHPlayerData.Instance.pGuideID == 2 || SEHPlayerData.Instance.pGuideID == 3)
            {
                return true;//新手引导进行中
            }
        }
        return false;
    }

    public void GameQuitMidway()//中途退出游戏
    {
        if (SEHPlayerData.Instance.pIsGuide)
        {
            // Only steps 0 to 2 are rolled back: the player restarts the tutorial from step 0 with
            // one revive pill, and the change is saved at once; step 3 and later are kept.
            if (SEHPlayerData.Instance.pGuideID == 0 || SEHPlayerData.Instance.pGuideID == 1 || SEHPlayerData.Instance.pGuideID == 2)
            {
                SEHPlayerData.Instance.pRevivePillCount = 1;
                SEHPlayerData.Instance.pGuideID = 0;
                SEHPlayerData.Instance.Save();
            }
        }
    }

    #region 主线任务

    public bool IsGuideSettlement()//引导到结算面板
    {
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 2)
        {
            return true;
        }
        return false;
    }

    public void OpenGoonMainPanel()//引导叠加界面
    {
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 3)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            _guidePanel.Show();
            _guidePanel.OpenGuidePanel(GuidePanelType.GoonMainPanel);
        }
    }

    public void OpenMainGuideTask()//任务提示界面
    {
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 4)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            _guidePanel.Show();
            _guidePanel.OpenGuidePanel(GuidePanelType.MainGuideTask);
        }
    }

    public void OpenTaskClose()//关闭任务界面
    {
        // Step 5 opens two different panels, TaskClose here and MainGuideLevel below; which one
        // appears depends on which method the caller invokes.
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 5)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            _guidePanel.Show();
            _guidePanel.OpenGuidePanel(GuidePanelType.TaskClose);
        }
    }

    public void OpenMainGuideLevel()//关卡界面
    {
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 5)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            _guidePanel.Show();
            _guidePanel.OpenGuidePanel(GuidePanelType.MainGuideLevel);
        }
    }

    public void OpenMainGuideUpgrade()//升级界面
    {
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 7)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            _guidePanel.Show();
            _guidePanel.OpenGuidePanel(GuidePanelType.MainGuideUpgrade);
        }
    }

    public void OpenGuideEnd()
    {
        // Step 8 is the last step this class opens a panel for.
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 8)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            _guidePanel.Show();
            _guidePanel.OpenGuidePanel(GuidePanelType.EndPanel);
        }
    }

    #endregion
    //=======================================================================

    #region 矿产系统

    public void OpenMainGuideMineral()//引导到矿产商店
    {
        // All four mineral methods share step 6 and differ only in the panel type they open.
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 6)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            _guidePanel.Show();
            _guidePanel.OpenGuidePanel(GuidePanelType.MainGuideMineral);
        }
    }

    public void OpenMineralPanel()//矿产介绍
    {
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 6)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            _guidePanel.Show();
            _guidePanel.OpenGuidePanel(GuidePanelType.MineralPanel);
        }
    }

    public void OpenMineralGain()//矿产获取
    {
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 6)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            _guidePanel.Show();
            _guidePanel.OpenGuidePanel(GuidePanelType.MineralGain);
        }
    }

    public void OpenMineralClose()//关闭界面
    {
        if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 6)
        {
            SEHGuidePanel _guidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGuidePanel>();
            _guidePanel.Show();
            _guidePanel.OpenGuidePanel(GuidePanelType.MineralClose);
        }
    }

    #endregion
    //=======================================================================
}
