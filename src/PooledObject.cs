using UnityEngine;

/// <summary>
/// Component that tracks its poolable object's originating pool, so it can
/// return itself to that pool.
/// </summary>
public class PooledObject : MonoBehaviour
{
    /// <summary>
    /// Pool that this PoolableObject belongs to, set by the pool when the
    /// object is created
    /// </summary>
    public SimpleObjectPool pool;
}
