/*
 * Checks the limits the jobs rest on, each starting from a freshly loaded FirstScene: how much a
 * reload moves, how long each cooldown holds, when the grenade or the boss spares the player, the
 * range of wave sizes, and where spawn intervals and health bars stop. Waits come from
 * Play.Seconds, which rounds up, so a check just past a limit waits slightly more than the limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// The clip holds 50 on the UZI, 30 on the AK and 1 on the RPG, and a reload moves the smaller
    /// of the room left and the reserve. An UZI at 10 with 100 spare takes 40, leaving 50 and 60,
    /// while a spare of only 20 all goes in, giving 30 and 0. A fractional RPG reserve of 0.5 moves
    /// whole, and an empty reserve changes nothing.
    /// </summary>
    [Theory]
    [InlineData("1", 10, 20, 30, 0)]
    [InlineData("1", 10, 100, 50, 60)]
    [InlineData("1", 10, 0, 10, 0)]
    [InlineData("2", 5, 10, 15, 0)]
    [InlineData("2", 5, 60, 30, 35)]
    [InlineData("2", 5, 0, 5, 0)]
    [InlineData("3", 0, 0.5f, 0.5f, 0)]
    [InlineData("3", 0, 3, 1, 2)]
    [InlineData("3", 0, 0, 0, 0)]
    public void ReloadMovesWhatTheReserveHasIntoTheHeldGunsClip(string key, float clip, float reserve, float clipAfter, float reserveAfter)
    {
        Scenes.Load("FirstScene");
        int gun = int.Parse(key) - 1;
        Play.Run(key + " 1");
        Play.Player.ammo[gun] = clip;
        Play.Player.maxammo[gun] = reserve;
        Play.Run("r 1");
        Play.Seconds(2.1f);
        Assert.Equal(clipAfter, Play.Player.ammo[gun]);
        Assert.Equal(reserveAfter, Play.Player.maxammo[gun]);
    }

    /// <summary>
    /// A reload is refused while the held clip is full. Once a reload ends, another is refused for
    /// 1.5 seconds even though the clip is back down to 10, and is accepted after that.
    /// </summary>
    [Fact]
    public void ReloadIsRefusedWithFullClipsAndForOneAndAHalfSecondsAfter()
    {
        Scenes.Load("FirstScene");
        Play.Run("1 1");
        Play.Player.ammo = new float[] { 50, 30, 1 };
        Play.Run("r 1");
        Assert.False(Play.Player.isreloading);
        Play.Player.ammo[0] = 10;
        Play.Run("r 1");
        Assert.True(Play.Player.isreloading);
        Play.Seconds(2.1f);
        Play.Player.ammo[0] = 10;
        Play.Run("r 1");
        Assert.False(Play.Player.isreloading);
        Play.Seconds(1.5f);
        Play.Run("r 1");
        Assert.True(Play.Player.isreloading);
    }

    /// <summary>
    /// The reload first gives the held clip a round. After one shot, canshoot stays false for the
    /// gun's interval in frames, rounded up, less one, and is true again one frame later.
    /// </summary>
    [Theory]
    [InlineData("1", 0.05f)]
    [InlineData("2", 0.3f)]
    [InlineData("3", 0.1f)]
    public void EachGunWaitsItsIntervalBeforeTheNextShot(string key, float interval)
    {
        Scenes.Load("FirstScene");
        Play.Run(key + " 1");
        Play.Run("r 1");
        Play.Seconds(2.1f);
        Play.Run("mouse0 1");
        Assert.False(Play.Player.canshoot);
        int frames = (int)Math.Ceiling(interval / Time.deltaTime);
        Play.Run("mouse0 " + (frames - 1));
        Assert.False(Play.Player.canshoot);
        Play.Run("- 1");
        Assert.True(Play.Player.canshoot);
    }

    /// <summary>
    /// With the UZI clip at 0, five frames of fire make no bullet and no flash. The RPG's reloaded
    /// rocket stays kinematic in the launcher until fired. It then turns dynamic, flies right,
    /// takes the RPG tag and empties the clip.
    /// </summary>
    [Fact]
    public void AnEmptyClipFiresNothingAndTheRpgLaunchesItsReloadedRocket()
    {
        Scenes.Load("FirstScene");
        Play.Run("1 1");
        Play.Player.ammo[0] = 0;
        Play.Run("mouse0 5");
        Assert.Null(Play.Find("Bullet(Clone)"));
        Assert.False(Play.Player.barrel.transform.parent.Find("Fire").GetComponent<SpriteRenderer>().enabled);
        Play.Run("3 1");
        Play.Run("r 1");
        Play.Seconds(2.1f);
        Rigidbody2D rocket = Play.Find("RPGRocket 1(Clone)").GetComponent<Rigidbody2D>();
        Assert.Equal(RigidbodyType2D.Kinematic, rocket.bodyType);
        Play.Run("mouse 700 252");
        Play.Run("mouse0 1");
        Assert.Equal(RigidbodyType2D.Dynamic, rocket.bodyType);
        Assert.True(rocket.velocity.x > 0);
        Assert.Equal("RPG", rocket.tag);
        Assert.Equal(0, Play.Player.ammo[2]);
    }

    /// <summary>
    /// The Desperado reads 30 hp after the first kick and 10 after a kick 0.5 seconds later, and
    /// the stay two frames after the first hit takes nothing. Contact hurts 10 and then nothing
    /// more until over 1.5 seconds have passed. The Range trigger fires one laser for an enter and
    /// a stay together, and another after 0.2 seconds.
    /// </summary>
    [Fact]
    public void KickDmgAndShootKeepTheirCooldowns()
    {
        Scenes.Load("FirstScene");
        AI enemy = Play.Enemy("Desperado", 3).GetComponent<AI>();
        Play.Run("mouse0 1");
        Play.Run("send Kick OnTriggerEnter2D Desperado(Clone)");
        Play.Run("- 2");
        Play.Run("mouse0 1");
        Play.Run("send Kick OnTriggerStay2D Desperado(Clone)");
        Assert.Equal(30, enemy.hp);
        Play.Seconds(0.5f);
        Play.Run("mouse0 1");
        Play.Run("send Kick OnTriggerStay2D Desperado(Clone)");
        Assert.Equal(10, enemy.hp);

        Play.Run("send Desperado(Clone) OnTriggerStay2D MainCharacter");
        Play.Run("send Desperado(Clone) OnTriggerStay2D MainCharacter");
        Assert.Equal(90, Play.Player.Health);
        Play.Seconds(1.5f);
        Play.Run("send Desperado(Clone) OnTriggerStay2D MainCharacter");
        Assert.Equal(90, Play.Player.Health);
        Play.Run("- 1");
        Play.Run("send Desperado(Clone) OnTriggerStay2D MainCharacter");
        Assert.Equal(80, Play.Player.Health);

        Play.Run("send Range OnTriggerEnter2D MainCharacter");
        Play.Run("send Range OnTriggerStay2D MainCharacter");
        Assert.Single(Lasers());
        Play.Seconds(0.2f);
        Play.Run("send Range OnTriggerStay2D MainCharacter");
        Assert.Equal(2, Lasers().Count);
    }

    /// <summary>
    /// Collects the lasers by their clone name, so the count includes every one fired so far.
    /// </summary>
    static List<GameObject> Lasers()
    {
        return Engine.objects.Where(o => o.name == "Laser(Clone)").ToList();
    }

    /// <summary>
    /// A player reported inside the trigger at 1.8 seconds, and not again, keeps full health
    /// through the blast, so being inside more than a fifth of a second before it does not count.
    /// </summary>
    [Fact]
    public void GrenadeSparesAPlayerWhoLeftMoreThanAFifthOfASecondBefore()
    {
        Scenes.Load("FirstScene");
        Play.Grenade();
        Play.Seconds(1.8f);
        Play.Run("send GameObject OnTriggerStay2D MainCharacter");
        Play.Seconds(0.4f);
        Assert.Equal(100, Play.Player.Health);
    }

    /// <summary>
    /// At 500 hp the boss still stays past x 5.9 and throws grenades; new grenades are found
    /// against a snapshot of the earlier ones. At -1 it throws none and charges to x -4, within
    /// 0.2, passing short of the player placed at -6, and is removed within half a second after.
    /// </summary>
    [Fact]
    public void BossChargesOnlyUnder500AndLobsNoGrenadeUnder100()
    {
        Scenes.Load("FirstScene");
        Play.Player.transform.position = new Vector3(-6, 0, 0);
        GoatBoss boss = Play.Boss();
        Play.Seconds(5.5f);
        boss.hp = 500;
        List<GameObject> grenades = Grenades();
        Play.Seconds(1);
        Assert.True(boss.transform.position.x > 5.9f);
        Assert.NotEmpty(Grenades().Except(grenades));
        boss.hp = -1;
        grenades = Grenades();
        Play.Seconds(2);
        Assert.Empty(Grenades().Except(grenades));
        Assert.Equal(-4, boss.transform.position.x, 0.2);
        Assert.True(boss.gameObject.live);
        Assert.Equal(100, Play.Player.Health);
        Play.Seconds(0.5f);
        Assert.False(boss.gameObject.live);
    }

    static List<GameObject> Grenades()
    {
        return Engine.objects.Where(o => o.name == "Grenade(Clone)").ToList();
    }

    /// <summary>
    /// Over twenty loads, wave i must always hold between 6i + 1 and 6i + 4 enemies, and the first
    /// wave must reach its top value of 4 at least once, so that bound is included.
    /// </summary>
    [Fact]
    public void WavesHoldSixTimesTheirIndexPlusOneToFourEnemies()
    {
        HashSet<float> seen = new HashSet<float>();
        for (int load = 0; load < 20; load++)
        {
            Scenes.Load("FirstScene");
            float[] waves = Play.Find("GameManager").GetComponent<Waves>().waves;
            for (int i = 0; i < 4; i++)
            {
                Assert.InRange(waves[i], 6 * i + 1, 6 * i + 4);
            }
            seen.UnionWith(waves.Take(1));
        }
        Assert.Contains(4f, seen);
    }

    /// <summary>
    /// With one enemy counted alive, ten seconds pass and the counter must still show wave 1.
    /// </summary>
    [Fact]
    public void NoNextWaveWhileAnEnemyLives()
    {
        Scenes.Load("FirstScene");
        Play.Find("GameManager").GetComponent<Waves>().alive = 1;
        Play.Seconds(10);
        Assert.Equal("Wave: 1", Play.Find("Wave").GetComponent<UnityEngine.UI.Text>().text);
    }

    /// <summary>
    /// At round 30 the interval 2 - 30 * 0.1 would be -1, so it must stop at 0.2 instead.
    /// </summary>
    [Fact]
    public void SpawnIntervalStopsAtAFifthOfASecond()
    {
        Scenes.Load("FirstScene");
        Waves waves = Play.Find("GameManager").GetComponent<Waves>();
        waves.round = 30;
        waves.currentwaveamount = 5;
        Play.Seconds(2.1f);
        Assert.Equal(0.2f, Play.Find("SpawnerDesperado").GetComponent<Spawn>().dropspeed);
    }

    /// <summary>
    /// Negative health must give a bar scale of 0, never a negative width.
    /// </summary>
    [Fact]
    public void HealthBarsStopAtZero()
    {
        Scenes.Load("FirstScene");
        Play.Player.Health = -20;
        AI enemy = Play.Enemy("Speedster", 5).GetComponent<AI>();
        enemy.hp = -10;
        GoatBoss boss = Play.Boss();
        boss.hp = -5;
        Play.Run("- 1");
        Assert.Equal(0, Play.Find("HPBar").GetComponent<RectTransform>().localScale.x);
        Assert.Equal(0, enemy.GetComponentInChildren<RectTransform>().localScale.x);
        Assert.Equal(0, boss.GetComponentInChildren<RectTransform>().localScale.x);
    }
}
