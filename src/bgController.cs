/*
 * Reskins the level to match the plane grade. Start loads five background sprites from Resources
 * and gathers the renderers of the three bullet prefabs. ChangeBg, which DataInfo calls once,
 * picks one of five bands of six grades and applies that band's background, bullet sprite and
 * effect objects. LoadBackground instead puts an image read from a file path on the second
 * background.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class bgController : MonoBehaviour
{
    public Transform background1;
    public Transform background2;
    public GameObject snow;
    public GameObject cloud;
    public GameObject stone;
    public GameObject line;
    public GameObject bullet1;
    public GameObject bullet2;
    public GameObject bullet4;
    /// <summary>
    /// Needs at least five sprites, one per grade band in ChangeBg.
    /// </summary>
    public List<Sprite> bulletSprits;
    private SpriteRenderer spr1;
    private SpriteRenderer spr2;
    private List<Sprite> bgSprites = new List<Sprite>();
    /// <summary>
    /// Renderers on the bullet prefabs themselves, so changing them changes bullets spawned
    /// afterwards.
    /// </summary>
    private List<SpriteRenderer> spriteRenderers = new List<SpriteRenderer>();
    void Start()
    {
        spr1 = background1.GetComponent<SpriteRenderer>();
        spr2 = background2.GetComponent<SpriteRenderer>();
        SpriteRenderer spr = bullet1.GetComponentInChildren<SpriteRenderer>();
        spriteRenderers.Add(spr);
        SpriteRenderer[] bullet2s = bullet2.GetComponentsInChildren<SpriteRenderer>();
        SpriteRenderer[] bullet4s = bullet4.GetComponentsInChildren<SpriteRenderer>();
        for (int i = 0; i < bullet2s.Length; i++)
        {
            spriteRenderers.Add(bullet2s[i]);
        }
        for (int i = 0; i < bullet4s.Length; i++)
        {
            spriteRenderers.Add(bullet4s[i]);
        }
        // The order matters: the sprite at index i belongs to band i in ChangeBg.
        string[] bgs = new string[] { "redaiyulin", "xiagu", "xueyuan", "moku", "xingkong" };
        for (int i = 0; i < bgs.Length; i++)
        {
            bgSprites.Add(Resources.Load<Sprite>(bgs[i]));
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeBg(int planeGrad)
    {
        // The count reaches five once Start has run, even when Resources.Load returned null for a
        // name, so this mainly skips calls made before Start.
        if (bgSprites.Count > 4)
        {
            // Bands of six grades: 1–6 use index 0, 7–12 use 1, 13–18 use 2 with snow, 19–24 use
            // 3, and 25–30 use 4 with stone and line; grade 15, for example, picks index 2. Zero
            // and negative grades fall into the first band, and grades above 30 change nothing.
            if (planeGrad <= 6)
            {
                ReplaceSprite(bgSprites[0], bulletSprits[0]);
                cloud.SetActive(true);
            }
            else if (7 <= planeGrad && planeGrad <= 12)
            {
                ReplaceSprite(bgSprites[1], bulletSprits[1]);
                cloud.SetActive(true);
            }
            else if (13 <= planeGrad && planeGrad <= 18)
            {
                ReplaceSprite(bgSprites[2], bulletSprits[2]);
                snow.SetActive(true);
            }
            else if (19 <= planeGrad && planeGrad <= 24)
            {
                ReplaceSprite(bgSprites[3], bulletSprits[3]);
                cloud.SetActive(true);
            }
            else if (25 <= planeGrad && planeGrad <= 30)
            {
                ReplaceSprite(bgSprites[4], bulletSprits[4]);
                stone.SetActive(true);
                line.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Both background renderers get the same sprite, and every gathered bullet renderer gets the
    /// bullet sprite.
    /// </summary>
    private void ReplaceSprite(Sprite sp1, Sprite sp2)
    {
        spr1.sprite = sp1;
        spr2.sprite = sp1;
        foreach (SpriteRenderer s in spriteRenderers)
        {
            s.sprite = sp2;
        }
    }

    public void LoadBackground(string str)
    {
        LoadBgImage(str);
    }

    private void LoadBgImage(string str)
    {
        // ReadAllBytes throws if the path cannot be read.
        byte[] bytes = File.ReadAllBytes(str);
        // The 1080 by 3533 size is only a starting size; LoadImage resizes the texture to the
        // image's own dimensions.
        Texture2D tex = new Texture2D(1080, 3533);
        tex.LoadImage(bytes);
        tex.Apply();
        Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        // Looked up by name on each call rather than through the background2 field.
        GameObject.Find("background2").GetComponent<SpriteRenderer>().sprite = sprite;
    }
}
