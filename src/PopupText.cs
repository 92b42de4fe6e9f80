/*
 * Sets a popup's child text and destroys the popup once the animation clip playing on layer 0 at
 * start has finished.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupText : MonoBehaviour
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
        myanimator.GetComponentInChildren<Text>().text = text;
    }
  
}
