using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Waves : MonoBehaviour
{
    //how much enemies will spawn on wach wave
    public float[] waves;
    public float alive;
    public float currentwaveamount;
    public GameObject goatboss;
    public GameObject bossdropper;

    //current wave
    public int round;
    //so we can print wave num
    public Text wavecounter;

    // Start is called before the first frame update
    void Start()
    {
        //will randomly generate the numbers of enemies that will spawn each wave, from 6*wave+1 to 6*wave+4
        System.Random rndm = new System.Random();
        for (int i = 0; i < waves.Length; i++)
        {
            // System.Random.Next excludes its upper bound; for wave 2 this gives 13 to 16 enemies.
            // waves needs at least four entries.
            waves[i] = rndm.Next((6 * i) + 1, (6 * i) + 5);
        }
        StartCoroutine(NextWave());
    }

    // Update is called once per frame
    void Update()
    {
    }
    private IEnumerator NextWave()
    {
        //to start enimies from round 0 to round 3 (For 4 rounds)
        while (round < 4)
        {
            //print the wave num
            wavecounter.text = ("Wave: " + (round + 1));
            currentwaveamount = waves[round];
            yield return new WaitForSeconds(1);

            // The next wave starts only when alive reaches zero; it must be decremented elsewhere
            // or the loop never ends.
            while (alive > 0)
            {
                yield return new WaitForSeconds(1);
            }
            round += 1;
            //Time between waves
            yield return new WaitForSeconds(5);
        }
        // The boss spawns once after the fourth wave, and the increment keeps round from equalling
        // 4 again.
        if (round == 4)
        {
            GameObject.Instantiate(goatboss, this.bossdropper.transform.position, this.bossdropper.transform.rotation);
            round += 1;

        }
    }
}
