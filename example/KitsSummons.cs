// Summon kits: the skills that show or spawn objects that do the killing (summons, walls, mirrors,
// papers, the Susanoo), with their clip events. 11 Sakura, 18 Tsunade, 21 Hashirama, 23 Hokage,
// 24 Kakuzu, 34 Susanoo, 35 Konan, 36 Haku, 37 snake summoner, 38 Rasengan guard, 39 Pain.
using UnityEngine;
using UnityEngine.UI;
using S = SummonKit;

public static partial class Kits
{
    static void EquipSummons(GameObject player, int character)
    {
        Animator a = ArenaScene.PlayerAnimator;
        Transform p = player.transform;
        switch (character)
        {
            case 11: // Sakura smashes the ground around her.
            {
                SumonWoodDefend smash = S.Skill<SumonWoodDefend>(player, "SakuraSmash");
                smash.woodJustsu = S.Hidden(S.Killer(Parts.Make("SakuraCrack"), 5, 1));
                S.Clip(smash.woodJustsu, "Crack").On("Crack", 0.6f, "HideGroundEffect");
                a.On("SakuraSmash", 0.3f, "SumonSakuraEffect").On("SakuraSmash", 0.8f, "FinishSkillAttack2Side");
                break;
            }
            case 18: // Tsunade summons Katsuyu, whose acid clears both sides.
            {
                SumonWoodDefend summon = S.Skill<SumonWoodDefend>(player, "Katsuyu");
                GameObject slug = summon.woodJustsu = Parts.Make("Katsuyu");
                slug.AddComponent<SpriteRenderer>().sprite = Host.Sprite("Katsuyu", 2, 1);
                OcSenScript ocSen = slug.AddComponent<OcSenScript>();
                ocSen.skillEffect = ocSen.ocSen = S.Hidden(S.Killer(Parts.Make("Acid", slug.transform), 6, 1.5f));
                ocSen.skillEffect.transform.localPosition = new Vector3(0, 1, 0);
                S.Clip(slug, "Appear").On("Appear", 0.4f, "ShowSkillEffect").On("Appear", 1.2f, "HideOcSen");
                S.Hidden(slug);
                a.On("Katsuyu", 0.2f, "SumonWithPosition").On("Katsuyu", 0.3f, "Sumon").On("Katsuyu", 1.4f, "FinishSkillAttack2Side");
                break;
            }
            case 21: // Hashirama: a wood dragon (heals), wood spikes, and a wood wall that shoots stakes.
            {
                SumonWoodSkill1 dragon = S.Skill<SumonWoodSkill1>(player, "WoodSkill1");
                dragon.pointRight = S.Point("WoodPoint1", p, 2, 0);
                dragon.woodJustsu = S.Hidden(S.Killer(Parts.Make("WoodDragon"), 2, 2));
                S.Clip(dragon.woodJustsu, "Rise").On("Rise", 0.8f, "Hide");
                a.On("WoodSkill1", 0.1f, "MakeSkill1Sound").On("WoodSkill1", 0.3f, "InitWood").On("WoodSkill1", 1f, "FinishSkillAttack1");
                SumonWoodSkill2 spikes = S.Skill<SumonWoodSkill2>(player, "WoodSkill2");
                spikes.pointRight = S.Point("WoodPoint2", p, 2.5f, 0);
                spikes.woodJustsu = S.Hidden(S.Killer(Parts.Make("WoodSpikes"), 3, 1));
                S.Clip(spikes.woodJustsu, "Rise").On("Rise", 0.8f, "Hide");
                a.On("WoodSkill2", 0.1f, "MakeHandSealSound2").On("WoodSkill2", 0.3f, "InitWoodTwo").On("WoodSkill2", 1f, "FinishSkillAttack2");
                HokageDeftSkill defend = S.Skill<HokageDeftSkill>(player, "WoodDefend");
                GameObject wall = defend.woodJustsu = Parts.Make("WoodWall", p);
                HokageStick stakes = wall.AddComponent<HokageStick>();
                stakes.sticks = new GameObject[4];
                stakes.stickOrigionalTransforms = new Transform[4];
                for (int i = 0; i < 4; i++)
                {
                    float x = i < 2 ? 0.5f : -0.5f;
                    stakes.stickOrigionalTransforms[i] = S.Point("StakePoint" + i, wall.transform, x, i % 2 - 0.5f, x < 0);
                    GameObject stake = stakes.sticks[i] = S.Killer(Parts.Make("Stake" + i, wall.transform), 0.8f, 0.3f);
                    stake.transform.localPosition = stakes.stickOrigionalTransforms[i].localPosition;
                    stake.transform.localRotation = stakes.stickOrigionalTransforms[i].localRotation;
                    stake.AddComponent<ItemScript>().moveSpeed = 6;
                }
                S.Hidden(wall);
                a.On("WoodDefend", 0.1f, "MakeWindSound").On("WoodDefend", 0.2f, "Sumon").On("WoodDefend", 1f, "FinishSkillAttack2Side");
                break;
            }
            case 23: // The third Hokage's summon, from its own HUD button: four fires around him.
            {
                HokageSkill3 hokage = player.AddComponent<HokageSkill3>();
                hokage.animator = a;
                hokage.delayToReturnIdle = 0.2f;
                hokage.fires = new GameObject[4];
                hokage.firesPoint = new Transform[4];
                for (int i = 0; i < 4; i++)
                {
                    hokage.firesPoint[i] = S.Point("FirePoint" + i, p, (i % 2 == 0 ? 1 : -1) * (1.5f + i / 2), 0);
                    hokage.fires[i] = S.Hidden(S.Killer(Parts.Make("Fire" + i), 1, 2));
                    S.Clip(hokage.fires[i], "Burn").On("Burn", 1f, "Hide");
                }
                GameObject go = Host.UI("ButtonSumonSkill", ArenaScene.Hud);
                SkillButton cooldown = hokage.skillButton = go.AddComponent<SkillButton>();
                cooldown.coolTimeMax = 3;
                cooldown.skillScript = hokage;
                cooldown.foreGround = Host.UI("Fill", go.transform).AddComponent<Image>();
                // UseSumonSkill plays no state: the button's second call plays the summon clip.
                Parts.MakeButton(go, hokage.UseSumonSkill).onClick.AddListener(() => a.Play("HokageSumon"));
                a.On("HokageSumon", 0f, "StartSumonSkill").On("HokageSumon", 0.4f, "Sumon")
                    .On("HokageSumon", 1.2f, "FinishSumonSkill").On("HokageSumon", 1.2f, "ActiveSumonSkillButton");
                break;
            }
            case 24: // Kakuzu's masks: fire ahead (skill 1), wind ahead (skill 2).
            {
                GenSkillObjectScript masks = player.AddComponent<GenSkillObjectScript>();
                masks.skillTransforms = new[] { S.Point("MaskPoint1", p, 1, 0.2f), S.Point("MaskPoint2", p, 1, -0.2f) };
                masks.skillObjects = new[] { S.Flyer(Parts.Make("FireMask"), 8), S.Flyer(Parts.Make("WindMask"), 8) };
                foreach (GameObject mask in masks.skillObjects) S.Hidden(mask);
                S.Skill<Skill1>(player, "KakuzuFire");
                S.Skill<Skill2>(player, "KakuzuWind");
                a.On("KakuzuFire", 0.1f, "MakeSealSound").On("KakuzuFire", 0.3f, "ShowSkillObject1").On("KakuzuFire", 0.6f, "FinishSkillAttack1");
                a.On("KakuzuWind", 0.1f, "MakeThrowSound").On("KakuzuWind", 0.3f, "ShowSkillObject2").On("KakuzuWind", 0.6f, "FinishSkillAttack2");
                break;
            }
            case 34: // The Susanoo strikes ahead and hands control back when it hides.
            {
                SusanoSkill susano = S.Skill<SusanoSkill>(player, "Susano");
                GameObject giant = susano.susano = S.Box(Parts.Make("SusanooGiant", p), 4, 3);
                giant.transform.localPosition = new Vector3(1.5f, 0.5f, 0);
                giant.AddComponent<SusanoScript>();
                giant.AddComponent<SkillSoundEffectHelper>();
                S.Clip(giant, "Strike").On("Strike", 0.2f, "MakeSusanooAttackSound").On("Strike", 1.2f, "Hide");
                S.Hidden(giant);
                a.On("Susano", 0.1f, "MakeSealSound").On("Susano", 0.3f, "EnableSusano");
                break;
            }
            case 35: // Konan: untouchable and the score hidden while her paper centre shoots both ways.
            {
                S.Skill<SkillTwoSide>(player, "KonanSkill");
                KonanSkillCenter konan = player.AddComponent<KonanSkillCenter>();
                konan.timeSkill = 2.5f;
                konan.endState = "KonanEnd";
                konan.scoreTxt = ArenaScene.GameController.GetComponent<GameManagerTest>().scoreLabel;
                GameObject center = Parts.Make("KonanCenter");
                center.AddComponent<SpriteRenderer>().sprite = Host.Sprite("KonanCenter");
                KonanCenterObject papers = center.AddComponent<KonanCenterObject>();
                papers.skillTime = 2;
                papers.loopName = "PaperLoop";
                papers.endName = "PaperEnd";
                papers.spawnPoints = new[] { S.Point("PaperRight", center.transform, 0.6f, -1.2f), S.Point("PaperLeft", center.transform, -0.6f, -1.2f, true) };
                GameObject paper = S.Box(Host.Prefab("KonanPaper"), 0.5f, 0.5f);
                paper.AddComponent<KonanPaper>().moveSpeedX = 10;
                papers.spawnObjects = new[] { paper, paper };
                Animator clip = S.Clip(center, "Appear").On("Appear", 0.3f, "ChangeToSpawning").On("PaperEnd", 0.3f, "Hide");
                for (int i = 0; i < 8; i++) clip.On("PaperLoop", 0.2f * (i + 1), "SpawnObject", i % 2);
                S.Hidden(center);
                S.OneTime(player, center, S.Point("KonanCenterPoint", p, 0, 1.5f));
                a.On("KonanSkill", 0f, "SetBattuKonan").On("KonanSkill", 0.1f, "HideScore").On("KonanSkill", 0.1f, "MakeStartJutsuSound")
                    .On("KonanSkill", 0.2f, "ShowObject", 0).On("KonanSkill", 0.3f, "ChangeToEndSkill");
                a.On("KonanEnd", 0.1f, "SetNormalKonan").On("KonanEnd", 0.1f, "ShowScore").On("KonanEnd", 0.3f, "FinishSkillAttack2Side");
                break;
            }
            case 36: // Haku: the ice mirror whose clones cut both ways (two-side), ice needles ahead (skill 1).
            {
                S.Skill<SkillTwoSide>(player, "HakuMirror");
                HakuSkillScript haku = player.AddComponent<HakuSkillScript>();
                haku.animator = a;
                haku.timeToAppear = 2.5f;
                haku.nameStateAppear = "HakuAppear";
                haku.mirrorPosition = S.Point("MirrorPoint", p, 0, 0.5f);
                haku.mid = S.Hidden(Parts.Make("HakuMid", p));
                haku.mid.AddComponent<SpriteRenderer>().sprite = Host.Sprite("HakuMid");
                GameObject mirror = haku.mirror = Parts.Make("IceMirror");
                mirror.AddComponent<SpriteRenderer>().sprite = Host.Sprite("IceMirror", 1, 2);
                HakuMirror clones = mirror.AddComponent<HakuMirror>();
                clones.skillTime = 2;
                clones.coolDownSpawn = 0.25f;
                clones.maxIndex = 1;
                clones.loopName = "MirrorLoop";
                clones.endName = "MirrorEnd";
                clones.spawnPoints = new[] { S.Point("CloneRight", mirror.transform, 0.5f, 0), S.Point("CloneLeft", mirror.transform, -0.5f, 0, true) };
                GameObject clone = S.Box(Host.Prefab("HakuInMirror"), 1, 2);
                HakuInMirror cut = clone.AddComponent<HakuInMirror>();
                cut.moveSpeedX = 8;
                cut.timeAlive = 0.6f;
                clones.spawnObjects = new[] { clone, clone };
                S.Clip(mirror, "MirrorAppear").On("MirrorAppear", 0.3f, "ChangeToSpawning").On("MirrorEnd", 0.3f, "Hide");
                S.Hidden(mirror);
                a.On("HakuMirror", 0.1f, "ShowMid").On("HakuMirror", 0.3f, "ShowMirror").On("HakuMirror", 0.3f, "ChangeToAppear");
                a.On("HakuAppear", 0.1f, "HideMid").On("HakuAppear", 0.4f, "FinishSkillAttack2Side");
                S.Skill<Skill1>(player, "HakuIce");
                GameObject ice = S.Box(Host.Prefab("HakuIce"), 0.6f, 0.3f);
                ice.AddComponent<HakuIce2Object>().moveSpeedX = 10;
                S.Clip(ice, "Fly").On("Fly", 0.1f, "Appear").On("Fly", 2f, "Remove");
                S.OneTime(player, ice, S.Point("IcePoint", p, 0.8f, 0));
                a.On("HakuIce", 0.2f, "GenObject", 0).On("HakuIce", 0.5f, "FinishSkillAttack1");
                break;
            }
            case 37: // A snake summoner: snakes strike on both sides, the right one ends the skill.
            {
                SumonSkill snakes = S.Skill<SumonSkill>(player, "SnakeSumon");
                snakes.snakePointLeft = S.Point("SnakePointLeft", p, -2, 0);
                snakes.snakePointRight = S.Point("SnakePointRight", p, 2, 0);
                snakes.snakeLeft = S.Snake("SnakeLeft", false);
                snakes.snakeRight = S.Snake("SnakeRight", true);
                a.On("SnakeSumon", 0.1f, "MakeHandSealSound").On("SnakeSumon", 0.3f, "Sumon");
                break;
            }
            case 38: // A Rasengan guard: time slows while the sphere clears both sides.
            {
                S.Skill<RaseganDef>(player, "RaseganDef");
                GenSkillObjectScript sphere = player.AddComponent<GenSkillObjectScript>();
                sphere.skillTransforms = new[] { S.Point("RaseganPoint", p, 0, 0) };
                sphere.skillObjects = new[] { S.Hidden(S.Killer(Parts.Make("RaseganSphere"), 5, 2)) };
                S.Clip(sphere.skillObjects[0], "Spin").On("Spin", 0.5f, "Hide");
                a.On("RaseganDef", 0.1f, "PauseTime").On("RaseganDef", 0.2f, "ShowSkillObject1").On("RaseganDef", 0.2f, "MakeLightingSound")
                    .On("RaseganDef", 0.8f, "ResumeTime").On("RaseganDef", 1f, "FinishSkillAttack2Side");
                break;
            }
            case 39: // Pain's Shinra Tensei: a push wave from his centre.
            {
                S.Skill<SkillTwoSide>(player, "ShinraTensei");
                GameObject wave = S.Killer(Host.Prefab("ShinraTensei"), 6, 2);
                wave.AddComponent<PainCenter>();
                S.Clip(wave, "Push").On("Push", 0.5f, "Hide");
                S.OneTime(player, wave, S.Point("PainCenterPoint", p, 0, 0));
                a.On("ShinraTensei", 0.3f, "GenObject", 0).On("ShinraTensei", 0.8f, "FinishSkillAttack2Side");
                break;
            }
        }
    }
}

// The summon kits' parts, apart from the other kit files' helpers.
static class SummonKit
{
    public static T Skill<T>(GameObject player, string state) where T : AbstractAction
    {
        T s = player.AddComponent<T>();
        s.nameState = state;
        if (s is Skill1 one) one.delayToReturnIdle = 0.2f;
        if (s is Skill2 two) two.delayToReturnIdle = 0.2f;
        if (s is SkillTwoSide side) side.delayToReturnIdle = 0.2f;
        return s;
    }

    public static Transform Point(string name, Transform parent, float x, float y, bool facingBack = false)
    {
        Transform t = Parts.Make(name, parent).transform;
        t.localPosition = new Vector3(x, y, 0);
        if (facingBack) t.localRotation = Quaternion.Euler(0, 180, 0);
        return t;
    }

    // A skill object: blank sprite and a trigger box of that size.
    public static GameObject Box(GameObject go, float w, float h)
    {
        go.AddComponent<SpriteRenderer>().sprite = Host.Sprite(go.name, w, h);
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = true;
        return go;
    }

    public static GameObject Killer(GameObject go, float w, float h)
    {
        Box(go, w, h).AddComponent<SumonObjectScript>();
        return go;
    }

    // A killer that flies ahead along its facing and hides after its clip.
    public static GameObject Flyer(GameObject go, float speed)
    {
        Killer(go, 1, 1).AddComponent<ItemScript>().moveSpeed = speed;
        Clip(go, "Fly").On("Fly", 1f, "Hide");
        return go;
    }

    public static GameObject Snake(string name, bool endsSkill)
    {
        GameObject snake = Killer(Parts.Make(name), 1.5f, 2);
        SumonObjectScript strike = snake.GetComponent<SumonObjectScript>();
        strike.effect = Hidden(Killer(Parts.Make(name + "Dust", snake.transform), 2, 0.5f));
        strike.effect.transform.localPosition = new Vector3(0, -0.8f, 0);
        Clip(strike.effect, "Dust").On("Dust", 0.4f, "HideGroundEffect");
        Animator clip = Clip(snake, "Strike").On("Strike", 0.1f, "InitEffect").On("Strike", 0.2f, "MakeSnakeSound");
        if (endsSkill) clip.On("Strike", 0.9f, "FinishSkill");
        clip.On("Strike", 1f, "Hide");
        return Hidden(snake);
    }

    // GenObjectOneTime on the player with its object 0 at that point.
    public static void OneTime(GameObject player, GameObject go, Transform point)
    {
        GenObjectOneTime gen = player.AddComponent<GenObjectOneTime>();
        gen.gameobjects = new[] { go };
        gen.gameobjectTransforms = new[] { point };
    }

    public static Animator Clip(GameObject go, string state)
    {
        Animator animator = go.AddComponent<Animator>();
        animator.defaultState = state;
        return animator;
    }

    public static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }
}
