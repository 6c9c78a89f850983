// Projectile kits: the character's skill script, the objects it shows or throws (scene objects it
// enables, or Host.Prefab templates it instantiates) with their colliders, clips and clip events, and
// the player's clip events for the skill state. Points are children of the player, so they turn with it.
using UnityEngine;
using UnityEngine.UI;

public static partial class Kits
{
    static void EquipProjectiles(GameObject player, int character)
    {
        Transform p = player.transform;
        switch (character)
        {
            case 5: // Temari: a wind blast pushes through the enemies ahead (NejiPushCharka, shown by FireSkill).
            {
                FireSkill s = Skill<FireSkill>(player, "WindBlast", 0.3f, "InitFireBall", 0.9f, "FinishSkillAttack1");
                GameObject wind = Body("WindBlast", 2, 2, true, false, "Push", 0.3f, "Jump", 1f, "Disable");
                NejiPushCharka push = wind.AddComponent<NejiPushCharka>();
                push.directionControl = player.GetComponent<DirectionControl>();
                push.fireBallPoint = Point(p, "WindPoint", 1, 0);
                push.moveSpeed = 4;
                push.deltaX = 1;
                wind.SetActive(false);
                s.fireBall = wind;
                break;
            }
            case 6: // Kankuro: a smoke puff thrown ahead lets out the puppet (ThrowOtherItem, Smoke and its clone).
            {
                Skill<Skill1>(player, "Puppet", 0.2f, "ThrowFireBall", 0.6f, "FinishSkillAttack1");
                GameObject smoke = Body("PuppetSmoke", 1, 2, true, true, "Smoke", 0.2f, "InitClone", 1.2f, "Destroy");
                Smoke puff = smoke.AddComponent<Smoke>();
                puff.isActive = false;
                GameObject puppet = Body("Karasu", 1, 2, true, false, "Attack", 0.8f, "DeActive");
                puppet.transform.SetParent(smoke.transform, false);
                puppet.AddComponent<WaterDragon>().moveSpeed = 4;
                puppet.SetActive(false);
                puff.clone = puppet;
                Thrower(player, smoke, 1, 0);
                break;
            }
            case 8: // Gaara: in slow motion a sand wave rolls out (SkillObjectOnePiece), which sets time back.
            {
                PlayerClip("SandWave", 0.05f, "Slowmotion");
                BlackWaterDragonSkill s = Skill<BlackWaterDragonSkill>(player, "SandWave", 0.1f, "MakeJustsuSound", 0.2f, "InitBlackDragon");
                PlayerClip("SandWave", 0.5f, "FinishSkillAttack1");
                s.blackDragonPoint = Point(p, "SandPoint", 1, 0);
                GameObject wave = Body("SandWave", 1.5f, 2, true, true, "Wave", 0.05f, "MakeSumonSound", 0.2f, "NormalTimeScaleSkillObject");
                wave.GetComponent<Animator>().On("Wave", 1.5f, "Remove");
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
                BeastBomb s = Skill<BeastBomb>(player, "BeastBomb", 0.1f, "StartWaterDragon", 0.6f, "GenDragon");
                s.waterDragonPoint = Point(p, "BombPoint", 1, 0);
                GameObject bomb = Body("BeastBomb", 1, 1, true, true, "Charge", 0.3f, "EnableMove", 2.5f, "Remove");
                bomb.AddComponent<BombBeastObject>();
                s.waterDragon = bomb;
                break;
            }
            case 19: // Jiraiya: a flame bullet burns along the ray ahead (FireSkill, FireBallScript).
            {
                FireSkill s = Skill<FireSkill>(player, "FireSkill", 0.1f, "MakeKatumSound", 0.3f, "InitFireBall");
                PlayerClip("FireSkill", 1.2f, "FinishSkillAttack1");
                GameObject ball = Body("FireBall", 3, 1, true, false, "Burn", 0.9f, "Hide");
                FireBallScript fire = ball.AddComponent<FireBallScript>();
                fire.directionControl = player.GetComponent<DirectionControl>();
                fire.fireBallPoint = Point(p, "FireBallPoint", 2, 0);
                ball.SetActive(false);
                s.fireBall = ball;
                break;
            }
            case 22: // Tobirama: a water dragon flies ahead (WaterDragonSkill, WaterDragon).
            {
                WaterDragonSkill s = Skill<WaterDragonSkill>(player, "WaterDragon", 0.1f, "MakeHandSealSound", 0.4f, "GenDragon");
                PlayerClip("WaterDragon", 0.7f, "FinishSkillAttack1");
                s.waterDragonPoint = Point(p, "DragonPoint", 1, 0);
                s.waterDragon = Body("WaterDragon", 2, 1.5f, true, true, "Fly", 1.5f, "Remove");
                s.waterDragon.AddComponent<WaterDragon>().moveSpeed = 8;
                break;
            }
            case 26: // Zabuza: time slows while he strikes, then his water dragon flies (SwordSkill).
            {
                SwordSkill s = Skill<SwordSkill>(player, "SwordSkill", 0.05f, "StartWaterDragon", 0.1f, "MakeSwordThrowSound");
                PlayerClip("SwordSkill", 0.15f, "PauseTime").On("SwordSkill", 0.25f, "ResumeTime").On("SwordSkill", 0.4f, "GenDragon")
                    .On("SwordSkill", 0.6f, "FinishSKill").On("SwordSkill", 0.6f, "FinishSkillAttack1");
                s.waterDragonPoint = Point(p, "DragonPoint", 1, 0);
                s.waterDragon = Body("SwordDragon", 2, 1.5f, true, true, "Fly", 1.2f, "DeActive");
                s.waterDragon.AddComponent<WaterDragon>().moveSpeed = 8;
                break;
            }
            case 29: // Minato: a shadow kunai cuts through, sticks in the ground and explodes (ShadowKunai).
            {
                Skill<Skill2>(player, "ShadowKunai", 0.2f, "ThrowFireBall", 0.5f, "FinishSkillAttack2");
                GameObject kunai = Body("ShadowKunai", 0.4f, 0.2f, false, true, "Fly", 0, null);
                kunai.GetComponent<Animator>().On("OnGround", 0.3f, "ManualExplosion").On("Explosion", 0.4f, "Hide");
                kunai.AddComponent<ItemScript>(); // takes the thrower's direction; the kunai moves itself
                ShadowKunai sk = kunai.AddComponent<ShadowKunai>();
                sk.moveSpeedX = 6;
                sk.moveSpeedY = -3;
                sk.flyOrigion = sk.currentOrigion = kunai.transform;
                sk.onGroundOrigion = Point(kunai.transform, "GroundOrigin", 0, 0.5f);
                sk.length = sk.origionLength = 1.5f;
                sk.delayTime = 1;
                Thrower(player, kunai, 0.6f, 0.5f);
                GameObject ground = Parts.Make("Ground");
                ground.tag = "Ground";
                ground.transform.position = new Vector3(0, -1.6f, 0);
                ground.AddComponent<BoxCollider2D>().size = new Vector2(40, 1);
                MinatoKunaiButton button = Host.UI("MinatoKunaiButton", ArenaScene.Hud).AddComponent<MinatoKunaiButton>();
                button.foreGround = Host.UI("Fill", button.transform).AddComponent<Image>();
                Parts.MakeButton("MinatoThrowLeft", button.transform, button.ThrowLeft);
                Parts.MakeButton("MinatoThrowRight", button.transform, button.ThrowRight);
                break;
            }
            case 30: // Itachi (reanimated): Amaterasu burns in front of him (AmaterasuSkill, AmaterasuFire).
            {
                AmaterasuSkill s = Skill<AmaterasuSkill>(player, "Amaterasu", 0.1f, "StarAmaterasuSkill", 0.4f, "InitAmaterasu");
                PlayerClip("Amaterasu", 0.8f, "FinishSkillAttack1");
                s.amaterasuPointRight = Point(p, "AmaterasuPointRight", 1.5f, 0);
                s.amaterasuPointLeft = Point(p, "AmaterasuPointLeft", -1.5f, 0);
                GameObject fire = Body("AmaterasuFire", 2, 2, true, false, "Amaterasu", 0, null);
                fire.GetComponent<Animator>().On("AmaterasuEnd", 0.5f, "Hide");
                fire.AddComponent<AmaterasuFire>();
                fire.SetActive(false);
                s.amaterasuFire = fire;
                break;
            }
            case 32: // Naruto: a Rasenshuriken that explodes on the first enemy (ExplosionSkillObject), and
                     // a Great Rasengan thrown ahead (ThrowOtherItem, GreatRaseganObject).
            {
                BlackWaterDragonSkill s = Skill<BlackWaterDragonSkill>(player, "Rasenshuriken", 0.1f, "MakeJustsuSound", 0.3f, "InitBlackDragon");
                PlayerClip("Rasenshuriken", 0.6f, "FinishSkillAttack1");
                s.blackDragonPoint = Point(p, "ShurikenPoint", 1, 0.5f);
                GameObject shuriken = Body("Rasenshuriken", 1, 1, true, true, "Fly", 0, null);
                shuriken.GetComponent<Animator>().On("Explosion", 0.6f, "Remove");
                ExplosionSkillObject blast = shuriken.AddComponent<ExplosionSkillObject>();
                blast.moveSpeedX = 6;
                blast.rayOrighinal = shuriken.transform;
                blast.rayLength = 2;
                s.blackDragon = shuriken;

                Skill<Skill2>(player, "GreatRasengan", 0.3f, "ThrowFireBall", 0.6f, "FinishSkillAttack2");
                GameObject rasengan = Body("GreatRasengan", 1.2f, 1.2f, true, true, "Fly", 2f, "DeActive");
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
                BlackWaterDragonSkill s = Skill<BlackWaterDragonSkill>(player, "Meteor", 0.1f, "MakeJustsuSound", 0.4f, "InitBlackDragon");
                PlayerClip("Meteor", 0.8f, "FinishSkillAttack1");
                s.blackDragonPoint = Point(p, "MeteorPoint", 2, 4);
                GameObject meteor = Body("Meteor", 1.5f, 1.5f, true, true, "Fall", 0.05f, "MakeSnakeSound", 3f, "Hide");
                meteor.AddComponent<DropFireBal>().Vy = 8;
                s.blackDragon = meteor;
                break;
            }
        }
    }

    // A skill component with its state and two of the player's clip events for it.
    static T Skill<T>(GameObject player, string state, float t1, string e1, float t2, string e2) where T : AbstractAction
    {
        T s = player.AddComponent<T>();
        s.nameState = state;
        if (s is Skill1 one) one.delayToReturnIdle = 0.2f;
        if (s is Skill2 two) two.delayToReturnIdle = 0.2f;
        PlayerClip(state, t1, e1).On(state, t2, e2);
        return s;
    }

    static Animator PlayerClip(string state, float time, string method) => ArenaScene.PlayerAnimator.On(state, time, method);

    // A skill object: a prefab template or a scene object, with a blank sprite, a box and a clip
    // (its default state, with up to two events).
    static GameObject Body(string name, float w, float h, bool trigger, bool prefab, string state, float t1, string e1, float t2, string e2)
    {
        GameObject go = prefab ? Host.Prefab(name) : Parts.Make(name);
        go.AddComponent<SpriteRenderer>().sprite = Host.Sprite(name, w, h);
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        Animator a = go.AddComponent<Animator>();
        a.defaultState = state;
        if (e1 != null) a.On(state, t1, e1);
        if (e2 != null) a.On(state, t2, e2);
        return go;
    }

    static GameObject Body(string name, float w, float h, bool trigger, bool prefab, string state, float t1, string e1) =>
        Body(name, w, h, trigger, prefab, state, t1, e1, 0, null);

    static Transform Point(Transform parent, string name, float x, float y)
    {
        Transform t = Parts.Make(name, parent).transform;
        t.localPosition = new Vector3(x, y, 0);
        return t;
    }

    static void Thrower(GameObject player, GameObject item, float x, float y)
    {
        ThrowOtherItem thrower = player.AddComponent<ThrowOtherItem>();
        thrower.item = item;
        thrower.throwPoint = Point(player.transform, item.name + "Point", x, y);
    }
}
