using UnityEngine;

/// <summary>
/// Naruto's kyubi guard, used by NarutoHealth instead of dying while its button is ready.
/// </summary>
public class NarutoDefend : SkillTwoSide {
}
