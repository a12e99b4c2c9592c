/*
 * Eases an image from a start point toward a target each frame, then hides its own object and
 * fires a completion callback. Start_GiftMove_Anim places the image, shows the object and enables
 * the movement that Update performs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GiftMoveAnim : BaseGame
{
    public Image ImgCard_For_Anim;
    private System.Action AnimFinishedCallback;
    private Vector3 StartPosition;
    private Vector3 TargetPosition;
    private float smoothTime = 0.5f; // Adjust for smoother or faster movement

    private bool IsAnimate = false;
    private Vector3 velocity = Vector3.zero;
    // Update is called once per frame
    void Update()
    {
        if (IsAnimate && ImgCard_For_Anim != null)
        {
            // SmoothDamp updates velocity by ref, so it must persist in a field between frames.
            ImgCard_For_Anim.transform.position = Vector3.SmoothDamp(ImgCard_For_Anim.transform.position, TargetPosition, ref velocity, smoothTime);

            // Rounding ends the move once the image is under 0.5 units away, e.g. 0.4 rounds to 0,
            // without snapping it exactly onto the target.
            if (Mathf.RoundToInt(Vector3.Distance(ImgCard_For_Anim.transform.position, TargetPosition)) <= 0)
            {
                IsAnimate = false;
                this.gameObject.SetActive(false);
                AnimFinishedCallback?.Invoke();
            }
        }
    }
    public void Start_GiftMove_Anim(Vector3 pStartPosition, Vector3 pEndPosition, Action pAnimFinishedCallback)
    {
        AnimFinishedCallback = pAnimFinishedCallback;
        StartPosition = pStartPosition;
        TargetPosition = pEndPosition;
        ImgCard_For_Anim.transform.position = pStartPosition;
        KpCommon_Mono_Functions.Show(this.gameObject);
        IsAnimate = true;
    }
}
