using UnityEngine;

public class RendererSortingOrder : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Needs a TrailRenderer on the same object. It draws the trail at sorting order 1.
        transform.GetComponent<TrailRenderer>().sortingOrder = 1;
   }
	
}
