/*
 * Public Destroy lets a UI event remove this GameObject entirely.
 */
using UnityEngine;

public class DestroyonClick : MonoBehaviour
{
   

    public void Destroy()
    {
        Destroy(gameObject);
    }


}
