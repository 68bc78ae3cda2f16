/*
 * Adds one heart icon under this object, spaced along x by the life count.
 */
using UnityEngine;

public class instHeart : MonoBehaviour {
    public GameObject disGSpan;

    public void heartInst(int x){
        //x is the number of lives
        float xCoord = -50 + x * 41.04934f;
        // For x = 2, the heart sits at -50 + 2 × 41.04934 = 32.09868 in local space.
        Vector3 position = new Vector3(xCoord,-0.318675f,0);
        
        Transform clone = Instantiate(disGSpan.transform, this.transform) as Transform;
        clone.localRotation = Quaternion.identity;
        clone.localPosition = position;
    }
}
