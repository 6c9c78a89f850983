/*
 * When disabled, moves the first four sticks back to their matching original transforms, so both
 * arrays need at least four entries.
 */
using UnityEngine;

public class HokageStick : MonoBehaviour {
    public GameObject[] sticks;
    public Transform[] stickOrigionalTransforms;
    private void OnDisable()
    {
        for (int i = 0; i < 4; i++)
        {
            sticks[i].transform.position = stickOrigionalTransforms[i].position;
        }
    }
}
