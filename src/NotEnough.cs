/*
 * Shows a popup that plays the "Yok" sound when its text is set, and destroys itself once the clip
 * playing on animator layer 0 at start ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotEnough : MonoBehaviour
{
    public Animator myanimator;


    // Start is called before the first frame update
    void Start()
    {

        AnimatorClipInfo[] clipInfo = myanimator.GetCurrentAnimatorClipInfo(0);
        Destroy(gameObject, clipInfo[0].clip.length);
    }

    public void SetText(string text)
    {
        Soundmanager.Playsound("Yok");
        myanimator.GetComponentInChildren<Text>().text = text;
    }
}
