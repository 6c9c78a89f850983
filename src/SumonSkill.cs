/*
 * A SkillTwoSide whose Sumon places the left and right snake objects at their spawn points before
 * activating them, so they appear already in place.
 */
using UnityEngine;

public class SumonSkill : SkillTwoSide
{
    public GameObject snakeLeft;
    public GameObject snakeRight;
    public Transform snakePointLeft;
    public Transform snakePointRight;
    string side;

   
    public void Sumon()
    {
        snakeLeft.transform.position = snakePointLeft.position;
        snakeRight.transform.position = snakePointRight.position;
        snakeLeft.SetActive(true);
        snakeRight.SetActive(true);
    }
}
