/*
 * Pressing the button tints it with downMouse and opens the server's review URL. On the first
 * press only, flagged in PlayerPrefs as is_review, DelayAddPoint adds the reviewpoint chips a
 * second later. Releasing over the button or leaving it after a hover restores defaultMouse.
 */
using UnityEngine;
using SylaRiaFramework;

public class Review : MonoBehaviour {

    public Color defaultMouse;
    public Color downMouse;

    private bool onFlag;

    // Use this for initialization
    void Start () {

        gameObject.GetComponent<SpriteRenderer>().color = defaultMouse;

    }

    void OnMouseDown()
    {
        
        gameObject.GetComponent<SpriteRenderer>().color = downMouse;        

        Application.OpenURL(Server.GetBind("review_url"));

        if(PlayerPrefs.HasKey("is_review"))
        {
            return;
        }

        Invoke("DelayAddPoint", 1f);
        PlayerPrefs.SetInt("is_review", 1);

    }

    void DelayAddPoint()
    {
        int getchip = 1000;
        // TryParse overwrites the 1000, so an unparsable value gives 0 chips.
        int.TryParse(Server.GetBind("reviewpoint"), out getchip);
        DialogManager.instance.AddChip(getchip, string.Format("{0}P get!", getchip));
    }


    void OnMouseExit()
    {
        if (onFlag)
        {
            onFlag = false;
            gameObject.GetComponent<SpriteRenderer>().color = defaultMouse;
        }
    }
    void OnMouseOver()
    {
        if (!onFlag)
        {
            onFlag = true;
        }
    }

    void OnMouseUp()
    {

        if (onFlag)
        {
            gameObject.GetComponent<SpriteRenderer>().color = defaultMouse;
        }
    }


}
