// The example host's scenes "Menu" and "FirstScene", built in code as the scripts' lookups require:
// there are no scene files, and every sprite is a blank placeholder. The tests load the same scenes.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene by creating GameObjects, which enter Engine.objects as soon as they are
/// constructed. An object stays live in the scene unless it is passed to Engine.Prefab, which takes
/// it and its children out so it remains only as a template for Instantiate to copy.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Starts the game anew at the named scene and plays its first frame; LoadScene comes back here
    /// for the next one.
    /// </summary>
    public static void Load(string name)
    {
        // This must be set before Engine.Start, which calls buildScene at once; Engine.Frame calls
        // it again when SceneManager.LoadScene has queued a scene.
        Engine.buildScene = Build;
        Engine.Start(name);
        // The first frame runs Awake and then Start on every script added while building, then
        // gives those scripts their first Update and FixedUpdate, so Time.time is already 1/64
        // when the status line is first printed.
        Engine.Frame();
    }

    static void Build(string name)
    {
        // Any other name builds nothing, which leaves the scene empty.
        if (name == "Menu")
        {
            Menu();
        }
        else if (name == "FirstScene")
        {
            FirstScene();
        }
    }

    static void Menu()
    {
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<Canvas>().enabled = false;
        GameObject black = Make("BlackScreen", canvas);
        black.AddComponent<CanvasRenderer>();
        // The chained call adds an Image and stores it in Alpha0.blackscreen; the status line
        // reads this object's CanvasRenderer alpha.
        black.AddComponent<Alpha0>().blackscreen = black.AddComponent<Image>();
        Make("StartButton").AddComponent<StartLevel>().blackscreen = black;
        // The dropper sits at y 5. Its ammo is a prefab, so it is not in the scene, and only
        // copies named "Ammo(Clone)" count towards "ammo dropped" in the status.
        Make("MainMenuDropper", null, 0, 5).AddComponent<MainMenuDropper>().ammo = Item<PickUp>("Ammo");
    }

    static void FirstScene()
    {
        GameObject player = Make("MainCharacter");
        // The "Player" tag lets scripts find this object by tag; the status finds it by its name.
        player.tag = "Player";
        Movement move = player.AddComponent<Movement>();
        WeaponChange weapons = player.AddComponent<WeaponChange>();
        player.AddComponent<SpriteRenderer>().sprite = new Sprite("LookRight");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<AudioSource>();
        move.chara = player;
        move.Health = 100;
        move.maxHP = 100;
        // The chained assignment gives lookright and sprite the same "LookRight" sprite that the
        // renderer shows.
        move.lookright = move.sprite = player.GetComponent<SpriteRenderer>().sprite;
        move.kickright = new Sprite("Kick1");
        move.kickright2 = new Sprite("Kick2");
        move.kickright3 = new Sprite("Kick3");
        move.WK = Sprites("WalkKick", 3);
        move.w = Sprites("Walk", 4);
        move.wAK = Sprites("WalkAK", 4);
        move.wUZI = Sprites("WalkUZI", 4);
        // There are three entries per array, as many as the guns made below.
        move.ammo = new float[] { 50, 30, 0 };
        move.maxammo = new float[] { 100, 60, 3 };
        move.bullet = Body("Bullet");
        move.bulletAK = Body("BulletAK");
        move.bulletRPG = Body("RPGRocket 1");
        move.bulletRPG.AddComponent<Hide>();
        // Body has already made the rocket a prefab, so this Hide component and Kinematic setting
        // are carried by every copy.
        move.bulletRPG.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        move.barrel = Gun(player, "UZI");
        move.barrelAK = Gun(player, "AK");
        move.barrelRPG = Gun(player, "RPG");
        // Gun returns the barrel, whose parent is the gun object itself, so WeaponChange receives
        // the three gun objects.
        weapons.UZI = move.barrel.transform.parent.gameObject;
        weapons.AK = move.barrelAK.transform.parent.gameObject;
        weapons.RPG = move.barrelRPG.transform.parent.gameObject;
        // An empty lastwpn prints as "gun=" with nothing after it in the status.
        weapons.lastwpn = "";
        weapons.holdsprite = new Sprite("HoldUZI");
        weapons.HoldAK = new Sprite("HoldAK");
        weapons.WUZI = new Sprite("WalkUZI");
        weapons.WAK = new Sprite("WalkAK");
        // This is placed 0.6 right of the player; Make adds the offset to the parent's position.
        GameObject kick = Make("Kick", player, 0.6f);
        kick.AddComponent<Kicktrigger>();
        kick.AddComponent<BoxCollider2D>();

        GameObject died = Make("YouDied");
        move.youdied = died.AddComponent<Canvas>();
        // Each chain adds both an Image and a CanvasRenderer to one child. The status reaches this
        // child through YouDied's transform.Find, which matches direct children only.
        Make("Image", died).AddComponent<Image>().gameObject.AddComponent<CanvasRenderer>();
        Make("Text", died).AddComponent<Text>().gameObject.AddComponent<CanvasRenderer>();

        // The camera is placed at y 0.8 and z −10. The "MainCamera" tag is what Camera.main looks
        // for.
        GameObject cam = Make("Main Camera", null, 0, 0.8f, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraFollor>();
        cam.AddComponent<Parallaxing>().backgrounds = new Transform[] { Make("FarHills", null, 0, 0, -2).transform, Make("NearHills", null, 0, 0, -1).transform };

        GameObject explosion = Make("Explosion");
        explosion.AddComponent<SpriteRenderer>();
        explosion.AddComponent<AudioSource>();
        // The components are added first because Prefab takes the object out of the scene; enemies
        // and hitboxes keep this prefab as their explosion.
        Engine.Prefab(explosion);
        GameObject ammo = Item<PickUp>("Ammo");
        GameObject med = Item<PickupMEDS>("Med");
        med.GetComponent<PickupMEDS>().reward = 30;

        GameObject gm = Make("GameManager");
        gm.tag = "GM";
        Waves waves = gm.AddComponent<Waves>();
        // Four waves, all starting at 0.
        waves.waves = new float[4];
        waves.wavecounter = Make("Wave").AddComponent<Text>();
        // Unlike the enemies, the boss dropper stays in the scene, at x 12.
        waves.bossdropper = Make("BossDropper", null, 12);
        waves.goatboss = Boss(explosion);
        string[] enemies = { "Speedster", "Desperado", "UFO" };
        foreach (string name in enemies)
        {
            // All three spawners stand at x 10, each with its own enemy prefab.
            Spawn spawn = Make("Spawner" + name, null, 10).AddComponent<Spawn>();
            spawn.gm = gm;
            spawn.enemy = Enemy(name, explosion, ammo, med);
        }

        GameObject hud = Make("AmmoText");
        Update text = hud.AddComponent<Update>();
        text.go = player;
        text.txt = hud.AddComponent<Text>();
        // The status finds this bar with GameObject.Find("HPBar"). That returns the first match in
        // Engine.objects. The enemy prefabs' bars were removed, and copies made later are appended
        // after this one, so it stays first.
        Bar(null).AddComponent<ShowHP>().player = player;
        Make("Cheat").AddComponent<Haxor>();
    }

    /// <summary>
    /// An enemy prefab; the UFO's AI sits on a child named "UFO", which the script looks for.
    /// </summary>
    static GameObject Enemy(string name, GameObject explosion, GameObject ammo, GameObject med)
    {
        GameObject root = Make(name);
        // For "UFO" the scripts sit on a child that is also named "UFO". For the others they sit
        // on the root.
        GameObject body = name == "UFO" ? Make("UFO", root) : root;
        body.tag = "Enemy";
        body.AddComponent<SpriteRenderer>();
        body.AddComponent<BoxCollider2D>();
        body.AddComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionY;
        body.AddComponent<Dmg>().dmg = 10;
        AI ai = body.AddComponent<AI>();
        // The chained assignment gives both hp and maxhp the value 50.
        ai.hp = ai.maxhp = 50;
        ai.speed = 1;
        ai.turn = 1;
        // The names become, for example, "Speedster1" and "Speedster2".
        ai.s1 = new Sprite(name + "1");
        ai.s2 = new Sprite(name + "2");
        ai.ammoitem = ammo;
        ai.meditem = med;
        GameObject hit = Make("HitBox", body);
        hit.AddComponent<CatchBullet>().exp = explosion;
        hit.AddComponent<BoxCollider2D>();
        ai.desp = hit.transform;
        Bar(Make("HPCanvas", body)).AddComponent<ShowEnemyHP>();
        // Only the Desperado gets a Range child and a laser prefab.
        if (name == "Desperado")
        {
            GameObject range = Make("Range", body);
            range.AddComponent<BoxCollider2D>();
            range.AddComponent<Shoot>().bullet = Body("Laser");
            range.GetComponent<Shoot>().bullet.AddComponent<LaserHit>();
        }
        // Prefab walks the children recursively, so the hitbox, bar and range leave the scene
        // along with the root.
        return Engine.Prefab(root);
    }

    /// <summary>
    /// The boss prefab, GoatBoss with its parts.
    /// </summary>
    static GameObject Boss(GameObject explosion)
    {
        GameObject goat = Make("GoatBoss");
        goat.AddComponent<SpriteRenderer>();
        goat.AddComponent<BoxCollider2D>();
        goat.AddComponent<AudioSource>();
        GoatBoss boss = goat.AddComponent<GoatBoss>();
        boss.hp = 1500;
        boss.finalpos = new Vector3(6, 0, 0);
        boss.anim = Sprites("GoatWalk", 2);
        boss.InAir = new Sprite("InAir");
        // The second jump frame is the same sprite object as InAir.
        boss.jump = new Sprite[] { new Sprite("GoatJump"), boss.InAir };
        boss.shoot = new Sprite("GoatShoot");
        boss.stand = new Sprite("GoatStand");
        // This is placed at (−1, 1) from the goat.
        Make("GrenadeSpawn", goat, -1, 1);
        Make("Overlay", goat).AddComponent<SpriteRenderer>().enabled = false;
        GameObject head = Make("Head", goat);
        head.AddComponent<Headbutt>();
        head.AddComponent<BoxCollider2D>();
        GameObject hit = Make("GoatHitBox", goat);
        hit.AddComponent<CatchBulletGoat>().exp = explosion;
        hit.AddComponent<BoxCollider2D>();
        Bar(Make("HPCanvas", goat)).AddComponent<ShowEnemyHP>();
        // This child named "Explosion" is separate from the explosion prefab passed in, which goes
        // only to the hitbox.
        boss.explosion = Make("Explosion", goat);
        boss.explosion.AddComponent<SpriteRenderer>().enabled = false;
        GameObject grenade = Body("Grenade");
        GameObject fuse = Make("GameObject", grenade);
        fuse.AddComponent<GrenadeTrigger>();
        fuse.AddComponent<AudioSource>();
        fuse.AddComponent<BoxCollider2D>();
        Make("Explosion", grenade).AddComponent<SpriteRenderer>().enabled = false;
        // Body already took the grenade out of the scene, but the fuse and its Explosion child
        // were made afterwards and are live. This second Prefab call takes them out too.
        boss.grenade = Engine.Prefab(grenade);
        return Engine.Prefab(goat);
    }

    static GameObject Gun(GameObject player, string name)
    {
        // With the player at the origin, the gun sits at x 0.5, Fire at 1.7 and Barrel at 1.5.
        GameObject gun = Make(name, player, 0.5f);
        gun.AddComponent<SpriteRenderer>().enabled = false;
        Make("Fire", gun, 1.2f).AddComponent<SpriteRenderer>().enabled = false;
        GameObject barrel = Make("Barrel", gun, 1);
        barrel.AddComponent<AudioSource>();
        return barrel;
    }

    /// <summary>
    /// A prefab that moves and takes contacts: a bullet, a rocket, a grenade.
    /// </summary>
    static GameObject Body(string name)
    {
        GameObject body = Make(name);
        body.AddComponent<SpriteRenderer>();
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<BoxCollider2D>();
        // Components added after this point still reach copies, because Copy copies whatever the
        // prefab holds at the time of copying.
        return Engine.Prefab(body);
    }

    static GameObject Item<T>(string name) where T : Component, new()
    {
        GameObject item = Body(name);
        // The new script goes into Engine.fresh, but Frame only starts scripts of live objects, so
        // on this prefab it never runs; each copy gets its own.
        item.AddComponent<T>();
        return item;
    }

    static GameObject Bar(GameObject parent)
    {
        GameObject bar = Make("HPBar");
        // Adding a RectTransform replaces the object's Transform, because GameObject.Add drops the
        // old one. The status reads localScale from it.
        bar.AddComponent<RectTransform>();
        bar.transform.parent = parent?.transform;
        return bar;
    }

    static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            // The names count from 1, so Sprites("Walk", 4) gives Walk1 to Walk4.
            sprites[i] = new Sprite(name + (i + 1));
        }
        return sprites;
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        // The parent is set first, so the position setter stores just the offset. For example,
        // Fire on a gun at (0.5, 0, 0) with x 1.2 ends at (1.7, 0, 0).
        made.transform.position = (parent == null ? new Vector3(0, 0, 0) : parent.transform.position) + new Vector3(x, y, z);
        return made;
    }
}
