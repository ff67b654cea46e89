/*
 * Turns texture sizes into on-screen sizes for a layout drawn at 1280x800. verifyResolution must
 * run first to set the shared needFixTexture flag. fixImage2D then copies a texture's pixel size
 * into an Image2D and, when the flag is set, scales it to the screen.
 */
using UnityEngine;
using System;

[Serializable]
public class Image2D
{
    public Texture2D texture;
    public int width;
    public int height;
}

public static class TextureUtils
{
    public static bool needFixTexture;

    public static void verifyResolution()
    {
        needFixTexture = Screen.width != 1280 || Screen.height != 800;
    }

    public static float percentToScreenWidth(float val)
    {
        return val * Screen.width / 1280f;
    }

    public static float percentToScreenHeight(float val)
    {
        return val * Screen.height / 800f;
    }

    public static void fixImage2D(Image2D img)
    {
        img.width = img.texture.width;
        img.height = img.texture.height;
        if (needFixTexture)
        {
            // Each side is scaled by its own axis, so a 200x100 texture on a 1920x1200 screen
            // becomes 200·1920/1280 = 300 by 100·1200/800 = 150.
            img.width = Mathf.RoundToInt(percentToScreenWidth(img.width));
            img.height = Mathf.RoundToInt(percentToScreenHeight(img.height));
        }
    }
}
