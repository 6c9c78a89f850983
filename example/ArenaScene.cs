// Scenes 1 and up, the arena of character scene - 1: the run controller, the HUD, the player, the
// spawner with its enemy prefabs, effects, background strip and wrap markers, built from the game's
// own classes. Buttons are named like the handlers they call. Ground at y = 0; the camera follows the
// player on x.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Parts;

public static class ArenaScene
{
    /// <summary>
    /// Distance either side of the player at which enemies spawn. It is used both as the Spawner's
    /// deltaX and as the local x of its two spawn points, so changing it moves both together.
    /// </summary>
    public const float SpawnDeltaX = 6;

    // The parts a kit (Kits.cs) or a test reaches.
    public static GameObject Player, GameController, ContinuePanel;
    /// <summary>
    /// Set in BuildPlayer before Kits.Equip runs, so kit code can register clip events on the
    /// player's animator through this field.
    /// </summary>
    public static Animator PlayerAnimator;
    /// <summary>
    /// Hud is the ControllGroup object. It is assigned before the skill buttons are built because
    /// SkillButton and the kit buttons parent themselves to it.
    /// </summary>
    public static Transform Canvas, Hud;
    /// <summary>
    /// The five skill buttons in a fixed order: skill 1 left, skill 1 right, skill 2 left, skill 2
    /// right, two-side. The mana item button is handed this same array.
    /// </summary>
    public static GameObject[] SkillButtons;
    public static KunaiButton KunaiButton;
    public static Camera Camera;
    public static Spawner Spawner;

    /// <summary>
    /// Build needs this order. GameController and Hud must exist before BuildPlayer, because kits
    /// read ArenaScene.GameController and ArenaScene.Hud. SkillButtons must be filled before the
    /// mana button takes them. The player must exist before the camera target, the background strip
    /// and the spawner point at it. Camera.aspect is read only after the camera component exists.
    /// </summary>
    public static void Build(int scene)
    {
        // A scene's character is one below its scene id: scene 1 plays character 0 and scene 40
        // plays character 39. ChidoriScene is 41, which would give 40, one past
        // MenuScene.Characters - 1, so it is sent to 14 instead.
        int character = scene == MenuScene.ChidoriScene ? 14 : scene - 1; // Chidori Sasuke plays Cs2 Sasuke's kit
        GameObject cam = Make("Main Camera");
        cam.tag = "MainCamera";
        // Everything else sits at z = 0. FollowCamera later changes only x, so this -10 stays, and
        // WrapMarker's local z of 10 relies on it.
        cam.transform.position = new Vector3(0, 0, -10);
        Camera = cam.AddComponent<Camera>();
        // An orthographic size of 5 makes the view 10 units tall. halfView further down is 5 ×
        // aspect, for example 8.89 at 16:9.
        Camera.orthographicSize = 5;
        FollowCamera follow = cam.AddComponent<FollowCamera>();

        // Run controller and UI.
        GameController = Make("GameController");
        GameController.tag = "GameController";
        GameManagerTest run = GameController.AddComponent<GameManagerTest>();
        Canvas = Host.UI("Canvas").transform;
        run.uiAnimator = Canvas.gameObject.AddComponent<Animator>();
        run.delayGameOver = 1;
        // Everything parented to Hud forms the in-play control group handed to run.controllGroup.
        Hud = Host.UI("ControllGroup", Canvas).transform;
        run.controllGroup = Hud.gameObject;
        run.scoreLabel = Label("ScoreLabel", Hud).gameObject;
        run.coin = Label("CoinText", Hud);
        GameObject icon = Host.UI("IconKunai", Hud);
        icon.AddComponent<Image>();
        icon.AddComponent<IconKunaiScript>();
        run.kunai = Label("KunaiText", icon.transform);
        HealthBarScript bar = Host.UI("HealthBar", Hud).AddComponent<HealthBarScript>();
        bar.isPlayer = true;
        bar.healthBar = Host.UI("HealthBarFill", bar.transform);
        bar.healthBar.AddComponent<Image>();
        // The three-argument MakeButton creates a named button under a parent and wires it to the
        // handler. The two-argument form used further down wires an object that already exists.
        // Both return the Button.
        MakeButton("Pause", Hud, run.Pause);

        Transform pause = Panel("PausePanel", Canvas);
        run.pausePanel = pause.gameObject;
        MakeButton("Resume", pause, run.Resume);
        MakeButton("Quit", pause, run.Quit);

        Transform over = Panel("GameOverGroup", Canvas);
        run.gameOverGroup = over.gameObject;
        run.gameOver_score = Label("GameOverScore", over);
        run.gameOver_highScore = Label("GameOverHighScore", over);
        GameOverPanelScript overPanel = over.gameObject.AddComponent<GameOverPanelScript>();
        // The reward-video button starts inactive. Only GameOverPanelScript keeps a reference to
        // it.
        overPanel.rewardVideoBtn = MakeButton("RewardVideo", over, overPanel.ClickRewardBtn).gameObject;
        overPanel.rewardVideoBtn.SetActive(false);
        // RewardPanel is a child of GameOverGroup, so it is never visible while that group is
        // inactive.
        Transform reward = Panel("RewardPanel", over);
        overPanel.rewardPanel = reward.gameObject;
        MakeButton("Yes", reward, overPanel.ClickYes);
        MakeButton("No", reward, overPanel.ClickNo);
        MakeButton("Home", over, run.Quit);

        Transform cont = Panel("ContinuePanel", Canvas);
        ContinuePanel = cont.gameObject;
        ContinuePanel panel = ContinuePanel.AddComponent<ContinuePanel>();
        panel.message1 = Label("ContinueMessage", cont);
        // ContinuePanel is given the same game-over object as run.gameOverGroup, so both scripts
        // drive a single panel.
        panel.gameOverGroup = over.gameObject;
        MakeButton("ContinueYes", cont, panel.Yes);
        MakeButton("ContinueNo", cont, panel.No);

        // Skill, item and kunai buttons; each cooldown shows on its foreground fill.
        SkillButtons = new[]
        {
            SkillButton<ButtonSkill1Left>(), SkillButton<ButtonSkill1Right>(), SkillButton<ButtonSkill2Left>(),
            SkillButton<ButtonSkill2Right>(), SkillButton<ButtonSkill2Side>(),
        };
        Btn_HealthItem healthBtn = Host.UI("UseHealthItem", Hud).AddComponent<Btn_HealthItem>();
        MakeButton(healthBtn.gameObject, healthBtn.Use);
        Label("HealthButton", healthBtn.transform).gameObject.tag = "HealthButton";
        Btn_ManaItem manaBtn = Host.UI("UseManaItem", Hud).AddComponent<Btn_ManaItem>();
        MakeButton(manaBtn.gameObject, manaBtn.Use);
        // The array is shared by reference, so the mana button and ArenaScene.SkillButtons see the
        // same five objects.
        manaBtn.buttons = SkillButtons;
        Label("ManaButton", manaBtn.transform).gameObject.tag = "ManaButton";
        KunaiButton = Host.UI("KunaiButton", Hud).AddComponent<KunaiButton>();
        // The kunai button's fill image is made before its two throw buttons. The same Fill
        // pattern is used for every cooldown button.
        KunaiButton.foreGround = Host.UI("Fill", KunaiButton.transform).AddComponent<Image>();
        MakeButton("ThrowLeft", KunaiButton.transform, KunaiButton.ThrowLeft);
        MakeButton("ThrowRight", KunaiButton.transform, KunaiButton.ThrowRight);

        SpecialEffectsHelper fx = Make("SpecialEffectsHelper").AddComponent<SpecialEffectsHelper>();
        fx.effects = new[] { Host.Prefab("Effect1"), Host.Prefab("Effect2"), Host.Prefab("Effect3") };
        fx.hitEffect1 = Host.Prefab("HitEffect1");
        fx.hitEffect2 = Host.Prefab("HitEffect2");
        fx.kunaiHitEffect = Host.Prefab("KunaiHitEffect");
        // These three effects come from ValueEffect, so each carries a "Value" label child. The
        // other effects are bare prefabs.
        fx.lifeEffect = ValueEffect("LifeEffect");
        fx.kunaiEffect = ValueEffect("KunaiEffect");
        fx.coinEffect = ValueEffect("CoinEffect");
        fx.manaEffect = Host.Prefab("ManaEffect");

        // The player is built last among the actors because Kits.Equip may reach the HUD and the
        // run controller made above.
        Player = BuildPlayer(character);
        // FollowCamera does nothing until this target is set.
        follow.target = Player.transform;

        // Background strip around the player: one tile to start, more cloned from the prefab.
        GeneratorBackgroundScript strip = Make("Background").AddComponent<GeneratorBackgroundScript>();
        strip.player = Player.transform;
        strip.scaleBackground = 1;
        // Both the prefab source and the first live tile go through BackgroundTile, so they carry
        // the same renderer and seven sprites. Only the live tile is made with Make rather than
        // Host.Prefab.
        strip.background = BackgroundTile(Host.Prefab("BackgroundTile"));
        strip.currentBackgrounds = new System.Collections.Generic.List<GameObject> { BackgroundTile(Make("BackgroundTile")) };

        // The wrap markers stand at the view's edges and move with the camera. DirectionControl sends
        // a right-facing actor (an enemy from the right walks toward -x) that meets BoxPointLeft to
        // BoxPointRight, and a left-facing one that meets BoxPointRight to BoxPointLeft.
        float halfView = Camera.orthographicSize * Camera.aspect;
        // The markers are children of the camera, so they keep to the view's edges as FollowCamera
        // moves it.
        WrapMarker("BoxPointLeft", cam.transform, -halfView).AddComponent<BoxPointLeft>();
        WrapMarker("BoxPointRight", cam.transform, halfView).AddComponent<BoxPointRight>();

        Spawner = Make("Spawner").AddComponent<Spawner>();
        Spawner.deltaX = SpawnDeltaX;
        Spawner.player = Player.transform;
        // Index 0 is the right point and index 1 the left. Their positions are set on the two
        // lines after this one.
        Spawner.spawnPoints = new[] { Make("SpawnRight", Spawner.transform).transform, Make("SpawnLeft", Spawner.transform).transform };
        Spawner.spawnPoints[0].localPosition = new Vector3(SpawnDeltaX, 0, 0);
        Spawner.spawnPoints[1].localPosition = new Vector3(-SpawnDeltaX, 0, 0);
        // Deidara's bomb bird flies at 6 and the plain bird at 3. The Deidara bird is not in
        // Spawner.enemies: it is reached only through DeidaraAppear.bombBird.
        GameObject deidaraBird = Bird<BombirdDeidaraThrow, BombBirdOfDeidara>("DeidaraBombBird", 6);
        deidaraBird.AddComponent<BomBirdFromDeidaraDetector>().pointStartRay = deidaraBird.transform;
        GameObject bird = Bird<BomBird, BomBirdHealth>("BomBird", 3);
        bird.AddComponent<BomBirdDetectorCollision>().pointStartRay = bird.transform;
        bird.AddComponent<BombBirdChecker>();
        // With appears set to true, the enemy starts in its Appear state with movement and
        // detection switched off (see Enemy).
        GameObject deidara = Enemy<EnemyHealth, AutoDestroyScript>("Deidara", 1, appears: true);
        DeidaraAppear appear = deidara.AddComponent<DeidaraAppear>();
        appear.bombBird = deidaraBird;
        appear.bombBirdPosition = Make("BirdPoint", deidara.transform).transform;
        // The bird point is 0.8 units toward -x, the side a right-facing enemy walks toward.
        appear.bombBirdPosition.localPosition = new Vector3(-0.8f, 0, 0);
        // Deidara's events run in this order. Appear fires 0.3 s into the Appear clip. The
        // SkillAttack clip creates the bird at 0.2 s and calls RealAppear at 0.5 s.
        // SetDieWhenRunning fires at the start of Running.
        deidara.GetComponent<Animator>().On("Appear", 0.3f, "Appear")
            .On("SkillAttack", 0.2f, "InitBombBird").On("SkillAttack", 0.5f, "RealAppear").On("Running", 0, "SetDieWhenRunning");
        GameObject appearing = Enemy<EnemyHealth, AutoDestroyScript>("AppearingNinja", 1, appears: true);
        appearing.AddComponent<EnemyAppear>();
        appearing.GetComponent<Animator>().On("Appear", 0.5f, "Appear").On("Running", 0, "SetDieWhenRunning");
        // The spawner's pool holds a Ninja and a Kabuto with 1 health, a Samurai with 3, the plain
        // bird, Deidara and the appearing ninja. Kabuto uses its own health and removal
        // components.
        Spawner.enemies = new[]
        {
            Enemy<EnemyHealth, AutoDestroyScript>("Ninja", 1), Enemy<EnemyHealth, AutoDestroyScript>("Samurai", 3),
            bird, deidara, Enemy<KabutoHealth, KabutoAutoDestroy>("Kabuto", 1), appearing,
        };
    }

    static GameObject BuildPlayer(int character)
    {
        // When there is no DataScript instance, or the stored name reads "Unlocked", the object is
        // named "Ninja" plus the id, for example Ninja7. That name is also the sprite key on the
        // next line but one.
        string name = DataScript.Instance != null ? DataScript.Instance.getCharacterName(character) : "Unlocked";
        GameObject p = Make(name == "Unlocked" ? "Ninja" + character : name);
        p.tag = "Player";
        // The sprite is 1 × 2 units, matching the collider below.
        p.AddComponent<SpriteRenderer>().sprite = Host.Sprite(p.name, 1, 2);
        p.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        p.AddComponent<Rigidbody2D>();
        PlayerAnimator = p.AddComponent<Animator>();
        PlayerAnimator.defaultState = "Idle";
        // Attack1 to Attack3 each fire Attack at 0.1 s. These three states match the 1..3 attack
        // types set in Melee.
        for (int i = 1; i <= 3; i++) PlayerAnimator.On("Attack" + i, 0.1f, "Attack");
        PlayerAnimator.On("Throw", 0.1f, "ThrowItem");
        // Both direction components start facing "right". The throw point at local x 0.6 is in
        // front of the player for that facing.
        p.AddComponent<DirectionControl>().currentDirection = "right";
        p.AddComponent<DetectorCollision>().startDirection = "right";
        p.AddComponent<FlickerEffect>();
        p.AddComponent<ControllerUseSkill>();
        p.AddComponent<MoveScript>().distanceMove = 1.5f;
        ThrowScript thrower = p.AddComponent<ThrowScript>();
        thrower.nameState = "Throw";
        thrower.throwPoint = Make("ThrowPoint", p.transform).transform;
        thrower.throwPoint.localPosition = new Vector3(0.6f, 0.2f, 0);
        // The kunai prefab is fully set up here, before Kits.Equip and before play starts.
        thrower.item = Host.Prefab("Kunai");
        thrower.item.tag = "Kunai";
        thrower.item.AddComponent<SpriteRenderer>().sprite = Host.Sprite("kunai", 0.6f, 0.2f);
        BoxCollider2D kunaiBox = thrower.item.AddComponent<BoxCollider2D>();
        kunaiBox.size = new Vector2(0.6f, 0.4f);
        // As a trigger, the kunai reports overlaps instead of colliding.
        kunaiBox.isTrigger = true;
        thrower.item.AddComponent<ItemScript>().moveSpeed = 20; // flies ahead; KunaiItemScript ends it after 0.3 s
        thrower.item.AddComponent<KunaiItemScript>();
        p.AddComponent<HealthItem>().effect = OneShot("HealthEffect", p.transform);
        p.AddComponent<ManaItem>().effect = OneShot("ManaEffect", p.transform);
        // The miss effect is built before Equip, but it is attached only after Equip, because a
        // kit may supply its own AttackScript.
        GameObject miss = OneShot("Miss", p.transform);

        // Equip runs after the shared parts above and before the fallbacks below. Each fallback is
        // added only when the kit did not add that component, and its clip event is registered
        // only in that case. A kit's own Health, AttackScript or skills therefore take precedence.
        Kits.Equip(p, character);

        AttackScript attack = p.GetComponent<AttackScript>();
        if (attack == null) attack = Melee<AttackScript>(p);
        attack.missAnimation = miss;
        if (p.GetComponent<Health>() == null) p.AddComponent<Health>().nameState = "Die";
        if (p.GetComponent<Skill1>() == null)
        {
            Skill1 s = p.AddComponent<Skill1>();
            s.nameState = "Skill1";
            s.delayToReturnIdle = 0.2f;
            // The default Skill1 ends through FinishSkillAttack1 at 0.5 s into its clip and waits
            // 0.2 s before returning to idle. The two blocks below do the same for Skill2 and
            // SkillTwoSide.
            PlayerAnimator.On("Skill1", 0.5f, "FinishSkillAttack1");
        }
        if (p.GetComponent<Skill2>() == null)
        {
            Skill2 s = p.AddComponent<Skill2>();
            s.nameState = "Skill2";
            s.delayToReturnIdle = 0.2f;
            PlayerAnimator.On("Skill2", 0.5f, "FinishSkillAttack2");
        }
        if (p.GetComponent<SkillTwoSide>() == null)
        {
            SkillTwoSide s = p.AddComponent<SkillTwoSide>();
            s.nameState = "SkillTwoSide";
            s.delayToReturnIdle = 0.2f;
            PlayerAnimator.On("SkillTwoSide", 0.5f, "FinishSkillAttack2Side");
        }
        return p;
    }

    // An enemy prefab: it walks toward the player (or first appears), attacks in reach, drops an item
    // when it dies and is removed after its death clip.
    static GameObject Enemy<THealth, TAway>(string name, int health, bool appears = false)
        where THealth : EnemyHealth where TAway : Component
    {
        // Enemies are prefabs, so the spawner receives templates rather than live actors.
        GameObject e = Host.Prefab(name);
        e.tag = "Enemy";
        e.AddComponent<SpriteRenderer>().sprite = Host.Sprite(name, 1, 2);
        e.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        e.AddComponent<Rigidbody2D>();
        Animator animator = e.AddComponent<Animator>();
        animator.defaultState = appears ? "Appear" : "Running";
        // The attack effect lands 0.3 s into Attack. Remove runs 1 s into Die, after the death
        // clip.
        animator.On("Attack", 0.3f, "AttackEffect").On("Die", 1f, "Remove");
        e.AddComponent<DirectionControl>().currentDirection = "right";
        THealth h = e.AddComponent<THealth>();
        h.health = health;
        h.nameState = "Die";
        EnemyMove move = e.AddComponent<EnemyMove>();
        move.nameState = "Running";
        // Both speeds are set to 2, so the base speed and the current speed start out equal.
        move.moveSpeed = move.origionMoveSpeed = 2;
        EnemyAttack attack = e.AddComponent<EnemyAttack>();
        attack.nameState = "Attack";
        // This 0.8 reach must agree with the detector's attackLength two lines below.
        attack.attackLength = 0.8f;
        attack.miss_delayTime = attack.hit_delayTime = 0.5f;
        EnemyDetectorCollision detector = e.AddComponent<EnemyDetectorCollision>();
        detector.attackLength = 0.8f;
        // The ray points toward -x, the way a right-facing enemy walks.
        detector.rayDirection = -Vector2.right;
        detector.rayOrigionTransform = e.transform;
        // For appearing enemies, movement and detection both start disabled. For all others they
        // start enabled.
        move.enabled = detector.enabled = !appears;
        DropItem drop = e.AddComponent<DropItem>();
        drop.percentLife = 0.1f;
        drop.percentKunai = 0.3f;
        drop.percentCoin = 0.5f;
        drop.percentMana = 0.6f;
        drop.coinValue = 10;
        e.AddComponent<GameOverScript>();
        // TAway is AutoDestroyScript for most enemies and KabutoAutoDestroy for Kabuto.
        e.AddComponent<TAway>();
        return e;
    }

    // A flying bomb bird prefab; its detector is added by the caller.
    static GameObject Bird<TMove, THealth>(string name, float speed) where TMove : ItemScript where THealth : EnemyHealth
    {
        GameObject b = Host.Prefab(name);
        b.tag = "Enemy";
        b.AddComponent<SpriteRenderer>().sprite = Host.Sprite(name);
        b.AddComponent<BoxCollider2D>();
        b.AddComponent<Rigidbody2D>();
        Animator animator = b.AddComponent<Animator>();
        animator.defaultState = "Fly";
        // Explosion is also the health component's death state (two lines below), so a dying bird
        // plays it and is removed 0.5 s later.
        animator.On("Explosion", 0.5f, "Remove");
        b.AddComponent<TMove>().moveSpeed = speed;
        b.AddComponent<THealth>().nameState = "Explosion";
        b.AddComponent<GameOverScript>();
        return b;
    }

    static GameObject BackgroundTile(GameObject tile)
    {
        tile.AddComponent<SpriteRenderer>();
        BackgroundScript look = tile.AddComponent<BackgroundScript>();
        // There are seven sprites, background0 to background6, at 12 × 10 units. The array length
        // and the loop bound must stay equal.
        look.sprites = new Sprite[7];
        for (int i = 0; i < 7; i++) look.sprites[i] = Host.Sprite("background" + i, 12, 10);
        return tile;
    }

    static GameObject WrapMarker(string name, Transform camera, float x)
    {
        GameObject marker = Make(name, camera);
        // The tag equals the name, so the markers carry the tags BoxPointLeft and BoxPointRight.
        marker.tag = name;
        // A local z of 10 cancels the camera's z of -10, putting the marker at world z = 0
        // alongside the actors. x is ±halfView, at the view's edges.
        marker.transform.localPosition = new Vector3(x, 0, 10);
        BoxCollider2D box = marker.AddComponent<BoxCollider2D>();
        // Each marker is a 0.5 by 4 trigger strip.
        box.size = new Vector2(0.5f, 4);
        box.isTrigger = true;
        return marker;
    }

    static GameObject SkillButton<T>() where T : AbstractButtonSkill
    {
        // The object is named after the type, for example "ButtonSkill1Left".
        GameObject go = Host.UI(typeof(T).Name, Hud);
        T skill = go.AddComponent<T>();
        // All five skill buttons share a coolTimeMax of 3.
        skill.coolTimeMax = 3;
        skill.foreGround = Host.UI("Fill", go.transform).AddComponent<Image>();
        MakeButton(go, skill.Click);
        return go;
    }

    // A hidden effect that shows when the game sets it active and hides itself after its clip.
    static GameObject OneShot(string name, Transform parent)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<MissAnimationScript>();
        Animator animator = go.AddComponent<Animator>();
        animator.defaultState = "Show";
        animator.On("Show", 0.3f, "Disable");
        // The effect is deactivated only after its components are added, so it is fully built
        // while hidden.
        go.SetActive(false);
        return go;
    }

    static GameObject ValueEffect(string name)
    {
        GameObject effect = Host.Prefab(name);
        // The label is named "Value" and sits on the prefab itself, so every copy carries one.
        Label("Value", effect.transform);
        return effect;
    }

    // The player's melee values; kits whose parts need the AttackScript early add it through this.
    public static T Melee<T>(GameObject p) where T : AttackScript
    {
        T attack = p.AddComponent<T>();
        // Attack types 1 to 3 match the Attack1 to Attack3 states registered in BuildPlayer. The
        // reach of 1.5 is almost twice an enemy's 0.8.
        attack.minTypeAttack = 1;
        attack.maxTypeAttack = 3;
        attack.miss_delayTime = 0.5f;
        attack.hit_delayTime = 0.2f;
        attack.attackLength = 1.5f;
        return attack;
    }
}

// The host's follow camera, as an engine's would be: it keeps the player at the view's centre on x.
public class FollowCamera : MonoBehaviour
{
    public Transform target;

    void LateUpdate()
    {
        // Only x follows the target. y and z are kept, so the camera stays at z = -10. LateUpdate
        // runs after the frame's Update calls have moved the player.
        if (target != null) transform.position = new Vector3(target.position.x, transform.position.y, transform.position.z);
    }
}
