// Summon kits: the skills that show or spawn objects that do the killing (summons, walls, mirrors,
// papers, the Susanoo), with their clip events. 11 Sakura, 18 Tsunade, 21 Hashirama, 23 Hokage,
// 24 Kakuzu, 34 Susanoo, 35 Konan, 36 Haku, 37 snake summoner, 38 Rasengan guard, 39 Pain.
using UnityEngine;
using UnityEngine.UI;

public static partial class Kits
{
    /// <summary>
    /// The case is chosen by character id, and ids not listed here add nothing. Every case reads
    /// ArenaScene.PlayerAnimator, so BuildPlayer must have set it before Equip reaches this method.
    /// </summary>
    static void EquipSummons(GameObject player, int character)
    {
        Animator a = ArenaScene.PlayerAnimator;
        Transform p = player.transform;
        switch (character)
        {
            case 11: // Sakura smashes the ground around her.
            {
                SumonWoodDefend smash = Skill<SumonWoodDefend>(player, "SakuraSmash");
                // The crack is a 5 × 1 killer kept hidden until the skill shows it. Its own clip
                // hides it at 0.6 s.
                smash.woodJustsu = Hidden(Killer(Parts.Make("SakuraCrack"), 5, 1));
                Animate(smash.woodJustsu, "Crack", (0.6f, "HideGroundEffect"));
                // The effect is summoned at 0.3 s, and the skill finishes at 0.8 s, after the
                // crack has hidden.
                Clip("SakuraSmash", (0.3f, "SumonSakuraEffect"), (0.8f, "FinishSkillAttack2Side"));
                break;
            }
            case 18: // Tsunade summons Katsuyu, whose acid clears both sides.
            {
                SumonWoodDefend summon = Skill<SumonWoodDefend>(player, "Katsuyu");
                // The chained assignment makes slug and summon.woodJustsu the same object.
                GameObject slug = summon.woodJustsu = Parts.Make("Katsuyu");
                slug.AddComponent<SpriteRenderer>().sprite = Host.Sprite("Katsuyu", 2, 1);
                OcSenScript ocSen = slug.AddComponent<OcSenScript>();
                // skillEffect and ocSen both refer to one acid object: a 6 × 1.5 child placed 1
                // unit above the slug.
                ocSen.skillEffect = ocSen.ocSen = Hidden(Killer(Parts.Make("Acid", slug.transform), 6, 1.5f));
                ocSen.skillEffect.transform.localPosition = new Vector3(0, 1, 0);
                Animate(slug, "Appear", (0.4f, "ShowSkillEffect"), (1.2f, "HideOcSen"));
                // The slug is hidden only after its acid child and clip are set up.
                Hidden(slug);
                // SumonWithPosition fires at 0.2 s, before Sumon at 0.3 s.
                Clip("Katsuyu", (0.2f, "SumonWithPosition"), (0.3f, "Sumon"), (1.4f, "FinishSkillAttack2Side"));
                break;
            }
            case 21: // Hashirama: a wood dragon (heals), wood spikes, and a wood wall that shoots stakes.
            {
                SumonWoodSkill1 dragon = Skill<SumonWoodSkill1>(player, "WoodSkill1");
                dragon.pointRight = Point("WoodPoint1", p, 2);
                // The dragon is a 2 × 2 killer and the spikes below are 3 × 1. Neither has a
                // parent, unlike the wall, which is a child of the player.
                dragon.woodJustsu = Hidden(Killer(Parts.Make("WoodDragon"), 2, 2));
                Animate(dragon.woodJustsu, "Rise", (0.8f, "Hide"));
                Clip("WoodSkill1", (0.1f, "MakeSkill1Sound"), (0.3f, "InitWood"), (1f, "FinishSkillAttack1"));
                SumonWoodSkill2 spikes = Skill<SumonWoodSkill2>(player, "WoodSkill2");
                spikes.pointRight = Point("WoodPoint2", p, 2.5f);
                spikes.woodJustsu = Hidden(Killer(Parts.Make("WoodSpikes"), 3, 1));
                Animate(spikes.woodJustsu, "Rise", (0.8f, "Hide"));
                Clip("WoodSkill2", (0.1f, "MakeHandSealSound2"), (0.3f, "InitWoodTwo"), (1f, "FinishSkillAttack2"));
                HokageDeftSkill defend = Skill<HokageDeftSkill>(player, "WoodDefend");
                GameObject wall = defend.woodJustsu = Parts.Make("WoodWall", p);
                HokageStick stakes = wall.AddComponent<HokageStick>();
                stakes.sticks = new GameObject[4];
                stakes.stickOrigionalTransforms = new Transform[4];
                for (int i = 0; i < 4; i++)
                {
                    float x = i < 2 ? 0.5f : -0.5f;
                    // For i = 0..3 the stake points are at (0.5, -0.5), (0.5, 0.5), (-0.5, -0.5)
                    // and (-0.5, 0.5). The last argument is true exactly for the two points at
                    // negative x.
                    stakes.stickOrigionalTransforms[i] = Point("StakePoint" + i, wall.transform, x, i % 2 - 0.5f, x < 0);
                    GameObject stake = stakes.sticks[i] = Killer(Parts.Make("Stake" + i, wall.transform), 0.8f, 0.3f);
                    // Each 0.8 × 0.3 stake copies its start point's position and rotation, then
                    // moves at 6.
                    stake.transform.localPosition = stakes.stickOrigionalTransforms[i].localPosition;
                    stake.transform.localRotation = stakes.stickOrigionalTransforms[i].localRotation;
                    stake.AddComponent<ItemScript>().moveSpeed = 6;
                }
                Hidden(wall);
                Clip("WoodDefend", (0.1f, "MakeWindSound"), (0.2f, "Sumon"), (1f, "FinishSkillAttack2Side"));
                break;
            }
            case 23: // The third Hokage's summon, from its own HUD button: four fires around him.
            {
                // This component is added directly rather than through Skill, so its animator and
                // return delay are assigned here.
                HokageSkill3 hokage = player.AddComponent<HokageSkill3>();
                hokage.animator = a;
                hokage.delayToReturnIdle = 0.2f;
                hokage.fires = new GameObject[4];
                hokage.firesPoint = new Transform[4];
                for (int i = 0; i < 4; i++)
                {
                    // i / 2 is integer division, so the offsets are +1.5, -1.5, +2.5 and -2.5 for
                    // i = 0..3.
                    hokage.firesPoint[i] = Point("FirePoint" + i, p, (i % 2 == 0 ? 1 : -1) * (1.5f + i / 2));
                    hokage.fires[i] = Hidden(Killer(Parts.Make("Fire" + i), 1, 2));
                    Animate(hokage.fires[i], "Burn", (1f, "Hide"));
                }
                // This button is built outside ArenaScene.SkillButtons, so the mana item's array
                // does not include it.
                GameObject go = Host.UI("ButtonSumonSkill", ArenaScene.Hud);
                SkillButton cooldown = hokage.skillButton = go.AddComponent<SkillButton>();
                cooldown.coolTimeMax = 3;
                cooldown.skillScript = hokage;
                cooldown.foreGround = Host.UI("Fill", go.transform).AddComponent<Image>();
                // UseSumonSkill plays no state: the button's second call plays the summon clip.
                Parts.MakeButton(go, hokage.UseSumonSkill).onClick.AddListener(() => a.Play("HokageSumon"));
                // FinishSumonSkill and ActiveSumonSkillButton both fire at 1.2 s, the end of the
                // summon clip.
                Clip("HokageSumon", (0f, "StartSumonSkill"), (0.4f, "Sumon"), (1.2f, "FinishSumonSkill"),
                    (1.2f, "ActiveSumonSkillButton"));
                break;
            }
            case 24: // Kakuzu's masks: fire ahead (skill 1), wind ahead (skill 2).
            {
                GenSkillObjectScript masks = player.AddComponent<GenSkillObjectScript>();
                // Both points are 1 unit ahead, 0.2 above and 0.2 below. Index 0 (fire) pairs with
                // ShowSkillObject1 and index 1 (wind) with ShowSkillObject2, so the two arrays
                // must keep this order.
                masks.skillTransforms = new[] { Point("MaskPoint1", p, 1, 0.2f), Point("MaskPoint2", p, 1, -0.2f) };
                masks.skillObjects = new[] { Flyer(Parts.Make("FireMask"), 8), Flyer(Parts.Make("WindMask"), 8) };
                foreach (GameObject mask in masks.skillObjects) Hidden(mask);
                Skill<Skill1>(player, "KakuzuFire");
                Skill<Skill2>(player, "KakuzuWind");
                Clip("KakuzuFire", (0.1f, "MakeSealSound"), (0.3f, "ShowSkillObject1"), (0.6f, "FinishSkillAttack1"));
                Clip("KakuzuWind", (0.1f, "MakeThrowSound"), (0.3f, "ShowSkillObject2"), (0.6f, "FinishSkillAttack2"));
                break;
            }
            case 34: // The Susanoo strikes ahead and hands control back when it hides.
            {
                SusanoSkill susano = Skill<SusanoSkill>(player, "Susano");
                // The Susanoo is a 4 × 3 body parented to the player at (1.5, 0.5). Its Susano
                // clip has no finish event.
                GameObject giant = susano.susano = Body(Parts.Make("SusanooGiant", p), 4, 3);
                giant.transform.localPosition = new Vector3(1.5f, 0.5f, 0);
                giant.AddComponent<SusanoScript>();
                giant.AddComponent<SkillSoundEffectHelper>();
                Animate(giant, "Strike", (0.2f, "MakeSusanooAttackSound"), (1.2f, "Hide"));
                Hidden(giant);
                Clip("Susano", (0.1f, "MakeSealSound"), (0.3f, "EnableSusano"));
                break;
            }
            case 35: // Konan: untouchable and the score hidden while her paper centre shoots both ways.
            {
                Skill<SkillTwoSide>(player, "KonanSkill");
                KonanSkillCenter konan = player.AddComponent<KonanSkillCenter>();
                konan.timeSkill = 2.5f;
                konan.endState = "KonanEnd";
                // The score label is read from ArenaScene.GameController, so ArenaScene.Build must
                // create the controller before building the player.
                konan.scoreTxt = ArenaScene.GameController.GetComponent<GameManagerTest>().scoreLabel;
                GameObject center = Parts.Make("KonanCenter");
                center.AddComponent<SpriteRenderer>().sprite = Host.Sprite("KonanCenter");
                KonanCenterObject papers = center.AddComponent<KonanCenterObject>();
                papers.skillTime = 2;
                papers.loopName = "PaperLoop";
                papers.endName = "PaperEnd";
                // The paper points are 0.6 units to either side and 1.2 below the centre. Only the
                // left one is flagged.
                papers.spawnPoints = new[] { Point("PaperRight", center.transform, 0.6f, -1.2f), Point("PaperLeft", center.transform, -0.6f, -1.2f, true) };
                GameObject paper = Body(Host.Prefab("KonanPaper"), 0.5f, 0.5f);
                paper.AddComponent<KonanPaper>().moveSpeedX = 10;
                // Both entries are the same paper prefab, moving at 10 along x.
                papers.spawnObjects = new[] { paper, paper };
                Animator clip = Animate(center, "Appear", (0.3f, "ChangeToSpawning")).On("PaperEnd", 0.3f, "Hide");
                // Eight SpawnObject events fire at 0.2, 0.4 … 1.6 s with the argument alternating
                // 0, 1, 0, 1. Both arrays hold two entries.
                for (int i = 0; i < 8; i++) clip.On("PaperLoop", 0.2f * (i + 1), "SpawnObject", i % 2);
                Hidden(center);
                // The centre's point is 1.5 units above the player.
                OneTime(player, center, Point("KonanCenterPoint", p, 0, 1.5f));
                // In KonanSkill: SetBattuKonan at 0 s; HideScore and the start sound at 0.1 s;
                // ShowObject 0 at 0.2 s; ChangeToEndSkill at 0.3 s. KonanEnd then restores her and
                // the score at 0.1 s.
                a.On("KonanSkill", 0f, "SetBattuKonan").On("KonanSkill", 0.1f, "HideScore").On("KonanSkill", 0.1f, "MakeStartJutsuSound")
                    .On("KonanSkill", 0.2f, "ShowObject", 0).On("KonanSkill", 0.3f, "ChangeToEndSkill");
                Clip("KonanEnd", (0.1f, "SetNormalKonan"), (0.1f, "ShowScore"), (0.3f, "FinishSkillAttack2Side"));
                break;
            }
            case 36: // Haku: the ice mirror whose clones cut both ways (two-side), ice needles ahead (skill 1).
            {
                Skill<SkillTwoSide>(player, "HakuMirror");
                HakuSkillScript haku = player.AddComponent<HakuSkillScript>();
                haku.animator = a;
                haku.timeToAppear = 2.5f;
                haku.nameStateAppear = "HakuAppear";
                haku.mirrorPosition = Point("MirrorPoint", p, 0, 0.5f);
                // The middle sprite is a hidden child of the player. ShowMid and HideMid toggle it
                // across the two Haku clips.
                haku.mid = Hidden(Parts.Make("HakuMid", p));
                haku.mid.AddComponent<SpriteRenderer>().sprite = Host.Sprite("HakuMid");
                GameObject mirror = haku.mirror = Parts.Make("IceMirror");
                mirror.AddComponent<SpriteRenderer>().sprite = Host.Sprite("IceMirror", 1, 2);
                HakuMirror clones = mirror.AddComponent<HakuMirror>();
                clones.skillTime = 2;
                clones.coolDownSpawn = 0.25f;
                // maxIndex is 1, matching the two entries in spawnPoints and spawnObjects.
                clones.maxIndex = 1;
                clones.loopName = "MirrorLoop";
                clones.endName = "MirrorEnd";
                clones.spawnPoints = new[] { Point("CloneRight", mirror.transform, 0.5f), Point("CloneLeft", mirror.transform, -0.5f, 0, true) };
                GameObject clone = Body(Host.Prefab("HakuInMirror"), 1, 2);
                HakuInMirror cut = clone.AddComponent<HakuInMirror>();
                cut.moveSpeedX = 8;
                // A clone moving at 8 for 0.6 s covers about 4.8 units.
                cut.timeAlive = 0.6f;
                clones.spawnObjects = new[] { clone, clone };
                Animate(mirror, "MirrorAppear", (0.3f, "ChangeToSpawning")).On("MirrorEnd", 0.3f, "Hide");
                Hidden(mirror);
                // ShowMirror and ChangeToAppear both fire at 0.3 s. HakuAppear then finishes the
                // skill 0.4 s into its own clip.
                Clip("HakuMirror", (0.1f, "ShowMid"), (0.3f, "ShowMirror"), (0.3f, "ChangeToAppear"));
                Clip("HakuAppear", (0.1f, "HideMid"), (0.4f, "FinishSkillAttack2Side"));
                Skill<Skill1>(player, "HakuIce");
                GameObject ice = Body(Host.Prefab("HakuIce"), 0.6f, 0.3f);
                ice.AddComponent<HakuIce2Object>().moveSpeedX = 10;
                // The ice bolt appears at 0.1 s and is removed at 2 s. The IcePoint it starts from
                // is 0.8 units ahead.
                Animate(ice, "Fly", (0.1f, "Appear"), (2f, "Remove"));
                OneTime(player, ice, Point("IcePoint", p, 0.8f));
                a.On("HakuIce", 0.2f, "GenObject", 0).On("HakuIce", 0.5f, "FinishSkillAttack1");
                break;
            }
            case 37: // A snake summoner: snakes strike on both sides, the right one ends the skill.
            {
                SumonSkill snakes = Skill<SumonSkill>(player, "SnakeSumon");
                snakes.snakePointLeft = Point("SnakePointLeft", p, -2);
                snakes.snakePointRight = Point("SnakePointRight", p, 2);
                // The snakes stand 2 units to either side. Only the right one is built with
                // endsSkill set to true, so FinishSkill fires once per cast.
                snakes.snakeLeft = Snake("SnakeLeft", false);
                snakes.snakeRight = Snake("SnakeRight", true);
                Clip("SnakeSumon", (0.1f, "MakeHandSealSound"), (0.3f, "Sumon"));
                break;
            }
            case 38: // A Rasengan guard: time slows while the sphere clears both sides.
            {
                Skill<RaseganDef>(player, "RaseganDef");
                GenSkillObjectScript sphere = player.AddComponent<GenSkillObjectScript>();
                sphere.skillTransforms = new[] { Point("RaseganPoint", p, 0) };
                // The sphere is a 5 × 2 killer centred at the player's own position.
                sphere.skillObjects = new[] { Hidden(Killer(Parts.Make("RaseganSphere"), 5, 2)) };
                Animate(sphere.skillObjects[0], "Spin", (0.5f, "Hide"));
                // PauseTime at 0.1 s and ResumeTime at 0.8 s bracket the sphere, which itself
                // hides at 0.5 s.
                Clip("RaseganDef", (0.1f, "PauseTime"), (0.2f, "ShowSkillObject1"), (0.2f, "MakeLightingSound"),
                    (0.8f, "ResumeTime"), (1f, "FinishSkillAttack2Side"));
                break;
            }
            case 39: // Pain's Shinra Tensei: a push wave from his centre.
            {
                Skill<SkillTwoSide>(player, "ShinraTensei");
                // The wave comes from Host.Prefab and, unlike the other skill objects, is not
                // passed to Hidden.
                GameObject wave = Killer(Host.Prefab("ShinraTensei"), 6, 2);
                wave.AddComponent<PainCenter>();
                Animate(wave, "Push", (0.5f, "Hide"));
                OneTime(player, wave, Point("PainCenterPoint", p, 0));
                a.On("ShinraTensei", 0.3f, "GenObject", 0).On("ShinraTensei", 0.8f, "FinishSkillAttack2Side");
                break;
            }
        }
    }

    // A summon's skill object: a trigger box whose SumonObjectScript kills what it touches.
    static GameObject Killer(GameObject go, float w, float h)
    {
        // Killer returns the same object so calls can be chained, as Flyer and Snake do.
        Body(go, w, h).AddComponent<SumonObjectScript>();
        return go;
    }

    // A killer that flies ahead along its facing and hides after its clip.
    static GameObject Flyer(GameObject go, float speed)
    {
        // A flyer is a 1 × 1 killer that moves at the given speed.
        Killer(go, 1, 1).AddComponent<ItemScript>().moveSpeed = speed;
        Animate(go, "Fly", (1f, "Hide"));
        return go;
    }

    static GameObject Snake(string name, bool endsSkill)
    {
        GameObject snake = Killer(Parts.Make(name), 1.5f, 2);
        SumonObjectScript strike = snake.GetComponent<SumonObjectScript>();
        // The dust is a hidden 2 × 0.5 killer placed 0.8 units below the snake. It is shown
        // through InitEffect at 0.1 s into Strike.
        strike.effect = Hidden(Killer(Parts.Make(name + "Dust", snake.transform), 2, 0.5f));
        strike.effect.transform.localPosition = new Vector3(0, -0.8f, 0);
        Animate(strike.effect, "Dust", (0.4f, "HideGroundEffect"));
        Animator clip = Animate(snake, "Strike", (0.1f, "InitEffect"), (0.2f, "MakeSnakeSound"));
        if (endsSkill) clip.On("Strike", 0.9f, "FinishSkill");
        // Hide at 1 s comes after FinishSkill at 0.9 s, so the right snake ends the skill before
        // it disappears.
        clip.On("Strike", 1f, "Hide");
        return Hidden(snake);
    }
}
