using System.Collections.Generic;
using UnityEngine;

public class Destroyontrigger : MonoBehaviour
{
   Carmanager carmanager;
    // Start is called before the first frame update
    void Start()
    {
        carmanager = FindObjectOfType<Carmanager>();
    }

    private void OnTriggerEnter2D(Collider2D arac)
    {        
        // The car is removed from Carmanager's list before destruction, so the list keeps no
        // destroyed cars.
        carmanager.Yoldakiaraclar.Remove(arac.gameObject);
        Destroy(arac.gameObject);
    }
}
