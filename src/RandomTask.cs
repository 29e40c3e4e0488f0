/*
 * Base for the tasks kept in GameData.healthList. Begin registers the task once. The static Send
 * methods pass each game event to every registered task and drop any task whose IsDone is true
 * right after it handles the event. UpdateTips writes text to the hero's tip label. The base
 * IsDone returns true, so a subclass that does not override it is removed after the first event it
 * receives.
 */
using System;
using UnityEngine;

public class RandomTask
{
    public virtual void Begin()
    {
        AddTask();
    }

    public virtual bool IsDone()
    {
        return true;
    }

    public virtual void OnStepCount() { }

    public virtual void OnMonsterDied(MonsterBase monster) { }

    public virtual void OnLoadNewLevel() { }

    public virtual void OnLoadedNewLevel() { }

    public void RemoveSelf()
    {
        GameData.healthList.Remove(this);
    }

    public void AddTask()
    {
        // The Contains check keeps a task from being registered twice when Begin runs again.
        if (!GameData.healthList.Contains(this))
        {
            GameData.healthList.Add(this);
        }
    }

    #region helper 静态函数

    public static void UpdateTips(string tip)
    {
        Hero hero = Hero.GetInstance();
        if (hero)
        {
            hero.tipsLabel.text = tip;
        }
    }

    public static void SendStepCount()
    {
        for (int i = 0; i < GameData.healthList.Count; ++i)
        {
            RandomTask randomTask = GameData.healthList[i];
            randomTask.OnStepCount();
            if (randomTask.IsDone())
            {
                randomTask.RemoveSelf();
                // Stepping i back after a removal makes the loop revisit this index, which now
                // holds the next task; without it, that task would be skipped.
                --i;
            }
        }
    }

    public static void SendMonsterBeDied(MonsterBase monster)
    {
        for (int i = 0; i < GameData.healthList.Count; ++i)
        {
            RandomTask randomTask = GameData.healthList[i];
            randomTask.OnMonsterDied(monster);
            if (randomTask.IsDone())
            {
                randomTask.RemoveSelf();
                --i;
            }
        }
    }

    public static void SendLoadNewLevel()
    {
        for (int i = 0; i < GameData.healthList.Count; ++i)
        {
            RandomTask randomTask = GameData.healthList[i];
            randomTask.OnLoadNewLevel();
            if (randomTask.IsDone())
            {
                randomTask.RemoveSelf();
                --i;
            }
        }
    }

    public static void SendLoadedNewLevel()
    {
        for (int i = 0; i < GameData.healthList.Count; ++i)
        {
            RandomTask randomTask = GameData.healthList[i];
            randomTask.OnLoadedNewLevel();
            if (randomTask.IsDone())
            {
                randomTask.RemoveSelf();
                --i;
            }
        }
    }
    #endregion
}
