/*
 * Destroys every object whose collider enters this object's 2D trigger.
 */
using UnityEngine;

public class destroytriggered : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D arac)
    {
        Destroy(arac.gameObject);
    }
}
