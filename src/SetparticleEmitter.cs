/*
 * On start, applies the inspector-set sorting layer name and order to the renderer on this
 * particle emitter's object.
 */
using UnityEngine;

public class SetparticleEmitter : MonoBehaviour
{

    public string sortingLayerName;
    public int sortOrder;
    // Use this for initialization
    void Start()
    {
        GetComponent<ParticleEmitter>().GetComponent<Renderer>().sortingLayerName = sortingLayerName;
        GetComponent<ParticleEmitter>().GetComponent<Renderer>().sortingOrder = sortOrder;

    }

}
