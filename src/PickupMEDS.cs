/*
 * Heals the player on contact by reward, capped at the player's maxHP, then destroys itself.
 */
using UnityEngine;

public class PickupMEDS : MonoBehaviour
{
    public float maxhp;
    public float hp;
    public float reward;
    

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision){
        if(collision.gameObject.tag == "Player"){
            
            float overheal = collision.gameObject.GetComponent<Movement>().Health;
            float maxHp = collision.gameObject.GetComponent<Movement>().maxHP;
            collision.gameObject.GetComponent<Movement>().Health+= reward;
            if(collision.gameObject.GetComponent<Movement>().Health > maxHp){
                // Subtracting (old health minus max) from old health leaves maxHp, so this clamps:
                // health 80, max 100 and reward 30 give 110, which is reset to 100.
                float overheal2 = overheal - maxHp;
                overheal = overheal - overheal2;
                collision.gameObject.GetComponent<Movement>().Health = overheal;
                
            }
            Destroy(gameObject);
        }
    }
}
