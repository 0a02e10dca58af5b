/*
 * Cycles the x offset of the main texture on the renderer's shared material through 0 to 1 at
 * scrollSpeed per second, keeps y, and restores the Start offset on disable.
 */
using UnityEngine;

public class OffsetScroller : MonoBehaviour
{

    public float scrollSpeed;
    private Vector2 savedOffset;

    public Renderer _renderer;
    void Start()
    {
        savedOffset = _renderer.sharedMaterial.GetTextureOffset("_MainTex");
    }
    void Update()
    {
        float x = Mathf.Repeat(Time.time * scrollSpeed, 1f);
        Vector2 offset = new Vector2(x, savedOffset.y);
        // The change to sharedMaterial reaches every renderer that shares this material.
        _renderer.sharedMaterial.SetTextureOffset("_MainTex", offset);
    }

    void OnDisable()
    {
        _renderer.sharedMaterial.SetTextureOffset("_MainTex", savedOffset);
    }
}
