/*
 * Full-screen promo panel that shows a texture, passes itself to MoregameManager when download is
 * pressed, and destroys its GameObject when closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreGameFullManager : MonoBehaviour
{
    public MoregameInfor Infor;
    public RawImage Img;

    public void ButtonCloseClick()
    {
        Destroy(gameObject);
    }

    public void ButtonDownloadClick()
    {
        MoregameManager.Instance.OnClick(this);
    }

    public void ShowMoregame(Texture sprite)
    {
        Img.texture = sprite;
    }
}
