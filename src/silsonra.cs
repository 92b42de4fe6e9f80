using UnityEngine;

/// <summary>
/// Forwards UI button calls to the first uyegiris found in the scene when Start runs.
/// </summary>
public class silsonra : MonoBehaviour
{
    uyegiris myuyegiris;
    // Start is called before the first frame update
    void Start()
    {
        myuyegiris = FindObjectOfType<uyegiris>();
    }
    public void loadfirebsedaata()
    {
        myuyegiris.loadtofirebaseDATA();
    }
    public void LoadtoUnityy()
    {
        myuyegiris.LoadtoUnity();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
