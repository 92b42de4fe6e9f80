using UnityEngine;

/// <summary>
/// Marks a slot as taken by whatever collider enters; it is not cleared here.
/// </summary>
public class yikamawaitslot : MonoBehaviour
{
    public bool Arabavar;
    public GameObject Araba;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D arac)
    {
        Arabavar = true;
        Araba = arac.gameObject;
    }
    
}
