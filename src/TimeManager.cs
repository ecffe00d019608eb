/*
 * Pauses the game by setting Unity's global time scale to zero, and resumes it by setting it back
 * to one.
 */
using UnityEngine;

/// <summary>
/// 游戏暂停/恢复
/// </summary>
public class TimeManager : SingletonNoMono<TimeManager>
{
    public void GamePause()
    {
        Time.timeScale = 0;
    }

    public void GameResume()
    {
        Time.timeScale = 1;
    }
}
