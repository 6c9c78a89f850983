using UnityEngine;

/// <summary>
/// Kabuto's health; isTeleport is set while he teleports, when leaving the view counts as a kill.
/// </summary>
public class KabutoHealth : EnemyHealth {
	public bool isTeleport;
}
