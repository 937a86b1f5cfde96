/*
 * Scrolls this renderer's main texture vertically over time, e.g. 4 seconds at speed 0.5 gives
 * offset -2.
 */
using UnityEngine;

public class MovingTexture : MonoBehaviour
{

    public float scrollSpeed = 0.5f;
    Renderer rend;


    private void Start()
    {
        rend = GetComponent<Renderer>();
    }
    // Update is called once per frame
    void Update()
    {
        // Scrolling stops while the renderer is disabled.
        if (rend.enabled)
        {
            float offset = Time.time * scrollSpeed;
            rend.material.SetTextureOffset("_MainTex", new Vector2(0, -offset));
        }
    }


}
