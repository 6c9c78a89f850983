/*
 * Places objects at matching transforms by a shared index i, valid in both arrays: GenObject
 * spawns a new copy there, while ShowObject moves the existing object and activates it.
 */
using UnityEngine;

public class GenObjectOneTime : MonoBehaviour
{
    public GameObject[] gameobjects;
    public Transform[] gameobjectTransforms;
    public void GenObject(int i)
    {
        Instantiate(gameobjects[i], gameobjectTransforms[i].position, gameobjectTransforms[i].rotation);
    }

    public void ShowObject(int i)
    {
        gameobjects[i].transform.position = gameobjectTransforms[i].position;
        gameobjects[i].transform.rotation = gameobjectTransforms[i].rotation;
        gameobjects[i].SetActive(true);
    }
}
