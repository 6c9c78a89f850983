// Per-character kits. ArenaScene.Build calls Equip with the player's common parts in place (sprite,
// collider, animator, movement, throw, items) and before it adds the default AttackScript, Health,
// Skill1, Skill2 and SkillTwoSide: a kit adds its own subclasses of these (with their clip events on
// ArenaScene.PlayerAnimator) and ArenaScene fills in only what the kit left out. The HUD and the
// scene's parts are reachable through ArenaScene's static fields and helpers. The kits stand in three
// files by kind of skill: KitsRays.cs, KitsProjectiles.cs, KitsSummons.cs.
using UnityEngine;

public static partial class Kits
{
    public static void Equip(GameObject player, int character)
    {
        EquipRays(player, character);
        EquipProjectiles(player, character);
        EquipSummons(player, character);
    }

    // The kits' shared parts. A skill component with its state; Skill1, Skill2 and SkillTwoSide return
    // to idle `idle` seconds after they finish.
    static T Skill<T>(GameObject player, string state, float idle = 0.2f) where T : AbstractAction
    {
        T s = player.AddComponent<T>();
        s.nameState = state;
        if (s is Skill1 one) one.delayToReturnIdle = idle;
        if (s is Skill2 two) two.delayToReturnIdle = idle;
        if (s is SkillTwoSide side) side.delayToReturnIdle = idle;
        return s;
    }

    // The player's clip events for a state.
    static Animator Clip(string state, params (float time, string method)[] events) => Events(ArenaScene.PlayerAnimator, state, events);

    static Animator Events(Animator animator, string state, (float time, string method)[] events)
    {
        foreach (var e in events) animator.On(state, e.time, e.method);
        return animator;
    }

    // A child point at an offset, turned around if it faces back.
    static Transform Point(string name, Transform parent, float x, float y = 0, bool facingBack = false)
    {
        Transform t = Parts.Make(name, parent).transform;
        t.localPosition = new Vector3(x, y, 0);
        if (facingBack) t.localRotation = Quaternion.Euler(0, 180, 0);
        return t;
    }

    // A skill object (a scene object from Parts.Make or a Host.Prefab template): a blank sprite, a trigger
    // box of that size and, given a state, an Animator that plays it with its clip events.
    static GameObject Body(GameObject go, float w, float h, string state = null, params (float time, string method)[] events)
    {
        go.AddComponent<SpriteRenderer>().sprite = Host.Sprite(go.name, w, h);
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = true;
        if (state != null) Animate(go, state, events);
        return go;
    }

    // An Animator on a skill object, playing that state first, with its clip events.
    static Animator Animate(GameObject go, string state, params (float time, string method)[] events)
    {
        Animator animator = go.AddComponent<Animator>();
        animator.defaultState = state;
        return Events(animator, state, events);
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    // GenObjectOneTime on the player with its object 0 at that point.
    static void OneTime(GameObject player, GameObject go, Transform point)
    {
        GenObjectOneTime gen = player.AddComponent<GenObjectOneTime>();
        gen.gameobjects = new[] { go };
        gen.gameobjectTransforms = new[] { point };
    }
}
