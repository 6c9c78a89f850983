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
}
