using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Generic object pool that allows for any kind of GameObject to be pooled.<br/>
/// <br/>
/// You can use SimpleObjectPool by simply calling GetObject() to get an object<br/>
/// (either fresh or reused) and ReturnObject() to return an object back to the<br/>
/// SimpleObjectPool.<br/>
/// 
/// </summary>
public class SimpleObjectPool : MonoBehaviour
{
    /// <summary>
    /// Prefab that this object pool uses to create new instances
    /// </summary>
    /// <remarks>
    /// Careful: Don't forget to set this!
    /// </remarks>
    public GameObject prefab;

    // Collection of inactive instances of the prefab

    private Stack<GameObject> inactiveInstances = new Stack<GameObject> ();

    /// <summary>
    /// Return an instance of the object the pool manages
    /// </summary>
    /// <returns>
    /// A repurposed old instance if there are any that have been returned,
    /// or a new instance
    /// </returns>
    public GameObject GetObject()
    {
        GameObject spawnedGameObject;

        // If there are inactive instances in the pool, grab the most recent and
        // set it to active so it can be used
        if( inactiveInstances.Count > 0 )
        {
            // Last in, first out: the most recently returned instance is reused first.
            spawnedGameObject = inactiveInstances.Pop(); // pops last object to spawnedGameObject and takes out it from the stack
        }
        else // if there is no useable object spawn new one
        {

            // Otherwise, create a new object from the prefab
            spawnedGameObject = GameObject.Instantiate( prefab );

            // Add a PooledObject component so that the object, when done
            // being used, can return itself to the pool
            PooledObject pooledObject = spawnedGameObject.AddComponent<PooledObject>();

            // Only instances created here get the back-reference that ReturnObject checks.
            pooledObject.pool = this;
        }

        // Detaches the object from the pool's transform, so the caller must re-parent UI objects.
        spawnedGameObject.transform.SetParent(null);

        // Set the object to active so that it can be used
        spawnedGameObject.SetActive( true );  // to use spawned object again

        return spawnedGameObject;
    }

    /// <summary>
    /// Return an instance back to the pool for reuse
    /// </summary>
    /// <param name="toReturn">
    /// An instance of the object that's pooled by this object pool
    /// (ie, of the same prefab)
    /// </param>
    public void ReturnObject(GameObject toReturn)
    {
        // Get the PooledObject component of the object being returned.  A warning
        // will be generated if the object being returned didn't come from this
        // specific pool (or didn't come from an object pool at all)

        PooledObject pooledObject = toReturn.GetComponent<PooledObject>();

        // Anything not made by this pool is destroyed instead of being pooled.
        if( pooledObject != null && pooledObject.pool == this )
        {
            // Add the object back to the pool

            toReturn.transform.SetParent(this.transform);
            toReturn.SetActive(false);

            inactiveInstances.Push(toReturn);
        }
        else
        {
            Debug.LogWarning( toReturn.name + " was returned to a pool it wasn't spawned from! Destroying." );
            Destroy( toReturn );
        }
    }
}
