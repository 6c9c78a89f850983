// Helpers the scene builders share: plain objects, UI panels, labels, buttons and blank sprites.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Parts
{
    /// <summary>
    /// With a null parent the object stays a root; passing false to SetParent keeps its local
    /// position, rotation and scale rather than preserving a world pose.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// Panels start hidden unless active is true, so callers show them later with SetActive.
    /// </summary>
    public static Transform Panel(string name, Transform parent, bool active = false)
    {
        GameObject go = Host.UI(name, parent);
        go.SetActive(active);
        return go.transform;
    }

    public static Text Label(string name, Transform parent) => Host.UI(name, parent).AddComponent<Text>();

    public static Button MakeButton(string name, Transform parent, Action onClick) => MakeButton(Host.UI(name, parent), onClick);

    public static Button MakeButton(GameObject go, Action onClick)
    {
        // An Image is added only when none is there, so an Image the caller already put on the
        // object is kept.
        if (go.GetComponent<Image>() == null) go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        // onClick is read only when the button is clicked, so a null onClick throws at click time,
        // not here.
        button.onClick.AddListener(() => onClick());
        return button;
    }

    public static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        // The index is appended to the name, e.g. Sprites("coin", 3) gives coin0, coin1 and coin2;
        // a count of 0 gives an empty array and a negative count throws.
        for (int i = 0; i < count; i++) sprites[i] = Host.Sprite(name + i);
        return sprites;
    }
}
