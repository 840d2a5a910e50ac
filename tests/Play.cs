using System;
using UnityEngine;
using Xunit;

// The engine's stand-in is one static world: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the scenes as the example host does, through its commands.
/// </summary>
static class Play
{
    public static void Run(string command)
    {
        Assert.Null(Host.Run(command));
    }

    /// <summary>
    /// Holds the keys for the whole frames that make up at least that many seconds.
    /// </summary>
    public static void Seconds(float seconds, string keys = "-")
    {
        Run(keys + " " + (int)Math.Ceiling(seconds / Time.deltaTime));
    }

    /// <summary>
    /// Runs a command at another frame rate, as a slower machine plays it.
    /// </summary>
    public static void RunAt(float deltaTime, string command)
    {
        float usual = Time.deltaTime;
        Time.deltaTime = deltaTime;
        try
        {
            Run(command);
        }
        finally
        {
            Time.deltaTime = usual;
        }
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public static Movement Player
    {
        get { return Find("MainCharacter").GetComponent<Movement>(); }
    }

    /// <summary>
    /// A copy of a spawner's enemy, as that spawner releases it.
    /// </summary>
    public static GameObject Enemy(string name, float x)
    {
        return UnityEngine.Object.Instantiate(Find("Spawner" + name).GetComponent<Spawn>().enemy, new Vector3(x, 0, 0), new Quaternion(0, 0, 0, 1));
    }

    /// <summary>
    /// The boss's GoatBoss, copied at the boss dropper as Waves does.
    /// </summary>
    public static GoatBoss Boss()
    {
        Waves waves = Find("GameManager").GetComponent<Waves>();
        return UnityEngine.Object.Instantiate(waves.goatboss, waves.bossdropper.transform.position, new Quaternion(0, 0, 0, 1)).GetComponent<GoatBoss>();
    }

    /// <summary>
    /// The boss's grenade, thrown and started as GoatBoss does.
    /// </summary>
    public static GameObject Grenade()
    {
        GoatBoss boss = Find("GameManager").GetComponent<Waves>().goatboss.GetComponent<GoatBoss>();
        GameObject grenade = UnityEngine.Object.Instantiate(boss.grenade, new Vector3(1, 0, 0), new Quaternion(0, 0, 0, 1));
        grenade.transform.Find("GameObject").GetComponent<GrenadeTrigger>().Trigger();
        return grenade;
    }
}
