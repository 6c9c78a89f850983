/*
 * Drives the enemy waves. Every frame it asks the current LevelInfo which enemy kinds may spawn
 * and starts a delayed coroutine for each one. Once the level reports it is finished, it advances
 * to a new LevelInfo. GenEnemy places each enemy deltaX to the right or left of the player, at the
 * spawner's starting height.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public static Spawner instance;
    public float rate = 1;

    public Transform[] spawnPoints;
    public int currentLevel;
    public GameObject[] enemies;
    public LevelInfo level;
    public bool isLevelComplete;
    Vector3 spawnPosition;
    Vector3 originalPosition;
    public float deltaX;
    public Transform player;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        currentLevel = 1;
        level = new LevelInfo(currentLevel);
        isLevelComplete = false;
        originalPosition = transform.position;
    }

    void Update()
    {
        GenAllEnemy();
    }

    public void GenAllEnemy()
    {
        foreach (EnemyInfo enemyInfo in level.enemies)
        {

            if (enemyInfo.CanGenEnemy())
            {
                // isSpawnming is set before the coroutine starts and cleared in GenEnemy, which
                // marks a spawn as pending during the random delay.
                enemyInfo.isSpawnming = true;
                StartCoroutine(SpawnObject(enemyInfo.GetType(), enemyInfo.timeMin, enemyInfo.timeMax));
                enemyInfo.GenEnemy();
            }
        }
        if (level.IsLevelFinish())
            NextLevel();
    }
    public void NextLevel()
    {
        currentLevel++;
        level = new LevelInfo(currentLevel);
        Debug.Log("wave" + currentLevel);
    }

    public void KillEnemy()
    {
        level.KillEnemy();
    }


    IEnumerator SpawnObject(int type, float timeMin, float timeMax)
    {
        // Float Random.Range picks a delay between timeMin and timeMax.
        float delay = Random.Range(timeMin, timeMax);
        yield return new WaitForSeconds(delay);
        GenEnemy(type);
    }

    public void GenEnemy(int type)
    {
        int point = Random.Range(0, spawnPoints.Length);
        // Point 0 spawns on the right and point 1 on the left; for example, player x 5 and deltaX
        // 10 give x 15 or -5. Any other index keeps the previous spawnPosition.
        if (point == 0)
        {
            spawnPosition = new Vector3(player.position.x + deltaX, originalPosition.y, originalPosition.z);
        }
        else if (point == 1)
        {
            spawnPosition = new Vector3(player.position.x - deltaX, originalPosition.y, originalPosition.z);
        }
        // type is 1-based: type 1 uses enemies[0] and clears level.enemies[0], so both arrays must
        // share the same order.
        GameObject enemy = Instantiate(enemies[type - 1], spawnPosition, spawnPoints[point].rotation);
        // Enemies from the right side get "right" and enemies from the left get "left", passed
        // through SetSide.
        enemy.SendMessage("SetSide", point == 0 ? "right" : "left");
        level.enemies[type - 1].isSpawnming = false;
    }
}
