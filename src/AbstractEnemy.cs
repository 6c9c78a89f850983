using UnityEngine;

/// <summary>
/// What the player's attacks and skills talk to on an enemy: whether it is dead, a melee death, a
/// skill death and a stun.
/// </summary>
public abstract class AbstractEnemy : AbstractAction {
	public bool isDie;

	public abstract void Dying();

	public abstract void DyingBySkill();

	public abstract void Stun();
}
