// Projectile kits: the character's skill script, the objects it shows or throws (scene objects it
// enables, or Host.Prefab templates it instantiates) with their colliders, clips and clip events, and
// the player's clip events for the skill state. Points are children of the player, so they turn with it.
using UnityEngine;
using UnityEngine.UI;

public static partial class Kits
{
    /// <summary>
    /// Equip calls this for every character id, so ids without a case add nothing here and
    /// ArenaScene's defaults fill those slots. Each case adds the skill script under its state
    /// name, the player's clip events for that state, and the skill object with its size, clip and
    /// behaviour fields set before the skill can use it.
    /// </summary>
    static void EquipProjectiles(GameObject player, int character)
    {
        Transform p = player.transform;
        switch (character)
        {
            case 5: // Temari: a wind blast pushes through the enemies ahead (NejiPushCharka, shown by FireSkill).
            {
                // The skill's InitFireBall event fires 0.3 s into the player's WindBlast clip; the
                // wind's own Push clip then has its own Jump (0.3 s) and Disable (1 s) events.
                FireSkill s = Skill<FireSkill>(player, "WindBlast");
                Clip("WindBlast", (0.3f, "InitFireBall"), (0.9f, "FinishSkillAttack1"));
                GameObject wind = Body(Parts.Make("WindBlast"), 2, 2, "Push", (0.3f, "Jump"), (1f, "Disable"));
                NejiPushCharka push = wind.AddComponent<NejiPushCharka>();
                push.directionControl = player.GetComponent<DirectionControl>();
                push.fireBallPoint = Point("WindPoint", p, 1);
                push.moveSpeed = 4;
                push.deltaX = 1;
                // The wind is a scene object, so it starts inactive and is set up before anything
                // can enable it; cases 19 and 30 do the same with their fire objects.
                wind.SetActive(false);
                s.fireBall = wind;
                break;
            }
            case 6: // Kankuro: a smoke puff thrown ahead lets out the puppet (ThrowOtherItem, Smoke and its clone).
            {
                // The default idle argument gives this Skill1 a 0.2 s return to idle, unlike the
                // ray kits' 0.
                Skill<Skill1>(player, "Puppet");
                Clip("Puppet", (0.2f, "ThrowFireBall"), (0.6f, "FinishSkillAttack1"));
                GameObject smoke = Body(Host.Prefab("PuppetSmoke"), 1, 2, "Smoke", (0.2f, "InitClone"), (1.2f, "Destroy"));
                Smoke puff = smoke.AddComponent<Smoke>();
                puff.isActive = false;
                GameObject puppet = Body(Parts.Make("Karasu"), 1, 2, "Attack", (0.8f, "DeActive"));
                // With worldPositionStays false the puppet keeps its local offset from the smoke,
                // so it travels with the smoke template rather than staying at the world origin.
                puppet.transform.SetParent(smoke.transform, false);
                puppet.AddComponent<WaterDragon>().moveSpeed = 4;
                // The puppet stays inactive as the smoke's clone; puff.isActive is also cleared
                // before the throw.
                puppet.SetActive(false);
                puff.clone = puppet;
                // The smoke is thrown from a point 1 unit ahead of the player at the player's
                // height.
                Thrower(player, smoke, 1, 0);
                break;
            }
            case 8: // Gaara: in slow motion a sand wave rolls out (SkillObjectOnePiece), which sets time back.
            {
                BlackWaterDragonSkill s = Skill<BlackWaterDragonSkill>(player, "SandWave");
                Clip("SandWave", (0.05f, "Slowmotion"), (0.1f, "MakeJustsuSound"), (0.2f, "InitBlackDragon"), (0.5f, "FinishSkillAttack1"));
                s.blackDragonPoint = Point("SandPoint", p, 1);
                // The wave is a Host.Prefab template and is not deactivated here, unlike the scene
                // objects in cases 5, 19 and 30.
                GameObject wave = Body(Host.Prefab("SandWave"), 1.5f, 2, "Wave", (0.05f, "MakeSumonSound"), (0.2f, "NormalTimeScaleSkillObject"),
                    (1.5f, "Remove"));
                SkillObjectOnePiece one = wave.AddComponent<SkillObjectOnePiece>();
                one.moveSpeedX = 5;
                one.rayOrighinal = wave.transform;
                one.rayLength = 1;
                one.isAttacking = true;
                s.blackDragon = wave;
                break;
            }
            case 15: // Kyubi: the tailed-beast bomb charges, then rolls out (BeastBomb, BombBeastObject).
            {
                BeastBomb s = Skill<BeastBomb>(player, "BeastBomb");
                Clip("BeastBomb", (0.1f, "StartWaterDragon"), (0.6f, "GenDragon"));
                s.waterDragonPoint = Point("BombPoint", p, 1);
                // No move speed is set on the bomb. Its Charge clip calls EnableMove at 0.3 s and
                // Remove at 2.5 s, and the player's clip spawns it at 0.6 s.
                GameObject bomb = Body(Host.Prefab("BeastBomb"), 1, 1, "Charge", (0.3f, "EnableMove"), (2.5f, "Remove"));
                bomb.AddComponent<BombBeastObject>();
                s.waterDragon = bomb;
                break;
            }
            case 19: // Jiraiya: a flame bullet burns along the ray ahead (FireSkill, FireBallScript).
            {
                FireSkill s = Skill<FireSkill>(player, "FireSkill");
                Clip("FireSkill", (0.1f, "MakeKatumSound"), (0.3f, "InitFireBall"), (1.2f, "FinishSkillAttack1"));
                GameObject ball = Body(Parts.Make("FireBall"), 3, 1, "Burn", (0.9f, "Hide"));
                FireBallScript fire = ball.AddComponent<FireBallScript>();
                fire.directionControl = player.GetComponent<DirectionControl>();
                fire.fireBallPoint = Point("FireBallPoint", p, 2);
                ball.SetActive(false);
                s.fireBall = ball;
                break;
            }
            case 22: // Tobirama: a water dragon flies ahead (WaterDragonSkill, WaterDragon).
            {
                WaterDragonSkill s = Skill<WaterDragonSkill>(player, "WaterDragon");
                Clip("WaterDragon", (0.1f, "MakeHandSealSound"), (0.4f, "GenDragon"), (0.7f, "FinishSkillAttack1"));
                s.waterDragonPoint = Point("DragonPoint", p, 1);
                s.waterDragon = Body(Host.Prefab("WaterDragon"), 2, 1.5f, "Fly", (1.5f, "Remove"));
                s.waterDragon.AddComponent<WaterDragon>().moveSpeed = 8;
                break;
            }
            case 26: // Zabuza: time slows while he strikes, then his water dragon flies (SwordSkill).
            {
                SwordSkill s = Skill<SwordSkill>(player, "SwordSkill");
                // PauseTime at 0.15 s and ResumeTime at 0.25 s give a 0.1 s window of clip time.
                // FinishSKill and FinishSkillAttack1 share the 0.6 s mark.
                Clip("SwordSkill", (0.05f, "StartWaterDragon"), (0.1f, "MakeSwordThrowSound"), (0.15f, "PauseTime"), (0.25f, "ResumeTime"),
                    (0.4f, "GenDragon"), (0.6f, "FinishSKill"), (0.6f, "FinishSkillAttack1"));
                s.waterDragonPoint = Point("DragonPoint", p, 1);
                s.waterDragon = Body(Host.Prefab("SwordDragon"), 2, 1.5f, "Fly", (1.2f, "DeActive"));
                s.waterDragon.AddComponent<WaterDragon>().moveSpeed = 8;
                break;
            }
            case 29: // Minato: a shadow kunai cuts through, sticks in the ground and explodes (ShadowKunai).
            {
                Skill<Skill2>(player, "ShadowKunai");
                Clip("ShadowKunai", (0.2f, "ThrowFireBall"), (0.5f, "FinishSkillAttack2"));
                GameObject kunai = Body(Host.Prefab("ShadowKunai"), 0.4f, 0.2f, "Fly");
                // The collider is made solid again after Body so it can collide with the
                // non-trigger Ground box built below.
                kunai.GetComponent<BoxCollider2D>().isTrigger = false;
                // On returns the animator, so the two states' events chain: OnGround calls
                // ManualExplosion at 0.3 s, then Explosion calls Hide at 0.4 s.
                kunai.GetComponent<Animator>().On("OnGround", 0.3f, "ManualExplosion").On("Explosion", 0.4f, "Hide");
                kunai.AddComponent<ItemScript>(); // takes the thrower's direction; the kunai moves itself
                ShadowKunai sk = kunai.AddComponent<ShadowKunai>();
                sk.moveSpeedX = 6;
                // With speeds 6 and -3 together the kunai drops 1 unit for every 2 it moves
                // forward.
                sk.moveSpeedY = -3;
                // Both origins start at the kunai itself; the ground origin sits 0.5 above its
                // centre.
                sk.flyOrigion = sk.currentOrigion = kunai.transform;
                sk.onGroundOrigion = Point("GroundOrigin", kunai.transform, 0, 0.5f);
                sk.length = sk.origionLength = 1.5f;
                sk.delayTime = 1;
                // The kunai leaves 0.6 ahead and 0.5 above the player.
                Thrower(player, kunai, 0.6f, 0.5f);
                GameObject ground = Parts.Make("Ground");
                ground.tag = "Ground";
                // The 40-wide, 1-tall box centred at y -1.6 has its top surface at y -1.1.
                ground.transform.position = new Vector3(0, -1.6f, 0);
                ground.AddComponent<BoxCollider2D>().size = new Vector2(40, 1);
                // This HUD control gets its own fill image and two buttons wired to its ThrowLeft
                // and ThrowRight.
                MinatoKunaiButton button = Host.UI("MinatoKunaiButton", ArenaScene.Hud).AddComponent<MinatoKunaiButton>();
                button.foreGround = Host.UI("Fill", button.transform).AddComponent<Image>();
                Parts.MakeButton("MinatoThrowLeft", button.transform, button.ThrowLeft);
                Parts.MakeButton("MinatoThrowRight", button.transform, button.ThrowRight);
                break;
            }
            case 30: // Itachi (reanimated): Amaterasu burns in front of him (AmaterasuSkill, AmaterasuFire).
            {
                AmaterasuSkill s = Skill<AmaterasuSkill>(player, "Amaterasu");
                Clip("Amaterasu", (0.1f, "StarAmaterasuSkill"), (0.4f, "InitAmaterasu"), (0.8f, "FinishSkillAttack1"));
                // The two points sit 1.5 on either side of the player, one per facing direction.
                s.amaterasuPointRight = Point("AmaterasuPointRight", p, 1.5f);
                s.amaterasuPointLeft = Point("AmaterasuPointLeft", p, -1.5f);
                // The Amaterasu state has no events; only the AmaterasuEnd state hides the fire.
                GameObject fire = Body(Parts.Make("AmaterasuFire"), 2, 2, "Amaterasu");
                fire.GetComponent<Animator>().On("AmaterasuEnd", 0.5f, "Hide");
                fire.AddComponent<AmaterasuFire>();
                fire.SetActive(false);
                s.amaterasuFire = fire;
                break;
            }
            case 32: // Naruto: a Rasenshuriken that explodes on the first enemy (ExplosionSkillObject), and
                     // a Great Rasengan thrown ahead (ThrowOtherItem, GreatRaseganObject).
            {
                BlackWaterDragonSkill s = Skill<BlackWaterDragonSkill>(player, "Rasenshuriken");
                Clip("Rasenshuriken", (0.1f, "MakeJustsuSound"), (0.3f, "InitBlackDragon"), (0.6f, "FinishSkillAttack1"));
                // The shuriken leaves 1 ahead and 0.5 up.
                s.blackDragonPoint = Point("ShurikenPoint", p, 1, 0.5f);
                GameObject shuriken = Body(Host.Prefab("Rasenshuriken"), 1, 1, "Fly");
                // Remove is attached to the Explosion state, so the shuriken is removed 0.6 s
                // after it starts exploding.
                shuriken.GetComponent<Animator>().On("Explosion", 0.6f, "Remove");
                ExplosionSkillObject blast = shuriken.AddComponent<ExplosionSkillObject>();
                blast.moveSpeedX = 6;
                blast.rayOrighinal = shuriken.transform;
                blast.rayLength = 2;
                s.blackDragon = shuriken;

                // This second skill uses the default 0.2 s idle delay and ends through
                // FinishSkillAttack2, separate from the first skill's FinishSkillAttack1.
                Skill<Skill2>(player, "GreatRasengan");
                Clip("GreatRasengan", (0.3f, "ThrowFireBall"), (0.6f, "FinishSkillAttack2"));
                // DeActive at 2 s ends the Fly clip if the rasengan has not reached its Explosion
                // state first; that state removes it at 0.5 s.
                GameObject rasengan = Body(Host.Prefab("GreatRasengan"), 1.2f, 1.2f, "Fly", (2f, "DeActive"));
                rasengan.GetComponent<Animator>().On("Explosion", 0.5f, "Remove");
                GreatRaseganObject great = rasengan.AddComponent<GreatRaseganObject>();
                great.moveSpeed = 5;
                great.rayOrigionObject = rasengan.transform;
                great.rayLength = 1;
                Thrower(player, rasengan, 1, 0);
                break;
            }
            case 33: // Madara: a meteor falls on the enemies in front of him (BlackWaterDragonSkill, DropFireBal).
            {
                BlackWaterDragonSkill s = Skill<BlackWaterDragonSkill>(player, "Meteor");
                Clip("Meteor", (0.1f, "MakeJustsuSound"), (0.4f, "InitBlackDragon"), (0.8f, "FinishSkillAttack1"));
                // The spawn point is 2 ahead and 4 above the player, so the meteor comes down onto
                // the ground in front of him.
                s.blackDragonPoint = Point("MeteorPoint", p, 2, 4);
                GameObject meteor = Body(Host.Prefab("Meteor"), 1.5f, 1.5f, "Fall", (0.05f, "MakeSnakeSound"), (3f, "Hide"));
                meteor.AddComponent<DropFireBal>().Vy = 8;
                s.blackDragon = meteor;
                break;
            }
        }
    }

    /// <summary>
    /// Each call adds another ThrowOtherItem to the player. The throw point is named after the
    /// item, e.g. "GreatRasengan" gives "GreatRasenganPoint" at (1, 0) under the player.
    /// </summary>
    static void Thrower(GameObject player, GameObject item, float x, float y)
    {
        ThrowOtherItem thrower = player.AddComponent<ThrowOtherItem>();
        thrower.item = item;
        thrower.throwPoint = Point(item.name + "Point", player.transform, x, y);
    }
}
