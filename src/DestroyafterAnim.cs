using UnityEngine;

public class DestroyafterAnim : MonoBehaviour
{
    public Animator myanimator;

    // Start is called before the first frame update
    void Start()
    {
        // The object is destroyed after the length of the clip playing on layer 0, so a clip must
        // be playing at Start.
        AnimatorClipInfo[] myAC = myanimator.GetCurrentAnimatorClipInfo(0);
        Destroy(gameObject, myAC[0].clip.length);
    }

}
