/*
 * Coin pickup: on player contact it plays sound 1, shows the MONEY icon, adds a random amount to
 * both the run tally and the saved money, then removes itself.
 */
using UnityEngine;

public class itme_money : MonoBehaviour {

    public int max;
    public int min;

    void OnTriggerEnter2D(Collider2D c)
    {
        if(c.gameObject.tag == "Player"){
            GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayAudio(1);
            FindObjectOfType<char_icon_manager>().SetState(char_icon_manager.STATE.MONEY, true);
            // The integer form of Random.Range excludes max, so min 1 and max 5 give 1 to 4.
            int val = Random.Range(min, max);
            Player.get_money += val;
            SaveManager.AddCurrentMoney(val);
            Destroy(gameObject);
        }
    }
}
