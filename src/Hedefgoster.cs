using UnityEngine;

/// <summary>
/// Trigger waypoint that advances a car to its next stop when it arrives.
/// </summary>
public class Hedefgoster : MonoBehaviour
{

    public GameObject Bina;
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
      
    }

    void OnTriggerEnter2D(Collider2D arac)
    {
        // The car's stop list must be longer than the number of triggers it passes, or the next
        // index runs past its end.
        arac.gameObject.GetComponent<hareket>().hedefno+= 1;

    }
}
