/*
 * Covers the screen with black bars so the visible area keeps the widthFactor:heightFactor aspect.
 * Each frame, LateUpdate compares the camera aspect with that target and computes two bar rects.
 * OnGUI then draws them with a 1x1 texture.
 */
using System;
using UnityEngine;

namespace RenderFX
{
  [ExecuteInEditMode]
  [RequireComponent(typeof(Camera))]
  public class Letterbox : MonoBehaviour
  {
    private Texture2D staticRectTexture;
    public bool letterBox;
    public bool columnBars;
    private bool horizontalBox;
    public Rect r1 = new Rect(0f, 0f, 0f, 0f);
    public Rect r2 = new Rect(0f, 0f, 0f, 0f);
    public Rect srcRect = new Rect(0f, 0f, 1f, 1f);
    public float tgtAspectRatio;
    public float camAspect;
    public float cBarWidth;
    public float lBoxHeight;
    public float widthFactor = 16f;
    public float heightFactor = 9f;


    private Camera camRef;

    protected void Awake()
    {
      this.staticRectTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
      this.staticRectTexture.SetPixel(0, 0, Color.black);
      camRef = GetComponent<Camera>();
    }

    protected void LateUpdate()
    {
      camAspect = camRef.aspect;
      // The clamp keeps the division finite when heightFactor is 0 or negative. The defaults give
      // 16/9 ≈ 1.778.
      tgtAspectRatio = widthFactor / Mathf.Max(heightFactor, 0.01f);
      horizontalBox = camAspect < tgtAspectRatio;

      if (horizontalBox && letterBox)
      {
        // A 1920x1440 screen (aspect 1.333) gives 1440 × 1.333/1.778 = 1080 visible rows, so each
        // bar is (1440 - 1080)/2 = 180 px.
        lBoxHeight = (Screen.height - Screen.height * (camAspect / tgtAspectRatio)) * 0.5f;
        r1 = new Rect(0f, 0f, Screen.width, lBoxHeight);
        r2 = new Rect(0f, Screen.height - lBoxHeight, Screen.width, lBoxHeight);
      }
      else if (columnBars)
      {
        // A 2560x1080 screen (aspect 2.370) gives 1.778/2.370 = 0.75, so each bar is 2560 × 0.25 ×
        // 0.5 = 320 px.
        cBarWidth = Screen.width * (1f - tgtAspectRatio / camAspect) * 0.5f;
        r1 = new Rect(0f, 0f, cBarWidth, Screen.height);
        r2 = new Rect(Screen.width - cBarWidth, 0f, cBarWidth, Screen.height);
      }
    }

    public void OnGUI()
    {
      // OnGUI runs several times per frame for different events, so drawing happens only on
      // Repaint.
      if (Event.current.type.Equals(EventType.Repaint))
      {
        // This repeats the LateUpdate condition. The column branch also runs when the camera is
        // narrow and letterBox is off, which makes a negative width, and the rects can be left
        // over from an earlier frame.
        if ((horizontalBox && letterBox) || (!horizontalBox && columnBars))
        {
          Graphics.DrawTexture(this.r1, this.staticRectTexture, this.srcRect, 0, 0, 0, 0, Color.black);
          Graphics.DrawTexture(this.r2, this.staticRectTexture, this.srcRect, 0, 0, 0, 0, Color.black);
        }
      }
    }
  }
}
