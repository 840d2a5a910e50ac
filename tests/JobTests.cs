/*
 * Plays the scenes through text commands, with one test for each job. A command either names the
 * keys to hold and a frame count ("-" holds none) or sends a message to a named object. The test
 * then reads objects, components, alpha values and the scene name from the engine. Play.Seconds
 * turns seconds into whole frames and rounds up, so every wait is a little longer than the time
 * asked for. Each test loads its scene first, so no state carries over between tests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job in the jobs list, in its order.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The second nextlevel, sent in the same frame, is the repeat that must not start another
    /// fade. After ten frames the black screen is at 0.11 alpha. FirstScene and its MainCharacter
    /// are up within 1.7 seconds, and the screen is fully clear 1.7 seconds after that.
    /// </summary>
    [Fact]
    public void StartButtonFadesIntoFirstSceneOnlyOnce()
    {
        Scenes.Load("Menu");
        CanvasRenderer black = Play.Find("BlackScreen").GetComponent<CanvasRenderer>();
        Play.Run("send StartButton nextlevel");
        Play.Run("send StartButton nextlevel");
        Play.Run("- 10");
        Assert.Equal(0.11, black.GetAlpha(), 0.001);
        Play.Seconds(1.7f);
        Assert.Equal("FirstScene", Engine.scene);
        Assert.NotNull(Play.Find("MainCharacter"));
        Play.Seconds(1.7f);
        Assert.True(black.GetAlpha() <= 0);
    }

    /// <summary>
    /// The first drop comes at one second, then one every half second. So nothing has dropped at
    /// 0.98 seconds, and by about 2.08 seconds the drops at 1.0, 1.5 and 2.0 make three. Forty more
    /// seconds hold some eighty more half-second slots, so a count of exactly 60 shows the cap.
    /// Every drop lands between x -2 and 2.
    /// </summary>
    [Fact]
    public void MenuDropperDropsAmmoEveryHalfSecondAfterOneSecondUpToSixty()
    {
        Scenes.Load("Menu");
        Play.Seconds(0.98f);
        Assert.Empty(Dropped());
        Play.Seconds(1.1f);
        Assert.Equal(3, Dropped().Count);
        Play.Seconds(40);
        Assert.Equal(60, Dropped().Count);
        Assert.All(Dropped(), o => Assert.InRange(o.transform.position.x, -2f, 2f));
    }

    /// <summary>
    /// Copies made by Instantiate take their prefab's name with "(Clone)" added, so this name picks
    /// out dropped ammo in the engine's object list.
    /// </summary>
    static List<GameObject> Dropped()
    {
        return Engine.objects.Where(o => o.name == "Ammo(Clone)").ToList();
    }

    /// <summary>
    /// Positions add up frame by frame. Three frames right put x at 0.3 facing y 0, and ten more
    /// show one of the walking sprites in w. Thirteen frames left then bring x back to 0 and turn
    /// the player about 180 degrees. Holding w gives a vertical velocity of 5, and holding it a
    /// full second more lets one more jump through, seen as the velocity reaching 10.
    /// </summary>
    [Fact]
    public void PlayerWalksTurnsAndJumpsOncePerSecond()
    {
        Scenes.Load("FirstScene");
        GameObject player = Play.Find("MainCharacter");
        Play.Run("d 3");
        Assert.Equal(0.3, player.transform.position.x, 0.0001);
        Assert.Equal(0, player.transform.eulerAngles.y, 0.1);
        Play.Run("d 10");
        Assert.Contains(player.GetComponent<SpriteRenderer>().sprite, Play.Player.w);
        Play.Run("a 13");
        Assert.Equal(0, player.transform.position.x, 0.0001);
        Assert.InRange(player.transform.eulerAngles.y, 170, 190);
        Play.Run("w 10");
        Assert.Equal(5, player.GetComponent<Rigidbody2D>().velocity.y);
        Play.Seconds(1, "w");
        Assert.Equal(10, player.GetComponent<Rigidbody2D>().velocity.y);
    }

    /// <summary>
    /// Keys 1, 2 and 3 take the UZI, AK and RPG. Each shows only its own sprite and puts the
    /// matching holding sprite on the player, and z hides the gun and clears holdingwpn. Taking the
    /// UZI after the RPG leaves lastwpn at "RPG", the gun held before the switch.
    /// </summary>
    [Fact]
    public void NumberKeysTakeAGunAndZPutsItAway()
    {
        Scenes.Load("FirstScene");
        GameObject player = Play.Find("MainCharacter");
        WeaponChange weapons = player.GetComponent<WeaponChange>();
        Play.Run("1 1");
        Assert.True(weapons.UZI.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(weapons.holdsprite, player.GetComponent<SpriteRenderer>().sprite);
        Play.Run("2 1");
        Assert.False(weapons.UZI.GetComponent<SpriteRenderer>().enabled);
        Assert.True(weapons.AK.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(weapons.HoldAK, player.GetComponent<SpriteRenderer>().sprite);
        Play.Run("z 1");
        Assert.False(weapons.AK.GetComponent<SpriteRenderer>().enabled);
        Assert.False(weapons.holdingwpn);
        Play.Run("3 1");
        Play.Run("r 1");
        Play.Run("1 1");
        Assert.Equal("RPG", weapons.lastwpn);
    }

    /// <summary>
    /// With the mouse at 700, 252, one click must give a bullet tagged with the gun's name that
    /// moves right with no vertical speed. It also takes one round from the UZI's clip of 50 and
    /// shows a muzzle flash that is gone within 0.2 seconds.
    /// </summary>
    [Fact]
    public void FiringSendsATaggedBulletTowardTheMouseAndFlashes()
    {
        Scenes.Load("FirstScene");
        Play.Run("1 1");
        Play.Run("mouse 700 252");
        Play.Run("mouse0 1");
        GameObject bullet = Play.Find("Bullet(Clone)");
        Assert.Equal("UZI", bullet.tag);
        Assert.True(bullet.GetComponent<Rigidbody2D>().velocity.x > 0);
        Assert.Equal(0, bullet.GetComponent<Rigidbody2D>().velocity.y, 0.001);
        Assert.Equal(49, Play.Player.ammo[0]);
        SpriteRenderer flash = Play.Player.barrel.transform.parent.Find("Fire").GetComponent<SpriteRenderer>();
        Assert.True(flash.enabled);
        Play.Seconds(0.2f);
        Assert.False(flash.enabled);
        // A shot fired on 1/32-second frames must leave at the same horizontal speed as the first,
        // so bullet speed does not depend on frame time.
        Play.RunAt(1f / 32, "mouse0 1");
        Assert.Equal(bullet.GetComponent<Rigidbody2D>().velocity.x, Engine.objects.Last(o => o.name == "Bullet(Clone)").GetComponent<Rigidbody2D>().velocity.x);
    }

    /// <summary>
    /// The clip starts at 10 with 100 in reserve, and the reload sound starts at once. The clip
    /// still reads 10 at 1.9 seconds and 50 by 2.1, so 40 rounds moved and 60 are left in reserve.
    /// </summary>
    [Fact]
    public void ReloadFillsTheClipAfterTwoSecondsWithItsSound()
    {
        Scenes.Load("FirstScene");
        Play.Run("1 1");
        Play.Player.ammo[0] = 10;
        Play.Run("r 1");
        Assert.True(Play.Player.GetComponent<AudioSource>().isPlaying);
        Play.Seconds(1.9f);
        Assert.Equal(10, Play.Player.ammo[0]);
        Play.Seconds(0.2f);
        Assert.Equal(50, Play.Player.ammo[0]);
        Assert.Equal(60, Play.Player.maxammo[0]);
        Play.Player.ammo[0] = 10;
        // On the RPG, whose clip holds one, holding r for six seconds must not stack rockets:
        // there is a single loaded rocket and a clip of 1.
        Play.Run("3 1");
        Play.Seconds(6, "r");
        Assert.Single(Engine.objects, o => o.name == "RPGRocket 1(Clone)");
        Assert.Equal(1, Play.Player.ammo[2]);
    }

    /// <summary>
    /// With no gun held, a click kicks and shows kickright. A trigger stay during the kick takes
    /// the Speedster to 30 hp, while an enter 0.6 seconds later, after the kick is over, takes
    /// nothing.
    /// </summary>
    [Fact]
    public void KickPlaysItsFramesAndHurtsAnEnemyWhileItLasts()
    {
        Scenes.Load("FirstScene");
        AI enemy = Play.Enemy("Speedster", 1).GetComponent<AI>();
        Play.Run("mouse0 1");
        Assert.Equal(Play.Player.kickright, Play.Player.GetComponent<SpriteRenderer>().sprite);
        Play.Run("send Kick OnTriggerStay2D Speedster(Clone)");
        Assert.Equal(30, enemy.hp);
        Play.Seconds(0.6f);
        Play.Run("send Kick OnTriggerEnter2D Speedster(Clone)");
        Assert.Equal(30, enemy.hp);
    }

    /// <summary>
    /// AmmoText reads clip | reserve, 50 | 100 for a fresh UZI, and hides with the gun. After one
    /// frame each bar's x scale is health over its maximum. Health 25 gives 0.25, an enemy at 10
    /// gives 0.2 and the boss at 750 gives 0.5, which puts the enemy's full health at 50 and the
    /// boss's at 1500.
    /// </summary>
    [Fact]
    public void HudShowsTheClipAndTheBarsFollowHealth()
    {
        Scenes.Load("FirstScene");
        Text text = Play.Find("AmmoText").GetComponent<Text>();
        Play.Run("1 1");
        Assert.True(text.enabled);
        Assert.Equal("50 | 100", text.text);
        Play.Run("z 1");
        Assert.False(text.enabled);
        Play.Player.Health = 25;
        AI enemy = Play.Enemy("Speedster", 5).GetComponent<AI>();
        enemy.hp = 10;
        GoatBoss boss = Play.Boss();
        boss.hp = 750;
        Play.Run("- 1");
        Assert.Equal(0.25f, Play.Find("HPBar").GetComponent<RectTransform>().localScale.x);
        Assert.Equal(0.2f, enemy.GetComponentInChildren<RectTransform>().localScale.x);
        Assert.Equal(0.5f, boss.GetComponentInChildren<RectTransform>().localScale.x);
    }

    /// <summary>
    /// Zero health switches off the player's collider on the next frame. By 1.4 seconds the YouDied
    /// image and text are fully opaque while FirstScene is still loaded, and 1.3 seconds later the
    /// menu and its StartButton are back.
    /// </summary>
    [Fact]
    public void DeathTurnsThePlayerOffFadesInAndLoadsTheMenu()
    {
        Scenes.Load("FirstScene");
        Play.Player.Health = 0;
        Play.Run("- 1");
        Assert.False(Play.Player.GetComponent<BoxCollider2D>().enabled);
        Play.Seconds(1.4f);
        Transform died = Play.Find("YouDied").transform;
        Assert.True(died.Find("Image").GetComponent<CanvasRenderer>().GetAlpha() >= 1);
        Assert.True(died.Find("Text").GetComponent<CanvasRenderer>().GetAlpha() >= 1);
        Assert.Equal("FirstScene", Engine.scene);
        Play.Seconds(1.3f);
        Assert.Equal("Menu", Engine.scene);
        Assert.NotNull(Play.Find("StartButton"));
    }

    /// <summary>
    /// After five frames right the player is at x 0.5. The camera copies that x and keeps y at 0.8
    /// and z at -10. The hills move the other way by the player's offset times their scale: 1 gives
    /// -0.5 for NearHills and 2 gives -1 for FarHills.
    /// </summary>
    [Fact]
    public void CameraFollowsThePlayerAndBackgroundsMoveByTheirScale()
    {
        Scenes.Load("FirstScene");
        Play.Run("d 5");
        Vector3 cam = Play.Find("Main Camera").transform.position;
        Assert.Equal(0.5, cam.x, 0.0001);
        Assert.Equal(0.8f, cam.y);
        Assert.Equal(-10, cam.z);
        Assert.Equal(-0.5 * 1, Play.Find("NearHills").transform.position.x, 0.0001);
        Assert.Equal(-0.5 * 2, Play.Find("FarHills").transform.position.x, 0.0001);
    }

    /// <summary>
    /// Every frame this loop kills each enemy and runs one frame, so each wave ends as soon as it
    /// can. The loop is capped at 64 * 300 frames and stops once the boss is out. Each change of
    /// the wave text is recorded with its time, and the boss must come after wave 4, at x 12.
    /// </summary>
    [Fact]
    public void FourWavesComeOneAfterAnotherThenTheBoss()
    {
        Scenes.Load("FirstScene");
        Waves waves = Play.Find("GameManager").GetComponent<Waves>();
        List<string> shown = new List<string> { waves.wavecounter.text };
        float shownAt = Time.time;
        for (int i = 0; i < 64 * 300 && Play.Find("GoatBoss(Clone)") == null; i++)
        {
            foreach (AI ai in Engine.objects.Select(o => o.GetComponent<AI>()).Where(ai => ai != null))
            {
                ai.hp = 0;
            }
            Play.Run("- 1");
            if (waves.wavecounter.text != shown.Last())
            {
                // One second before alive is first looked at, then five between the waves.
                Assert.True(Time.time - shownAt >= 6);
                shown.Add(waves.wavecounter.text);
                shownAt = Time.time;
            }
        }
        Assert.Equal(new[] { "Wave: 1", "Wave: 2", "Wave: 3", "Wave: 4" }, shown);
        Assert.Equal(12, Play.Find("GoatBoss(Clone)").transform.position.x);
    }

    /// <summary>
    /// Ten enemies are left in the wave. The Desperado spawner releases its first one between 1.9
    /// and 2.1 seconds, counting it alive and taking it off the wave, and sets its interval to 2
    /// less a tenth per round. The Speedster spawner follows about a second later. The UFO spawner
    /// releases between the summed waits of 9.9 and 10.1 seconds.
    /// </summary>
    [Fact]
    public void SpawnersReleaseTheirEnemiesAfterTheirFirstDelays()
    {
        Scenes.Load("FirstScene");
        Waves waves = Play.Find("GameManager").GetComponent<Waves>();
        waves.currentwaveamount = 10;
        Play.Seconds(1.9f);
        Assert.Null(Play.Find("Desperado(Clone)"));
        Play.Seconds(0.2f);
        Assert.NotNull(Play.Find("Desperado(Clone)"));
        Assert.Equal(1, waves.alive);
        Assert.Equal(9, waves.currentwaveamount);
        Assert.Equal(2 - waves.round * 0.1f, Play.Find("SpawnerDesperado").GetComponent<Spawn>().dropspeed);
        Assert.Null(Play.Find("Speedster(Clone)"));
        Play.Seconds(1);
        Assert.NotNull(Play.Find("Speedster(Clone)"));
        Play.Seconds(6.8f);
        Assert.Null(Play.Find("UFO(Clone)"));
        Play.Seconds(0.2f);
        Assert.NotNull(Play.Find("UFO(Clone)"));
    }

    /// <summary>
    /// A Speedster shows s1 on its first frame and s2 by 1.6 seconds. The 104 counts the frames
    /// walked: the first one plus those Play.Seconds rounds up for 1.6 seconds, each moving speed
    /// times frame time left from x 5. The UFO has drifted left of 5. At zero hp, alive drops by
    /// exactly one over ten frames and the collider goes off, and the enemy is removed between 1.8
    /// and 2.0 seconds after that.
    /// </summary>
    [Fact]
    public void EnemiesWalkFaceSwapSpritesDriftAndDieOnce()
    {
        Scenes.Load("FirstScene");
        AI enemy = Play.Enemy("Speedster", 5).GetComponent<AI>();
        GameObject ufo = Play.Enemy("UFO", 5);
        Play.Run("- 1");
        Assert.Equal(enemy.s1, enemy.GetComponent<SpriteRenderer>().sprite);
        Play.Seconds(1.6f);
        Assert.Equal(enemy.s2, enemy.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(5 - 104 * enemy.speed * Time.deltaTime, enemy.transform.position.x, 0.001);
        Assert.Equal(0, enemy.desp.eulerAngles.y, 0.1);
        Assert.True(ufo.transform.position.x < 5);
        Waves waves = Play.Find("GameManager").GetComponent<Waves>();
        float alive = waves.alive;
        enemy.hp = 0;
        Play.Run("- 10");
        Assert.Equal(alive - 1, waves.alive);
        Assert.False(enemy.GetComponent<BoxCollider2D>().enabled);
        Play.Seconds(1.8f);
        Assert.True(enemy.gameObject.live);
        Play.Seconds(0.2f);
        Assert.False(enemy.gameObject.live);
    }

    /// <summary>
    /// A Desperado at x 3 takes 10 health by contact, and its Range trigger fires a laser leftward
    /// whose hit takes 5 more. A second laser, fired on a 1/32-second frame 0.2 seconds later, must
    /// have the same speed, compared as squared lengths within 0.01.
    /// </summary>
    [Fact]
    public void EnemiesHurtThePlayerByContactAndLaser()
    {
        Scenes.Load("FirstScene");
        Play.Enemy("Desperado", 3);
        Play.Run("- 1");
        Play.Run("send Desperado(Clone) OnTriggerStay2D MainCharacter");
        Assert.Equal(90, Play.Player.Health);
        Play.Run("send Range OnTriggerStay2D MainCharacter");
        Vector2 laser = Play.Find("Laser(Clone)").GetComponent<Rigidbody2D>().velocity;
        Assert.True(laser.x < 0);
        Play.Run("send Laser(Clone) OnTriggerEnter2D MainCharacter");
        Assert.Equal(85, Play.Player.Health);
        Play.Seconds(0.2f);
        Play.RunAt(1f / 32, "send Range OnTriggerStay2D MainCharacter");
        Vector2 next = Engine.objects.Last(o => o.name == "Laser(Clone)").GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(laser.x * laser.x + laser.y * laser.y, next.x * next.x + next.y * next.y, 0.01);
    }

    /// <summary>
    /// A UZI bullet leaves the Speedster at 40, and an AK bullet takes the boss from 1500 to 1475.
    /// An RPG rocket then takes the Speedster from 40 to -160, which is 200 in one hit. Holding 2
    /// for 0.1 seconds switches to the AK, and the first bullet must be gone by then.
    /// </summary>
    [Fact]
    public void BulletsHurtEnemiesAndTheBossByGun()
    {
        Scenes.Load("FirstScene");
        AI enemy = Play.Enemy("Speedster", 3).GetComponent<AI>();
        GoatBoss boss = Play.Boss();
        Play.Run("1 1");
        Play.Run("mouse0 1");
        Play.Run("send HitBox OnTriggerEnter2D Bullet(Clone)");
        Assert.Equal(40, enemy.hp);
        Play.Seconds(0.1f, "2");
        Assert.Null(Play.Find("Bullet(Clone)"));
        Play.Run("mouse0 1");
        Play.Run("send GoatHitBox OnTriggerEnter2D BulletAK(Clone)");
        Assert.Equal(1475, boss.hp);
        Play.Seconds(0.3f, "3");
        Play.Run("r 1");
        Play.Seconds(2.1f);
        Play.Run("mouse0 1");
        Play.Run("send HitBox OnTriggerEnter2D RPGRocket 1(Clone)");
        Assert.Equal(-160, enemy.hp);
        // The rocket's hit leaves an Explosion whose sound starts at once. After 0.2 seconds the
        // rocket is gone, the sprite is hidden and the volume has begun to fall, and the object is
        // destroyed 1.2 seconds later.
        GameObject explosion = Play.Find("Explosion(Clone)");
        Assert.True(explosion.GetComponent<AudioSource>().isPlaying);
        Play.Seconds(0.2f);
        Assert.Null(Play.Find("RPGRocket 1(Clone)"));
        Assert.False(explosion.GetComponent<SpriteRenderer>().enabled);
        Assert.True(explosion.GetComponent<AudioSource>().volume < 1);
        Play.Seconds(1.2f);
        Assert.False(explosion.live);
    }

    /// <summary>
    /// The boss walks for five seconds to an x between 5.9 and 6 and has thrown a grenade by 6.1
    /// seconds. Thirty-two frames at 1/32 second must add exactly one grenade with the same
    /// velocity as the first, so throws do not depend on frame rate. Its Head kills the player on
    /// contact. At 400 hp it charges within a second, killing the player again, and ends at 0 hp
    /// with its collider off and its explosion shown.
    /// </summary>
    [Fact]
    public void BossWalksLobsGrenadesThenChargesThroughThePlayer()
    {
        Scenes.Load("FirstScene");
        GoatBoss boss = Play.Boss();
        Play.Seconds(5);
        Assert.InRange(boss.transform.position.x, 5.9f, 6);
        Play.Seconds(1.1f);
        Assert.NotNull(Play.Find("Grenade(Clone)"));
        Play.RunAt(1f / 32, "- 32");
        Vector2[] grenades = Engine.objects.Where(o => o.name == "Grenade(Clone)").Select(o => o.GetComponent<Rigidbody2D>().velocity).ToArray();
        Assert.Equal(2, grenades.Length);
        Assert.Equal(grenades[0], grenades[1]);
        Play.Run("send Head OnTriggerEnter2D MainCharacter");
        Assert.Equal(0, Play.Player.Health);
        Play.Player.Health = 100;
        boss.hp = 400;
        Play.Seconds(1);
        Assert.Equal(0, Play.Player.Health);
        Assert.Equal(0, boss.hp);
        Assert.False(boss.GetComponent<BoxCollider2D>().enabled);
        Assert.True(boss.explosion.GetComponent<SpriteRenderer>().enabled);
    }

    /// <summary>
    /// The player is inside the grenade's trigger at 2 seconds. Within 0.1 second the blast shows,
    /// its sound plays and health falls to 50. Both sprites are hidden 0.25 seconds later, and the
    /// grenade is destroyed within two more seconds.
    /// </summary>
    [Fact]
    public void GrenadeBlastsAfterItsFuseAndHurtsThePlayerInside()
    {
        Scenes.Load("FirstScene");
        GameObject grenade = Play.Grenade();
        Play.Seconds(2);
        Play.Run("send GameObject OnTriggerStay2D MainCharacter");
        Play.Seconds(0.1f);
        Assert.True(grenade.transform.Find("Explosion").GetComponent<SpriteRenderer>().enabled);
        Assert.True(grenade.transform.Find("GameObject").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(50, Play.Player.Health);
        Play.Seconds(0.25f);
        Assert.False(grenade.transform.Find("Explosion").GetComponent<SpriteRenderer>().enabled);
        Assert.False(grenade.GetComponent<SpriteRenderer>().enabled);
        Play.Seconds(2);
        Assert.False(grenade.live);
    }

    /// <summary>
    /// The pickups come from the Speedster prefab. Ammo adds to exactly one reserve: 70 to the UZI,
    /// 60 to the AK or 3 to the RPG, matched as a joined string of the gains. A med kit heals 30,
    /// from 50 to 80, and a second one stops at 100 instead of 110. Both pickups are gone after one
    /// frame.
    /// </summary>
    [Fact]
    public void PickupsFillAReserveOrHealUpToMax()
    {
        Scenes.Load("FirstScene");
        AI dropper = Play.Find("SpawnerSpeedster").GetComponent<Spawn>().enemy.GetComponent<AI>();
        float[] before = (float[])Play.Player.maxammo.Clone();
        Object.Instantiate(dropper.ammoitem, new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 1));
        Play.Run("send Ammo(Clone) OnCollisionEnter2D MainCharacter");
        float[] gained = Play.Player.maxammo.Select((reserve, i) => reserve - before[i]).ToArray();
        Assert.Contains(string.Join(",", gained), new[] { "70,0,0", "0,60,0", "0,0,3" });
        Play.Player.Health = 50;
        Object.Instantiate(dropper.meditem, new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 1));
        Play.Run("send Med(Clone) OnCollisionEnter2D MainCharacter");
        Assert.Equal(80, Play.Player.Health);
        Play.Run("- 1");
        Assert.Null(Play.Find("Ammo(Clone)"));
        Assert.Null(Play.Find("Med(Clone)"));
        Object.Instantiate(dropper.meditem, new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 1));
        Play.Run("send Med(Clone) OnCollisionEnter2D MainCharacter");
        Assert.Equal(100, Play.Player.Health);
    }

    /// <summary>
    /// The Hax message sets health and every reserve to 9999.
    /// </summary>
    [Fact]
    public void CheatSetsHealthAndEveryReserve()
    {
        Scenes.Load("FirstScene");
        Play.Run("send Cheat Hax");
        Assert.Equal(9999, Play.Player.Health);
        Assert.All(Play.Player.maxammo, reserve => Assert.Equal(9999, reserve));
    }

    /// <summary>
    /// A loaded rocket is visible in the RPG and hides with it when z puts the gun away.
    /// </summary>
    [Fact]
    public void RocketHidesWithTheRpg()
    {
        Scenes.Load("FirstScene");
        Play.Run("3 1");
        Play.Run("r 1");
        Play.Seconds(2.1f);
        SpriteRenderer rocket = Play.Find("RPGRocket 1(Clone)").GetComponent<SpriteRenderer>();
        Assert.True(rocket.enabled);
        Play.Run("z 1");
        Assert.False(rocket.enabled);
    }
}
