/*
 * Shows a popup whose text Unlockedtext sets, and destroys it after the length of the animation
 * clip playing on layer 0 at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPOPscript : MonoBehaviour
{
    public Text unlocked;
    public Animator myanimator;


    // Start is called before the first frame update
    void Start()
    {

        AnimatorClipInfo[] clipInfo = myanimator.GetCurrentAnimatorClipInfo(0);
        Destroy(gameObject, clipInfo[0].clip.length);
    }

    public void Unlockedtext(string unlockedtext)
    {

        unlocked.text = unlockedtext;


    }
}
