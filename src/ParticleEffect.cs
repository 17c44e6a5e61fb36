/*
 * Applies the inspector-set sorting layer and order to a particle effect's renderer and, unless
 * turned off, destroys the object once the effect has finished.
 */
using System.Collections;
using UnityEngine;

public class ParticleEffect : MonoBehaviour {

    ParticleSystem ps;
    public string sortingLayer;
    public int sortingOrder;
    public bool killAfterLifetime=true;
	// Use this for initialization
	void Start () {
        ps = GetComponent<ParticleSystem>();
        GetComponent<Renderer>().sortingLayerName = sortingLayer;
        GetComponent<Renderer>().sortingOrder = sortingOrder;
        if (killAfterLifetime)
        {
            StartCoroutine("Kill");
        }
    }

	IEnumerator Kill(){
        // Waiting duration plus start lifetime lets the last emitted particles live out their
        // lifetime before removal.
        yield return new WaitForSeconds(ps.duration + ps.startLifetime);

        Destroy(this.gameObject);
    }
	

}
