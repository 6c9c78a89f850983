/*
 * Level-wide counters built from EnemyInfo entries: GenEnemy counts one spawn for each entry
 * CanGenEnemy still allows, CountEnemy sums the quotas, and KillEnemy and IsLevelFinish track
 * kills against that sum.
 */
using UnityEngine;

/// <summary>
/// Enemy mix and kill count for one level. Only ids 1 and 2 are defined; any later id takes level
/// 2's mix.
/// </summary>
[System.Serializable]
public class LevelInfo
{
    public EnemyInfo[] enemies;
    int levelId;

    public int killedEnemy = 0;

    public LevelInfo(int id)
    {
        switch(id)
        {
            case 1:
                enemies = new EnemyInfo[1];
                // Level 1 has a single type with both time values at 0.8 and a quota of 10.
                enemies[0] = new EnemyInfo(1, 0.8f, 0.8f, 10);
                break;
            case 2:
            default:
                enemies = new EnemyInfo[2];
                // Example: the default mix totals 2 + 3 = 5 enemies, so IsLevelFinish turns true
                // on the fifth KillEnemy.
                enemies[0] = new EnemyInfo(1, 2, 6f, 2);
                enemies[1] = new EnemyInfo(2, 4, 8f, 3);
                break;
            
        }
    }
    public void GenEnemy()
    {
        foreach(EnemyInfo enemyInfo in enemies)
        {
            if(enemyInfo.CanGenEnemy())
            {
                enemyInfo.GenEnemy();
            }
        }
    }
    public int CountEnemy()
    {
        int number = 0;

        foreach(EnemyInfo enemyInfo in enemies)
        {
           number += enemyInfo.numberEnemyInLevel;
        }
        return number;
    }

    public void KillEnemy()
    {
        killedEnemy++;
    }

    public bool IsLevelFinish()
    {
        // The check is equality, not >=, so kills beyond the total make this false again.
        if(killedEnemy == CountEnemy())
        {
            return true;
        }
        return false;
    }
}
