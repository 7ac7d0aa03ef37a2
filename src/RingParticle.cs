/*
 * Caches its MeshRenderer on Awake and returns itself to poolParent when TweenScaleDone runs.
 */
using UnityEngine;

public class RingParticle : MonoBehaviour {


    public GameObject poolParent;
    public TweenColor tc;
    public TweenScale ts;
    [HideInInspector]
    public MeshRenderer mr;

    void Awake()
    {
        mr = GetComponent<MeshRenderer>();
    }

    /// <summary>
    /// Reparents first, then zeroes localPosition, so the object sits at the pool parent's origin.
    /// </summary>
    public void TweenScaleDone() {
        transform.parent = poolParent.transform;
        transform.localPosition = Vector3.zero;
    }
}
