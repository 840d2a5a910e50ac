// The example host: it plays the engine's part for the scripts. It loads "Menu", then reads one
// command a line until the input ends, and after each prints one line of what the screen shows.
//   KEYS FRAMES              hold the keys (d, a, w, r, z, 1, 2, 3, mouse0; several joined by +, - for
//                            none) for that many frames
//   mouse X Y                put the mouse at that screen point
//   send OBJECT MESSAGE [OTHER]  the engine's message to the object's scripts: a button's click, or a
//                            contact from OTHER (the rest of the line) while both have their collider on
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Load("Menu");
Console.WriteLine(Host.Status());
string line;
while ((line = Console.ReadLine()) != null)
{
    if (line.Trim() != "")
    {
        Console.WriteLine(Host.Run(line) ?? Host.Status());
    }
}

/// <summary>
/// Runs the commands; the tests drive the scenes through it as a user does.
/// </summary>
public static class Host
{
    /// <summary>
    /// Runs one command; returns an error, or null once it is done.
    /// </summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words[0] == "mouse" && words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
        {
            Input.mousePosition = new Vector3(x, y, 0);
            return null;
        }
        if (words[0] == "send" && words.Length >= 3)
        {
            GameObject target = GameObject.Find(words[1]);
            string otherName = string.Join(' ', words.Skip(3));
            GameObject other = GameObject.Find(otherName);
            if (target == null || (otherName != "" && other == null))
            {
                return "error: no object " + (target == null ? words[1] : otherName);
            }
            if (other == null)
            {
                target.SendMessage(words[2]);
            }
            else if (target.GetComponent<Collider2D>()?.enabled == true && other.GetComponent<Collider2D>()?.enabled == true)
            {
                target.SendMessage(words[2], words[2] == "OnCollisionEnter2D" ? new Collision2D { gameObject = other } : other.GetComponent<Collider2D>());
            }
            return null;
        }
        if (words.Length == 2 && int.TryParse(words[1], out int frames) && frames >= 0)
        {
            Input.held.Clear();
            Input.held.UnionWith(words[0].Split('+').Where(k => k != "-"));
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame();
            }
            return null;
        }
        return "error: can't read '" + string.Join(' ', words) + "'";
    }

    public static string Status()
    {
        string status = Engine.scene + " t=" + Time.time.ToString("0.00");
        // The newest: a black screen that a fade kept through a load stays beside the menu's new one.
        GameObject black = Engine.objects.LastOrDefault(o => o.name == "BlackScreen");
        if (black != null)
        {
            status += " black=" + black.GetComponent<CanvasRenderer>().GetAlpha().ToString("0.00");
        }
        GameObject player = GameObject.Find("MainCharacter");
        if (player == null)
        {
            return status + " ammo dropped=" + Engine.objects.Count(o => o.name == "Ammo(Clone)");
        }
        Movement move = player.GetComponent<Movement>();
        Text ammo = GameObject.Find("AmmoText").GetComponent<Text>();
        status += " player=" + Position(player) + " Health=" + move.Health + " bar=" + GameObject.Find("HPBar").GetComponent<RectTransform>().localScale.x.ToString("0.00");
        status += " ammo=" + (ammo.enabled ? ammo.text : "hidden") + " gun=" + player.GetComponent<WeaponChange>().lastwpn;
        Waves waves = GameObject.Find("GameManager").GetComponent<Waves>();
        status += " [" + waves.wavecounter.text + "] alive=" + waves.alive;
        foreach (GameObject o in Engine.objects.Where(o => o.GetComponent<AI>() != null || o.GetComponent<GoatBoss>() != null))
        {
            float hp = o.GetComponent<AI>() != null ? o.GetComponent<AI>().hp : o.GetComponent<GoatBoss>().hp;
            status += " " + o.name + Position(o) + " hp " + hp;
        }
        return status + " died=" + GameObject.Find("YouDied").transform.Find("Image").GetComponent<CanvasRenderer>().GetAlpha().ToString("0.00");
    }

    static string Position(GameObject o)
    {
        return "(" + o.transform.position.x.ToString("0.00") + ", " + o.transform.position.y.ToString("0.00") + ")";
    }
}
