/*
 * Spawn counter for one enemy type in a level: the constructor stores the type id, the time range
 * and the quota, and GenEnemy counts each spawn. CanGenEnemy allows another spawn only while
 * isSpawnming is false and the count is below the quota, and IsGenComplete reports when the count
 * equals the quota.
 */
using UnityEngine;

[System.Serializable]
public class EnemyInfo
{
    int id;
    public float timeMin;
    public float timeMax;
    public int numberEnemyInLevel;
    public int currentEnemyGened;
    public bool isSpawnming;

    public EnemyInfo(int id, float timeMin, float timeMax, int numberEnemyInLevel)
    {
        this.id = id;
        this.timeMin = timeMin;
        this.timeMax = timeMax;
        this.numberEnemyInLevel = numberEnemyInLevel;
        isSpawnming = false;
    }

    public bool CanGenEnemy()
    {
        if(!isSpawnming)
        {
            if(currentEnemyGened < numberEnemyInLevel)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    public bool IsGenComplete()
    {
        if(currentEnemyGened == numberEnemyInLevel)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The new modifier hides object.GetType, so the int id is returned only through an
    /// EnemyInfo-typed reference.
    /// </summary>
    public new int GetType()
    {
        return id;
    }

    public void GenEnemy()
    {
        currentEnemyGened++;
    }
}
