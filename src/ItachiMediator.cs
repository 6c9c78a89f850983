using UnityEngine;

/// <summary>
/// Itachi's Mediator: SharinganSkill looks for it on the object named Itachi.
/// </summary>
public class ItachiMediator : Mediator {
}
