/*
 * On start, draws this object's particle renderer in the "fg" sorting layer at order 8.
 */
using UnityEngine;

public class ParticleSortingLayer : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "fg";
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 8;

    }
}
