/*
 * Applies an inspector-set sorting layer and order to this object's renderer at Start, in the
 * editor as well as in play.
 */
using UnityEngine;


[ExecuteInEditMode( )]
public class SetRenderingLayer : MonoBehaviour {
	public string sortingLayer;
	public int sortingOrder;
	
    // Use this for initialization
    void Start () {
	    renderer.sortingLayerName = sortingLayer;
	    renderer.sortingOrder = sortingOrder;

    }
}
