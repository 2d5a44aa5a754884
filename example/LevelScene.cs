// Unity's part of a level: the scene that Unity would load, built here from the game's own classes.
// The objects are the ones the level's scripts look up by name and tag; art, sound and animations
// are blank objects. Prefabs sit under an inactive "Prefabs" object, so they neither run nor are
// found, as assets in Unity.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one level from scratch. Scripts find these objects through GameObject.Find,
/// FindGameObjectsWithTag and Camera.main, so renaming an object or a tag breaks that lookup at run
/// time. Build sets script fields right after AddComponent. In the stub engine, Awake and Start
/// wait for the next Frame, so they see those values.
/// </summary>
public static class LevelScene
{
    // The build order: the level scenes are 5 to 9 (BarraHambre goes from 9 back to 5).
    public static readonly string[] BuildList = {
        "Logo", "Intro", "Start", "Selection", "Tutorial1",
        "GameScene", "GameScene 1", "GameScene 2", "GameScene 3", "GameScene 4",
        "GameOver", "The_End", "Credits"
    };

    /// <summary>
    /// The cannon's spot, also used for the dust that plays there during a repair.
    /// </summary>
    public static readonly Vector2 CannonPosition = new Vector2(-6f, -8f);
    /// <summary>
    /// The boss body sits here, and the Body and BodySpino values below lie around it.
    /// </summary>
    public static readonly Vector2 BossPosition = new Vector2(8f, -5f);

    /// <summary>
    /// Makes a named object, under parent when one is given. With no parent it is a root, and the
    /// stub engine clears every root that is not kept, with its children, on the next scene load.
    /// </summary>
    static GameObject New(string name, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }

    /// <summary>
    /// New plus one component of type T. It returns the object, not the component, so callers fetch
    /// the component again when they need it.
    /// </summary>
    static GameObject With<T>(string name, GameObject parent) where T : Component
    {
        GameObject o = New(name, parent);
        o.AddComponent<T>();
        return o;
    }

    // Builds the level scene; the boss is the one the scene's level calls for.
    public static void Build(string scene)
    {
        // Worked cases: "GameScene 1" and "GameScene 3" give 3, and "GameScene 2" gives 2.
        // Anything else gives 1, including "GameScene" from Program and "GameScene 4".
        int boss = scene == "GameScene 1" || scene == "GameScene 3" ? 3 : scene == "GameScene 2" ? 2 : 1;

        // Made first, as the parent that Pickup and Dino put every prefab under.
        GameObject prefabs = New("Prefabs");
        // While it is inactive, the stub skips everything beneath it for Awake, Start, Update and
        // physics. Instantiate copies each object's own active flag and gives the copy no parent,
        // so a clone of one of these children comes out active.
        prefabs.SetActive(false);
        // One pop object, shared through the pop field by every ItemTap and by the ice item's
        // powerUp.
        GameObject pop = New("Pop", prefabs);
        pop.AddComponent<SpriteRenderer>();
        pop.AddComponent<PopLife>();

        GameObject camera = New("Camera");
        // Camera.main finds the camera by this tag, and CannonScript uses it to turn a tap into a
        // world point for aiming.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
        // cameraShake takes its rest position in Start, so the position has to be set before the
        // first Frame, as it is above.
        camera.AddComponent<cameraShake>();

        // Kept as a component so the level timer's traduceme can be handed it directly.
        Traductor traductor = New("Traductor").AddComponent<Traductor>();

        GameObject manager = New("GameManager");
        manager.tag = "Manager";
        GameObject canvas = New("Canvas");
        // Its Scrollbar is handed to BarraHambre below as HungryBar.
        GameObject bar = With<Scrollbar>("Hunger Bar", canvas);
        // Handed to the boss's Body or BodySpino script as boneImage, and BarraHambreDamage
        // flashes it red.
        GameObject bone = With<Image>("Bone", canvas);
        bone.AddComponent<BarraHambreDamage>();
        // Program reads this Text to print the countdown words during the first 4 s.
        GameObject timer = With<Text>("Level Timer", canvas);
        timer.AddComponent<traduceme>().Trd = traductor;
        With<Image>("Level Timer Clock", canvas);
        // The win panel starts inactive, so the ScoreManager on its child does not run until
        // something shows the panel.
        GameObject win = New("Win Panel", canvas);
        win.SetActive(false);
        With<Text>("Score", win).AddComponent<ScoreManager>();
        // Starts hidden and is handed to GameOverCountDown as TimeOutText.
        GameObject timeOut = With<Text>("Time Out", canvas);
        timeOut.SetActive(false);
        With<Button>("Pausa", canvas).AddComponent<Pausa>();
        With<Text>("Level Info", canvas).AddComponent<LevelInfo>();
        GameObject countDown = New("CountDown", canvas);
        // Four number objects. Only Ready starts active, so NumberCountDown on each of the other
        // three waits until that object is switched on.
        foreach (string word in new[] { "Ready", "Set", "Go", "Fire" })
        {
            GameObject number = With<SpriteRenderer>(word, countDown);
            number.AddComponent<NumberCountDown>();
            number.SetActive(word == "Ready");
        }
        // CountDown goes on after its four children exist.
        countDown.AddComponent<CountDown>();
        GameObject reward = With<Button>("Reward Button", canvas);
        reward.AddComponent<Image>();
        reward.AddComponent<AdReady>();
        reward.AddComponent<RewardAds>();

        // The boss number reaches both GameManagerScript.tipeBoss and DinoWinLose.tipoJefe.
        manager.AddComponent<GameManagerScript>().tipeBoss = boss;
        manager.AddComponent<BarraHambre>().HungryBar = bar.GetComponent<Scrollbar>();
        manager.AddComponent<GameOverCountDown>().TimeOutText = timeOut;
        DinoWinLose winLose = manager.AddComponent<DinoWinLose>();
        winLose.tipoJefe = boss;
        winLose.looseClip = new AudioClip();
        winLose.winClip = new AudioClip();
        manager.AddComponent<AchievementMan>();
        manager.AddComponent<HighscoreManager>();
        manager.AddComponent<SceneManagerGame>();

        // The boss: its body is tagged Enemy, its head (child 0) eats, child 1 is the ice.
        GameObject body = New("Boss");
        body.tag = "Enemy";
        body.layer = 8;
        body.transform.position = BossPosition;
        body.AddComponent<SpriteRenderer>();
        // A 6 by 6 trigger centred on (8, -5), covering x 5 to 11 and y -8 to -2. Neither boss
        // object has a Rigidbody2D. In the stub's physics, only a dino, which has one, can touch
        // them, and body and head never touch each other.
        BoxCollider2D bodyCollider = body.AddComponent<BoxCollider2D>();
        bodyCollider.isTrigger = true;
        bodyCollider.size = new Vector2(6f, 6f);
        GameObject head = New("Head", body);
        head.layer = 8;
        // The head sits 5 up from the body, at world (8, 0). Its mouth of radius 2 reaches down to
        // y -2, where the body's box ends.
        head.transform.localPosition = new Vector3(0f, 5f, 0f);
        head.AddComponent<SpriteRenderer>();
        head.AddComponent<Animator>();
        head.AddComponent<Cabeza>();
        CircleCollider2D mouth = head.AddComponent<CircleCollider2D>();
        mouth.isTrigger = true;
        mouth.radius = 2f;
        // The ice child starts hidden.
        With<SpriteRenderer>("Ice", body).SetActive(false);
        // One movement script goes on the body, chosen by the boss number.
        if (boss == 1)
        {
            Body b = body.AddComponent<Body>();
            // These values lie around BossPosition: x from 7 to 9, y from -6 to -4.
            b.left = 7f; b.right = 9f; b.up = -4f; b.down = -6f;
            b.vel = 1f; b.timeMin = 1f; b.timeMax = 3f; b.proba = 8f;
            b.boneImage = bone;
        }
        else if (boss == 2)
        {
            BodySpino b = body.AddComponent<BodySpino>();
            // Two x ranges, 4 to 8 and 8 to 12, meet at the boss's x of 8, and y runs from -6 to
            // -3.
            b.vel = 3; b.up = -3f; b.down = -6f; b.left1 = 4f; b.right1 = 8f; b.left2 = 8f; b.right2 = 12f;
            b.boneImage = bone;
        }
        else
        {
            // Boss 3 is the only one given no boneImage.
            BodyPte b = body.AddComponent<BodyPte>();
            b.vel = 4f; b.vel2 = 2f;
        }
        // Only levels 2 and 4 get an Animator on the body and an object holding three body and
        // three head controllers. Level 2 (boss 2) takes the plesio loader, level 4 (boss 1) the
        // cerato one.
        if (scene == "GameScene 2" || scene == "GameScene 4")
        {
            body.AddComponent<Animator>();
            GameObject looks = New("Boss Looks");
            RuntimeAnimatorController[] bodies = { new RuntimeAnimatorController(), new RuntimeAnimatorController(), new RuntimeAnimatorController() };
            RuntimeAnimatorController[] heads = { new RuntimeAnimatorController(), new RuntimeAnimatorController(), new RuntimeAnimatorController() };
            if (scene == "GameScene 2")
            {
                LoadPlesioAnimator l = looks.AddComponent<LoadPlesioAnimator>();
                l.plesio = body; l.plesioHead = head; l.bodyAnimators = bodies; l.headAnimators = heads;
            }
            else
            {
                LoadCeratoAnimator l = looks.AddComponent<LoadCeratoAnimator>();
                l.cerato = body; l.ceratoHead = head; l.bodyAnimators = bodies; l.headAnimators = heads;
            }
        }
        // A root "Death" object. GameOverMouth sets its "GameOver" trigger and, 3 s later, loads
        // the "GameOver" scene.
        With<Animator>("Death", null).AddComponent<GameOverMouth>();
        New("Music").AddComponent<AudioSource>().loop = true;
        With<AudioSource>("Item Audio", null);
        With<AudioSource>("Ice Sound", null);
        GameObject audioDinos = With<AudioSource>("AudioDinos", null);
        AudioShots shots = audioDinos.AddComponent<AudioShots>();
        // Fills every slot of the array AudioShots already holds, whatever its length, with a
        // blank clip.
        for (int i = 0; i < shots.Dinos.Length; i++) shots.Dinos[i] = new AudioClip();
        GameObject wings = With<AudioSource>("Wings", audioDinos);
        // Only the first slot of Sonidos is filled.
        wings.AddComponent<AudioSecundario>().Sonidos[0] = new AudioClip();
        // Two root objects, each with an Animator for BloodScript to set.
        foreach (string blood in new[] { "Blood", "Bloodmini" })
        {
            With<Animator>(blood, null).AddComponent<BloodScript>();
        }

        // The cannon, its blast, the repair dust and hammers.
        GameObject cannon = New("Cannon");
        cannon.tag = "Cannon";
        cannon.transform.position = CannonPosition;
        cannon.AddComponent<SpriteRenderer>();
        CannonScript cannonScript = cannon.AddComponent<CannonScript>();
        // Given explicitly, though the fields default to the same 30 and 20. CannonScript's Start
        // keeps life as the value that a repair restores.
        cannonScript.power = 30f;
        cannonScript.life = 20f;
        GameObject blast = With<SpriteRenderer>("Boom", cannon);
        // The blast starts with its sprite off, and each shot calls LaunchBoom on it.
        blast.GetComponent<SpriteRenderer>().enabled = false;
        blast.AddComponent<BoomBehavior>();
        cannonScript.boom = blast;
        GameObject dust = With<SpriteRenderer>("Dust", null);
        // The dust is a root at the cannon's spot rather than a child, and DustFixing is told
        // which object is the cannon.
        dust.transform.position = CannonPosition;
        dust.AddComponent<Animator>();
        dust.AddComponent<DustFixing>().cannon = cannon;
        With<ParticleSystem>("Dust Particles", dust);
        GameObject hammers = With<Animator>("Hammers", null);
        // The hammers are linked to the dust through HammersBehavior.dust.
        hammers.AddComponent<HammersBehavior>().dust = dust;
        GameObject stickers = New("Cannon Dino Stickers");
        for (int i = 0; i < 3; i++)
        {
            // All three start at Color.clear, alpha 0. FadeCannonDinoStickers adds 2 alpha per
            // second while showStickers is true, so they are opaque after 0.5 s, about 30 frames
            // at the stub's 1/60 s.
            With<SpriteRenderer>("Sticker " + i, stickers).GetComponent<SpriteRenderer>().color = Color.clear;
        }
        stickers.AddComponent<FadeCannonDinoStickers>();

        // Items: bones and such (0 to 4), the ice power-up (5), and one item per dino.
        ItemList items = New("Items").AddComponent<ItemList>();
        // Six item prefabs whose list index is the item number, the same numbers 0 to 5 that each
        // dino's item array uses.
        for (int i = 0; i < 6; i++)
        {
            // Only item 5 is the ice: tagged PowerUp with a powerUp script, and given no ItemTap.
            GameObject item = Pickup("Item " + i, prefabs, pop, i == 5);
            if (i < 5)
            {
                ItemTap tap = item.AddComponent<ItemTap>();
                tap.id = i;
                tap.pop = pop;
            }
            items.Items.Add(item);
        }
        // Indexed by dino id, 0 to 51, the ids that Dinnos lists and CannonScript draws from when
        // it instantiates dinos[id].
        GameObject[] dinos = new GameObject[52];
        for (int id = 0; id < 52; id++)
        {
            GameObject dinoItem = Pickup("Dino Item " + id, prefabs, pop, false);
            ItemTap tap = dinoItem.AddComponent<ItemTap>();
            tap.id = id;
            // kind 2 sets these ItemTaps apart from the plain items, which leave kind unset.
            tap.kind = 2;
            tap.pop = pop;
            items.DinosItems.Add(dinoItem);
            dinos[id] = Dino(id, prefabs);
        }
        // createBall indexes this array with the id it picks, so it must hold all 52 prefabs.
        cannonScript.dinos = dinos;
        // Made last. CannonScript finds it by the name "Dinnos".
        New("Dinnos").AddComponent<Dinnos>();
    }

    /// <summary>
    /// Every item is a trigger on layer 9 with a Rigidbody2D whose gravityScale is 0. The stub's
    /// physics therefore adds no fall to its velocity, and it can still trigger against colliders
    /// without a body, such as the boss.
    /// </summary>
    static GameObject Pickup(string name, GameObject prefabs, GameObject pop, bool ice)
    {
        GameObject item = New(name, prefabs);
        item.tag = ice ? "PowerUp" : "Item";
        item.layer = 9;
        item.AddComponent<SpriteRenderer>();
        item.AddComponent<Rigidbody2D>().gravityScale = 0f;
        item.AddComponent<BoxCollider2D>().isTrigger = true;
        item.AddComponent<ItemFire>();
        if (ice) item.AddComponent<powerUp>().pop = pop;
        return item;
    }

    // The three starting dinos (0, 1, 2) are light and alike; the others weigh 1 to 5.
    static GameObject Dino(int id, GameObject prefabs)
    {
        GameObject dino = New("Dino " + id, prefabs);
        DinoBehavior d = dino.AddComponent<DinoBehavior>();
        // Worked values: ids 0 to 2 weigh 1, id 7 weighs 1 + 2 = 3, and id 8 weighs 4.
        // CannonScript counts a shot as dinoLight up to weight 3 and dinoHeavy above that.
        d.weight = id < 3 ? 1f : 1 + id % 5;
        // Food grows with weight, from 10 at weight 1 to 26 at weight 5. Cabeza passes it to
        // BarraHambre.Comer when the dino is eaten.
        d.food = 6f + 4f * d.weight;
        // Ids 3 and 21 are type 2, and ids with id % 7 == 6 (6, 13, 20, 27, 34, 41, 48) are type
        // 1. All others are 0.
        d.type = id == 3 || id == 21 ? 2 : id % 7 == 6 ? 1 : 0;
        // Sixteen sound ids, so id 16 shares sound 0 with id 0.
        d.IDsonido = id % 16;
        // bandAla is 1 only for type 2, that is ids 3 and 21.
        d.bandAla = d.type == 2 ? 1 : 0;
        // item[k] pairs with prob[k]. The six item numbers are the six item prefabs, 5 being the
        // ice.
        d.item = new[] { 0, 1, 2, 3, 4, 5 };
        d.prob = new[] { 40, 30, 30, 20, 20, 10 };
        dino.AddComponent<Rigidbody2D>().gravityScale = 0f;
        dino.AddComponent<CircleCollider2D>().radius = 0.5f;
        dino.AddComponent<SpriteRenderer>();
        dino.AddComponent<Animator>();
        return dino;
    }
}
