using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// --> A card flying across the table : picked from a deck , discarded to the open deck , put on the finish slot
/// CardsContainer sets the face (ImgCard_For_Anim.sprite) and starts the move ; the card hides once it lands
public class CardPickDiscardAnim : MonoBehaviour {

    public Image ImgCard_For_Anim;

    public bool isSelfPickCard = false;     //the card flies into the own hand (keeps its size) , else it shrinks towards a seat

    const float MOVE_TIME = 0.3f;

    Coroutine moveRoutine;

    Action pendingComplete;

    Vector3 targetPosition;

    public void Start_CardMove_Anim(Vector3 from, Vector3 to, Action onComplete)
    {
        //a move still running lands at once , so its callback is not lost
        FinishMove();

        // The object is activated before StartCoroutine, since Unity cannot start a coroutine on
        // an inactive object.
        gameObject.SetActive(true);
        ImgCard_For_Anim.gameObject.SetActive(true);
        ImgCard_For_Anim.transform.position = from;
        ImgCard_For_Anim.transform.localScale = new Vector3(1, 1, 1);
        targetPosition = to;
        pendingComplete = onComplete;
        moveRoutine = StartCoroutine(Move(from, to));
    }

    IEnumerator Move(Vector3 from, Vector3 to)
    {
        // Own-hand picks keep full size. Cards flying to other seats end at half size.
        float endScale = isSelfPickCard ? 1f : 0.5f;
        float elapsed = 0;
        while (elapsed < MOVE_TIME)
        {
            yield return null;
            elapsed += Time.deltaTime;
            // t is held at 1 on the last frame so the card ends exactly on to. For example, 0.15 s
            // of 0.3 s gives t = 0.5 and, when shrinking, a scale of 0.75.
            float t = elapsed < MOVE_TIME ? elapsed / MOVE_TIME : 1f;
            ImgCard_For_Anim.transform.position = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
            float scale = 1f + (endScale - 1f) * t;
            ImgCard_For_Anim.transform.localScale = new Vector3(scale, scale, 1);
        }
        // Cleared before FinishMove so that it does not stop the routine that is running it.
        moveRoutine = null;
        FinishMove();
        gameObject.SetActive(false);
    }

    void FinishMove()
    {
        if (moveRoutine != null)
        {
            StopCoroutine(moveRoutine);
            moveRoutine = null;
        }
        if (pendingComplete != null)
        {
            // Cleared before the call, so the callback runs once even if it starts a new move or
            // the object gets disabled.
            Action onComplete = pendingComplete;
            pendingComplete = null;
            ImgCard_For_Anim.transform.position = targetPosition;
            onComplete();
        }
    }

    void OnDisable()
    {
        //hidden mid-move (table reset) : the coroutine stops , so the card lands now
        moveRoutine = null;
        FinishMove();
    }
}
