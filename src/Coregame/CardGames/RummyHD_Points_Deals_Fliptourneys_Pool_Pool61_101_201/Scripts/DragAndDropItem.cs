/*
 * Lets a card be dragged between cells. At drag start it clones its own GameObject as a floating
 * icon under a named canvas, dims the original and notifies the parent DragAndDropCell. A
 * coroutine then moves the icon to the pointer about once per frame, using the latest event stored
 * by OnDrag, and reports movement to the cell in steps. OnEndDrag, or disabling the object, runs
 * ResetConditions, which notifies the cell, restores full opacity and destroys the icon.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

public class DragAndDropItem : BaseGame, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Checked only at drag start; setting it during a drag does not stop that drag.
    /// </summary>
    public bool dragDisabled = false;

    public DragAndDropItem draggedItem;
    public GameObject icon;
    public DragAndDropCell sourceCell;
    GameObject canvas;
    /// <summary>
    /// Resolved once in Awake with GameObject.Find, so a canvas of this name must exist and be
    /// active by then; the drag icon is parented to it.
    /// </summary>
    [SerializeField] string canvasName = "DragAndDropCanvas";
    [SerializeField] int canvasSortOrder = 100;

    public GameObject cardCollider;
    public GameObject cardColliderCenter;

    /// <summary>
    /// Multiplies the icon's world x and y, but not z, in StartUpdate; with 1.2, a pointer at (10,
    /// 5) puts the icon at (12, 6).
    /// </summary>
    [SerializeField] float moveSpeed = 1.2f;

    /// <summary>
    /// Set to the original item's instance id and copied onto the clone, so the icon and its source
    /// carry the same id.
    /// </summary>
    public int itemId;
    private void Awake()
    {
        if (canvas == null)
        {
            canvas = GameObject.Find(canvasName);
        }
    }

    private PointerEventData draggingEventData;
    private bool isDragging = false;
    private Coroutine updateRoutine;
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (dragDisabled == false)
        {
            // The drag goes ahead only when some parent holds a DragAndDropCell; without one
            // nothing is cloned.
            sourceCell = GetCell();
            if (sourceCell != null)
            {
                sourceCell.initGamePlayObjects();
                sourceCell.dragItem = this;
                this.draggedItem = this;

                this.draggedItem.GetComponent<Card>().DeselectButton();
                // The clone carries copies of this component and the Card, so its own Awake also
                // looks up the canvas. The rect settings are copied so it keeps the original's
                // pivot, anchors and size.
                icon = Instantiate(draggedItem.gameObject);
                var iconRect = icon.GetComponent<RectTransform>();
                var itemRect = this.GetComponent<RectTransform>();

                iconRect.pivot = itemRect.pivot;
                iconRect.anchorMin = itemRect.anchorMin;
                iconRect.anchorMax = itemRect.anchorMax;
                iconRect.sizeDelta = itemRect.sizeDelta;

                icon.transform.SetParent(canvas.GetComponent<Canvas>().transform);
                icon.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                itemId = this.GetInstanceID();
                icon.GetComponent<DragAndDropItem>().itemId = itemId;

                var iconImgBtnCard = icon.GetComponent<Card>().BtnCard.GetComponent<UnityEngine.UI.Image>();
                // The icon is drawn at 80% opacity, while the card left in the hand, and its
                // cut-joker overlay when present, drop to 50%.
                iconImgBtnCard.color = new Color(iconImgBtnCard.color.r, iconImgBtnCard.color.g, iconImgBtnCard.color.b, 0.8f);


                var imgCutJoker = this.GetComponent<Card>().ImgCutJoker1;
                if (this.GetComponent<Card>().cardModel.isCutJoker)
                    imgCutJoker.color = new Color(imgCutJoker.color.r, imgCutJoker.color.g, imgCutJoker.color.b, 0.5f);

                var imgBtnCard = this.GetComponent<Card>().BtnCard.GetComponent<UnityEngine.UI.Image>();
                imgBtnCard.color = new Color(imgBtnCard.color.r, imgBtnCard.color.g, imgBtnCard.color.b, 0.5f);
                if (sourceCell != null)
                {
                    sourceCell.OnAnyItemDragStart(this, icon);
                    // isDragging keeps a second coroutine from starting if a drag begins before
                    // the previous one has ended.
                    if (!isDragging)
                        updateRoutine = StartCoroutine(StartUpdate());
                    isDragging = true;

                }
            }
        }
    }
    public void OnDrag(PointerEventData eventData)
    {
        draggingEventData = eventData;
    }
    /// <summary>
    /// WaitForSeconds(0) still yields, so the loop runs about once per frame until OnEndDrag stops
    /// it. The icon moves only while the pointer is over a RectTransform that can map the screen
    /// point into world space, and it takes that target's rotation.
    /// </summary>
    IEnumerator StartUpdate()
    {
        while (true)
        {
            yield return new WaitForSeconds(0f);
            if (isDragging)
            {

                if (icon != null)
                {
                    if (draggingEventData != null)
                    {
                        RectTransform currentTargetRectTransform = null;
                        if (draggingEventData.pointerEnter != null)
                        {
                            if (draggingEventData.pointerEnter.transform as RectTransform != null)
                            {
                                currentTargetRectTransform = draggingEventData.pointerEnter.transform as RectTransform;
                            }
                        }


                        RectTransform iconRect = icon.GetComponent<RectTransform>();
                        Vector3 globalMousePos;


                        if (currentTargetRectTransform != null &&
                            RectTransformUtility.ScreenPointToWorldPointInRectangle(currentTargetRectTransform, draggingEventData.position, draggingEventData.pressEventCamera, out globalMousePos))
                        {
                            iconRect.position = new Vector3(globalMousePos.x * moveSpeed, globalMousePos.y * moveSpeed, globalMousePos.z);
                            iconRect.rotation = currentTargetRectTransform.rotation;
                            NewDragItemPosition = globalMousePos;
                        }

                        if (sourceCell != null)
                        {
                            // Throttles cell callbacks: the cell hears about movement only once
                            // the pointer has moved more than 0.4 world units from the last
                            // reported point.
                            if (Mathf.Abs(Vector3.Distance(PreDragItemPosition, NewDragItemPosition)) > 0.4f)
                            {
                                PreDragItemPosition = NewDragItemPosition;
                                sourceCell.OnAnyItemDragging(this, icon);

                            }
                        }
                    }

                }
            }
        }

    }
    public void OnEndDrag(PointerEventData eventData)
    {

        // The cell is notified before the coroutine stops, while icon and sourceCell are still
        // set.
        ResetConditions();
        draggingEventData = null;
        isDragging = false;
        if (updateRoutine != null)
        {
            StopCoroutine(updateRoutine);
            updateRoutine = null;
        }
    }
    /// <summary>
    /// With no icon it skips the cell notification and the colour reset and only clears the
    /// references.
    /// </summary>
    private void ResetConditions()
    {
        if (icon != null)
        {
            if (sourceCell != null)
            {

                sourceCell.OnAnyItemDragEnd(this, icon);


            }
            Card card = this.GetComponent<Card>();
            if (card != null)
            {

                if (card.cardModel.isCutJoker)
                {
                    var imgCutJoker = card.ImgCutJoker1;
                    imgCutJoker.color = new Color(imgCutJoker.color.r, imgCutJoker.color.g, imgCutJoker.color.b, 1f);
                }

                var imgBtnCard = card.BtnCard.GetComponent<UnityEngine.UI.Image>();
                imgBtnCard.color = new Color(imgBtnCard.color.r, imgBtnCard.color.g, imgBtnCard.color.b, 1f);
            }
        }
        Destroy(icon);
        draggedItem = null;
        icon = null;
        sourceCell = null;
    }
    /// <summary>
    /// Turns raycast hits on this object's Image on or off; does nothing if there is no Image.
    /// </summary>
    public void MakeRaycast(bool condition)
    {
        var image = GetComponent<UnityEngine.UI.Image>();
        if (image != null)
        {
            image.raycastTarget = condition;
        }
    }
    public DragAndDropCell GetCell()
    {
        return GetComponentInParent<DragAndDropCell>();
    }
    Vector4 NewDragItemPosition;
    Vector3 PreDragItemPosition;
    /// <summary>
    /// Ends any drag in progress so no icon is left on the canvas when the card is disabled.
    /// </summary>
    private void OnDisable()
    {
        ResetConditions();
        isDragging = false;
    }
}
