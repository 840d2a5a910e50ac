/*
 * Drops enemies at this point while the Waves on gm still has enemies left to release this wave,
 * and counts each drop into Waves.alive. The first delay depends on the enemy prefab's name, and
 * the first drop in each new round shortens the delay.
 */
using UnityEngine;

public class Spawn : MonoBehaviour
{
    public float rdy;
    public GameObject enemy;
    public float dropspeed;
    public GameObject gm;
    public float alive;
    public float previous;

    private void Start()
    {

        alive = gm.GetComponent<Waves>().alive;
        // Any other enemy name keeps the inspector values of dropspeed and rdy.
        if (enemy.name == "Speedster")
        {
            dropspeed = 3;
            rdy = Time.time + dropspeed;
        }
        else if (enemy.name == "Desperado")
        {
            dropspeed = 2;
            rdy = Time.time + dropspeed;
        }
        else if (enemy.name == "UFO")
        {
            dropspeed = 10;
            rdy = Time.time + dropspeed;
        }
    }
    private void Update()
    {
        alive = gm.GetComponent<Waves>().alive;

        if (Time.time > rdy && gm.GetComponent<Waves>().currentwaveamount > 0)
        {
            GameObject.Instantiate(enemy, this.gameObject.transform.position, this.gameObject.transform.rotation);
            gm.GetComponent<Waves>().currentwaveamount -= 1;
            gm.GetComponent<Waves>().alive++;
            // With previous at 0, round 0 makes no cut. For a Speedster, round 1 cuts 3 to 2.9,
            // round 2 to 2.7 and round 3 to 2.4, with a floor of 0.2 s.
            if (previous != gm.GetComponent<Waves>().round)
            {
                dropspeed -= gm.GetComponent<Waves>().round * 0.1f;
                previous = gm.GetComponent<Waves>().round;
            }
            if (dropspeed < 0.2f)
            {
                dropspeed = 0.2f;
            }
            Debug.Log(dropspeed);
            rdy = Time.time + dropspeed;

        }
    }
}
