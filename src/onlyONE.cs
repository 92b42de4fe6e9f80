/*
 * Keeps a single instance that survives scene loads. The first one to wake becomes instance, and
 * any later copy destroys its own game object.
 */
using Firebase.Database;
using UnityEngine;

public class onlyONE : MonoBehaviour
{
    public static onlyONE instance = null;
    public float Moneyfromfirebase;
    public int Diamondfromfirebase;

    public int Levelfromfirebase;
  

    

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        


    }


    // Start is called before the first frame update
    void Start()
    {


    }


}
