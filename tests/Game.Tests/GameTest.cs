using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Starts the game as the host does, in a fresh world with its own save folder; Restart() is a new process.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Unique per test instance, so no two tests ever share a save folder. Dispose deletes it.
    /// </summary>
    protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "seh-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        // This must be set before MakeSave or StartGame touch a save, so that both use this folder
        // and not a real one.
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", SaveDir);
        ResetWorld();
    }

    /// <summary>Write a save of our own making before the game starts.</summary>
    protected void MakeSave(Action<SEHPlayerData> edit)
    {
        SEHPlayerData data = new SEHPlayerData();
        // Loading first applies the edit on top of what a fresh load gives, so Save writes a full
        // record and not a bare object.
        data.Load();
        edit(data);
        data.Save();
    }

    protected void StartGame()
    {
        Program.Start();
    }

    /// <summary>Start and go from the title to the main menu.</summary>
    protected void StartToMainMenu()
    {
        StartGame();
        Do("wait 1", "click SEHAwaitPanel/Btn", "wait 2");
    }

    /// <summary>A plain (non-tutorial) run started from the main menu's Begin.</summary>
    protected void StartRun(Action<SEHPlayerData> edit = null)
    {
        // With the guide off and pGuideID 9, the run is not the tutorial. The caller's edit runs
        // last and can override both.
        MakeSave(p => { p.pIsGuide = false; p.pGuideID = 9; if (edit != null) edit(p); });
        StartToMainMenu();
        Do("click SEHMainPanel/BtnParent/Begin", "wait 1");
    }

    /// <summary>The left lane holds an obstacle in every layout: keep to it until it is hit.</summary>
    protected void KeepToTheLeftLaneUntilHit()
    {
        // The 30 swipes of 0.5 s cap the wait at about 15 s of game time. The loop stops early
        // once the runner is dead.
        for (int i = 0; i < 30 && !Runner.pCharacterLogic.IsPlayerDie(); i++)
        {
            Do("swipe left", "wait 0.5");
        }
        // This lets the death play out so the revive panel has time to appear.
        Do("wait 3");
    }

    protected static SEHCharacter Runner
    {
        get { return SEHCharacterManager.Instance.pPlayer; }
    }

    protected void Restart()
    {
        ResetWorld();
        StartGame();
    }

    protected void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Execute(line);
        }
    }

    protected string Screen
    {
        get { return EngineLoop.PrintScreen(); }
    }

    protected static T Page<T>() where T : UIBoxBase
    {
        return UIManager.Instance.GetUIPage<T>();
    }

    protected static SEHPlayerData Player
    {
        get { return SEHPlayerData.Instance; }
    }

    /// <summary>The saved data as a fresh process would load it.</summary>
    protected static SEHPlayerData LoadSaved()
    {
        SEHPlayerData data = new SEHPlayerData();
        data.Load();
        return data;
    }

    /// <summary>
    /// Clears every singleton so a test, or a Restart, begins as a new process would.
    /// </summary>
    static void ResetWorld()
    {
        EngineLoop.Reset();
        foreach (Type type in typeof(GameInterface).Assembly.GetTypes())
        {
            // A closed generic base type keeps its own static fields for each type argument, so
            // each one along the base chain is reset.
            for (Type t = type; t != null; t = t.BaseType)
            {
                // Open generic definitions have no static storage that can be set, so only closed
                // ones are reset.
                if (t.IsGenericType && !t.ContainsGenericParameters)
                {
                    ResetStatics(t);
                }
            }
            if (!type.ContainsGenericParameters)
            {
                ResetStatics(type);
            }
        }
    }

    static void ResetStatics(Type type)
    {
        foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            // Only fields named mInstance or instance count as singletons. Readonly and const
            // fields are left alone.
            if (!field.IsInitOnly && !field.IsLiteral && (field.Name == "mInstance" || field.Name == "instance"))
            {
                field.SetValue(null, null);
            }
        }
    }

    public void Dispose()
    {
        // Reset again so this test's singletons do not reach the next test, then remove its save
        // folder.
        ResetWorld();
        if (Directory.Exists(SaveDir))
        {
            Directory.Delete(SaveDir, true);
        }
    }
}
