/*
 * Keeps a strip of background tiles around the player. Awake picks one of seven sprite types, and
 * Start applies it to the listed tiles and measures the tile width from the first tile's bounds.
 * Each physics step removes tiles whose centre is more than one width from the player, and adds a
 * tile on a side once the player passes that side's outermost centre. Every tile shares
 * backGroundY and the chosen type, and currentBackgrounds must hold at least one tile at start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GeneratorBackgroundScript : MonoBehaviour
{
    public GameObject background;
    public Transform player;
    public List<GameObject> currentBackgrounds;
    public float backGroundY;
    /// <summary>
    /// Start replaces this default with the first tile's rendered width. The value sets both the
    /// spacing between tiles and the removal distance.
    /// </summary>
    private float screenWidth = 11.15702f;
    public int typeBackground;
    public int numBackground;
    public float scaleBackground;
    private void Awake()
    {
        numBackground = 7;
        // Integer Random.Range excludes the upper bound, so typeBackground is 0 to 6.
        typeBackground = UnityEngine.Random.Range(0, numBackground);
    }
    // Use this for initialization
    void Start()
    {
        float height = 2f * Camera.main.orthographicSize;
        SetBackground();
        // Reads the first listed tile, so the list must be non-empty before Start.
        screenWidth = currentBackgrounds[0].GetComponent<SpriteRenderer>().bounds.size.x;
    }
    // Update is called once per frame
    void FixedUpdate()
    {
        GenerateBackgroundIfRequired();
    }
    private void AddBackgroundRight(float maxX)
    {
        GameObject newBackground = Instantiate(background);
        newBackground.GetComponent<BackgroundScript>().SetSprite(typeBackground);
        float widthOfBackground = screenWidth;
        // The new tile's centre goes one width past the rightmost centre, so neighbouring tiles
        // abut. For example, maxX 10 with width 11.16 gives 21.16.
        float spawnX = maxX + widthOfBackground;
        newBackground.transform.position = new Vector3(spawnX, backGroundY, 0);
        currentBackgrounds.Add(newBackground);
    }
    private void AddBackgroundLeft(float minX)
    {
        GameObject newBackground = Instantiate(background);
        newBackground.GetComponent<BackgroundScript>().SetSprite(typeBackground);
        float widthOfBackground = screenWidth;
        float spawnX = minX - widthOfBackground;
        newBackground.transform.position = new Vector3(spawnX, backGroundY, 0);
        currentBackgrounds.Add(newBackground);
    }
    private void GenerateBackgroundIfRequired()
    {
        List<GameObject> bgsToRemove = new List<GameObject>();
        float playerX = player.position.x;//Vi tri hien tai cua player
        foreach (GameObject background in currentBackgrounds)
        {
            // A tile is marked when its centre lies more than one width from the player. For
            // example, with the player at 30 and width 11.16, centres between 18.84 and 41.16 are
            // kept.
            if (background.transform.position.x < playerX - screenWidth)
            {
                bgsToRemove.Add(background);
            }
            if (background.transform.position.x > playerX + screenWidth)
            {
                bgsToRemove.Add(background);
            }
        }
        // If the player is left of the leftmost centre, a tile is added on that side.
        float minX = GetMinBackgroundPosition();
        // Min and max are taken before removal, so they can include tiles being destroyed in this
        // same step.
        float maxX = GetMaxBackgroundPosition();
        if (minX > playerX)
        {
            AddBackgroundLeft(minX);
        }
        if (maxX < playerX)
        {
            AddBackgroundRight(maxX);
        }
        //Remove bg cu
        foreach (GameObject bg in bgsToRemove)
        {
            currentBackgrounds.Remove(bg);
            Destroy(bg);
        }
    }
    public float GetMaxBackgroundPosition()
    {
        // Starts from the first element, so it throws if the list is empty.
        float max = currentBackgrounds[0].transform.position.x;
        foreach (GameObject bg in currentBackgrounds)
        {
            if (bg.transform.position.x > max)
            {
                max = bg.transform.position.x;
            }
        }
        return max;
    }
    public float GetMinBackgroundPosition()
    {
        float min = currentBackgrounds[0].transform.position.x;
        foreach (GameObject bg in currentBackgrounds)
        {
            if (bg.transform.position.x < min)
            {
                min = bg.transform.position.x;
            }
        }
        return min;
    }
    public void SetBackground()
    {
        foreach (GameObject background in currentBackgrounds)
        {
            // Covers only tiles already in the list; tiles added later get the type in
            // AddBackgroundLeft or AddBackgroundRight.
            background.GetComponent < BackgroundScript >().SetSprite(typeBackground);
        }
    }
}
