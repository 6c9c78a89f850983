/*
 * On enable, moves the element to last sibling so it draws over its siblings.
 */
using UnityEngine;

public class MoveToFirstScript : MonoBehaviour {
    void OnEnable()
    {
        gameObject.GetComponent<RectTransform>().SetAsLastSibling();
    }
}
