// Ray, dash, buff and guard kits: Naruto (kyubi ray and guard), Sasuke / Cs2 Sasuke / Itachi (fire
// ball and Sharingan slow motion), Neji (rotation), Rock Lee (open gate), Shikamaru (jump), Kakashi
// and Cs2 Sasuke (chidori), Hidan (dash and sword), Madara (guard), Shisui (fast Rasengan).
using UnityEngine;
using UnityEngine.UI;

public static partial class Kits
{
    // The ray kits' skills return to idle at once (idle 0).
    static void EquipRays(GameObject player, int character)
    {
        GameObject p = player;
        switch (character)
        {
            case 1: // Naruto: the kyubi ray, and the kyubi guard that takes a hit while ButtonSkill2Side is ready
                Skill<NarutoSkill>(p, "Kyubi", 0).skillLength = 5;
                Clip("Kyubi", (0.4f, "KyubiAttackEffect"), (0.8f, "FinishSkillAttack1"));
                NarutoHealth naruto = p.AddComponent<NarutoHealth>();
                naruto.nameState = "Die";
                naruto.kyubiDefendButton = ArenaScene.SkillButtons[4].GetComponent<ButtonSkill2Side>();
                naruto.narutoDefend = Skill<NarutoDefend>(p, "KyubiDefend", 0);
                Clip("KyubiDefend", (0.6f, "FinishSkillAttack2Side"));
                break;
            case 2:
            case 14:
            case 20: // Sasuke, Cs2 Sasuke, Itachi: fire ball and Sharingan; Cs2 Sasuke's chidori below
                Sharingan(p, character == 20);
                if (character == 14) Chidori(p);
                break;
            case 3: // Neji: the rotation, untouchable while it runs
                Skill<NejiSkill>(p, "HoiThien", 0).skillLength = 5;
                Clip("HoiThien", (0.1f, "StartHoiThien"), (0.9f, "FinishHoiThien"), (1f, "FinishSkillAttack1"));
                break;
            case 4: // Rock Lee: the open gate's fast state, ended by its counter
                ArenaScene.Melee<RockLeeAttackControl>(p);
                Skill<RockleeSkill>(p, "OpenGate", 0).counter = Counter("GateCounter", p, "SetNormalSpeed", 5);
                Clip("OpenGate", (0.3f, "BuffSpeed"), (0.6f, "FinishOpenGate"));
                break;
            case 9: // Shikamaru: jump, hold in the air, fall
                ShikamaruSkill2 fly = Skill<ShikamaruSkill2>(p, "FlySkill", 0);
                fly.yForce = 300;
                Clip("FlySkill", (0.1f, "Jump"), (0.3f, "StandInAir"), (1.5f, "FallDown"),
                    (1.7f, "FinishFlySkill"), (1.7f, "ActiveSkillButton2"));
                break;
            case 12: // Kakashi: chidori dash
                Chidori(p);
                break;
            case 25: // Hidan: dash (HindanSkill1 has no FinishChidori: its end is SetNormal) and the sword on both sides
                HindanSkill1 dash = Skill<HindanSkill1>(p, "HidanDash", 0);
                dash.skillLength = 1.5f;
                dash.deltaXMoveSkill = 4;
                dash.speedMoveSkill = 10;
                Clip("HidanDash", (0f, "DeActiveSkillButton"), (0.1f, "StartChidori"), (0.3f, "ChangeToSkillMove"),
                    (0.8f, "SetNormal"), (0.85f, "ActiveSkillButton"), (0.9f, "FinishSkillAttack1"));
                Skill<HidanSkillCenter>(p, "HidanSword", 0);
                GameObject sword = Hidden(Body(Parts.Make("HidanSwordBox", p.transform), 6, 1.5f, "Swing", (0.3f, "Disable")));
                sword.AddComponent<HidanSwordBox>();
                sword.AddComponent<MissAnimationScript>();
                OneTime(p, sword, p.transform);
                ArenaScene.PlayerAnimator.On("HidanSword", 0.2f, "ShowObject", 0);
                Clip("HidanSword", (0.8f, "FinishSumonSkill"), (0.8f, "ActiveSumonSkillButton"));
                break;
            case 28: // Madara: the guard blocks a hit, then hides for DELAY; his defend skill ends with FinishDefend
                MadaraHealth madara = p.AddComponent<MadaraHealth>();
                madara.nameState = "Die";
                madara.defPoint = Point("DefPoint", p.transform, 0.6f);
                GameObject guard = Parts.Make("MadaraAutoDef");
                Animate(guard, "Hide").On("MadaraDef", 0.5f, "Hide");
                madara.autoDefObject = guard.AddComponent<MadaraAutoDefObject>();
                madara.autoDefObject.DELAY = 3;
                madara.autoDefObject.canDef = true;
                Skill<SkillTwoSide>(p, "Defend", 0);
                Clip("Defend", (0.8f, "FinishDefend"));
                break;
            case 31: // Shisui: fast move, then the Rasengan (a GreatRaseganObject) where the move stopped
                FastRasegan fast = Skill<FastRasegan>(p, "FastRun", 0);
                fast.raseganStateName = "Rasengan";
                fast.fastMoveSpeed = 12;
                fast.fastMoveAttackLength = 0.5f;
                fast.distanceFastMove = 5;
                fast.pointLeft = Point("PointLeft", p.transform, -0.8f);
                fast.pointRight = Point("PointRight", p.transform, 0.8f);
                fast.woodJustsu = Hidden(Body(Parts.Make("GreatRasengan"), 1, 1, "Move", (1.5f, "DeActive")));
                fast.woodJustsu.GetComponent<Animator>().On("Explosion", 0.4f, "DeActive");
                GreatRaseganObject ball = fast.woodJustsu.AddComponent<GreatRaseganObject>();
                ball.moveSpeed = 8;
                ball.rayLength = 1;
                ball.rayOrigionObject = ball.transform;
                Clip("FastRun", (0f, "EnableFastMove"));
                Clip("Rasengan", (0.2f, "InitWood"), (0.7f, "FinishSkillAttack1"));
                break;
        }
    }

    // Skill1: the fire ball; SkillTwoSide: the Sharingan, its Mediator (ItachiMediator for Itachi)
    // and its counter, which sends DisableSharinganEffect when it runs out.
    static void Sharingan(GameObject p, bool itachi)
    {
        FireSkill fire = Skill<FireSkill>(p, "Katon", 0);
        fire.fireBall = Hidden(Body(Parts.Make("FireBall"), 3, 1, "Burn", (0.6f, "Hide")));
        FireBallScript flame = fire.fireBall.AddComponent<FireBallScript>();
        flame.directionControl = p.GetComponent<DirectionControl>();
        flame.fireBallPoint = Point("FireBallPoint", p.transform, 2);
        Clip("Katon", (0.3f, "InitFireBall"), (0.8f, "FinishSkillAttack1"), (0.9f, "ResumeWhenSharingan"));

        SharinganSkill eye = Skill<SharinganSkill>(p, "Sharingan", 0);
        eye.sharinganEffect = Parts.Make("SharinganEffect", p.transform);
        eye.sharinganEffect.SetActive(false);
        Mediator m = itachi ? p.AddComponent<ItachiMediator>() : p.AddComponent<Mediator>();
        m.rate = 2;
        m.fireBall = fire.fireBall;
        m.counter = Counter("SharinganCounter", p, "DisableSharinganEffect", 3);
        foreach (Transform child in p.transform) if (child.name == "Miss") m.miss = child.gameObject;
        m.attackScript = ArenaScene.Melee<AttackScript>(p);
        m.moveScript = p.GetComponent<MoveScript>();
        m.fireSkill = fire;
        m.sharinganSkill = eye;
        m.flickerEffect = p.GetComponent<FlickerEffect>();
        Clip("Sharingan", (0.1f, "StartUseSharingan"), (0.3f, "SharinganEffect"), (0.6f, "FinishSharingan"));
    }

    // Skill2: the chidori dash; ChangeToSkillMove plays SkillMove, and reaching the end plays EndSkill.
    static void Chidori(GameObject p)
    {
        KakashiSkill chidori = Skill<KakashiSkill>(p, "Chidori", 0);
        chidori.skillLength = 1.5f;
        chidori.deltaXMoveSkill = 4;
        chidori.speedMoveSkill = 10;
        Clip("Chidori", (0f, "DeActiveSkillButton"), (0.1f, "StartChidori"), (0.4f, "ChangeToSkillMove"));
        Clip("EndSkill", (0.1f, "FinishChidori"), (0.2f, "ActiveSkillButton"), (0.3f, "FinishSkillAttack2"));
    }

    // A buff's countdown on the HUD, hidden until the skill shows it.
    static GameObject Counter(string name, GameObject owner, string finishMessage, float time)
    {
        GameObject go = Host.UI(name, ArenaScene.Hud);
        CounterScript counter = go.AddComponent<CounterScript>();
        counter.text = go.AddComponent<Text>();
        counter.owner = owner;
        counter.finishMessage = finishMessage;
        counter.time = time;
        go.SetActive(false);
        return go;
    }
}
