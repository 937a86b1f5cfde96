/*
 * Lets the sibling MovingTexture run only while this renderer is visible to some camera.
 */
using UnityEngine;

public class HidingTransparentMaterial : MonoBehaviour {

	MovingTexture movingTex;

    private void Start()
    {
        try
        {
            movingTex = GetComponent<MovingTexture>();
        }
        catch { }
    }

    void OnBecameVisible()
    {
        // Without a MovingTexture, visibility changes do nothing.
        if (movingTex)                        
           movingTex.enabled = true;
    }


    void OnBecameInvisible()
    {
        if(movingTex)        
            movingTex.enabled = false;
    }
}
