using UnityEngine;

/// <summary>
/// Keeps the working animation parameter equal to the building's Workinprogress flag every frame.
/// </summary>
public class yikaanim : MonoBehaviour
{
    Animator myanimator;
    public Bina mybina;
    // Start is called before the first frame update
    void Start()
    {
        myanimator = GetComponent<Animator>();
    }
    public void Startanim()
    {

    }
    public void Stoptanim()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (mybina.Workinprogress)
        {
            myanimator.SetBool("working", true);
        }
        else
        {
            myanimator.SetBool("working", false);
        }
    }
}
