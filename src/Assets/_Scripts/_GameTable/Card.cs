/*
 * Shows one playing card as a pair of buttons that swap visibility to mark it selected or not,
 * with a sprite and cut-joker marks taken from its card model. Clicking the plain button sets the
 * tag and IsSelected, swaps in the raised button and reports the card to GamePlayObj; the raised
 * button or DeselectButton reverses this and reports the deselection. Create and Clone build new
 * cards from the "Image-Card" prefab. HoldCurrentParent must run before UndoParenting so a card
 * can be put back under the parent it had.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// --> Image used in + GameTable.cs * CardGroupContainer.cs + SolidCCardContainer.cs
public class Card : BaseGame {

    [Header("INTERACTION")]
    public bool IsSelected = false;
    /// <summary>
    /// Both click listeners check this flag first, so while it is false clicks leave the tag,
    /// IsSelected and button visibility unchanged.
    /// </summary>
    public bool IsClickable = true; //press and long press prevent option
    [Header("UI")]
    public UnityEngine.UI.Button BtnCard;  //up card
    public UnityEngine.UI.Image imgCard;
    public UnityEngine.UI.Button BtnCardUp;  //down card
    public UnityEngine.UI.Image ImgGlow;
    public UnityEngine.UI.Image ImgButtonContainer;  //encloser for buttons
    [Header("DECK")]
    public GameTableResponse.CardModel cardModel;
    [Header("OTHER")]
    public Image ImgCutJoker1;
    public Image ImgCutJoker2;
    public Image ImgLoader;

    /// <summary>
    /// Set only by HoldCurrentParent; until then it is null and UndoParenting would detach the card
    /// to the scene root.
    /// </summary>
    Transform PreviousParent;                       //used for card swapping

    void Start() {
        /*
        *   [actual] because both button remain on screen frequently , one small button is added for click
        */
        if (BtnCardUp != null)
        {
            // The raised button starts hidden, so at first only the plain BtnCard can be clicked.
            BtnCardUp.gameObject.SetActive(false);
            //only deselection button have event assigned , selection button works from CardContainerGroup
            BtnCardUp.onClick.AddListener(() =>
            { //-up-down card button
                if (IsClickable)
                {
                    DeselectButton();
                }
            });
        }

        BtnCard.onClick.AddListener(() =>
        {  //-plane card button
            if (IsClickable)
            {
                // All state is updated before the callback, so GamePlayObj.BtnCardClickCallback
                // already sees the card tagged and IsSelected true.
                tag = "CARD_SELECTED";
                IsSelected = true;
                BtnCard.gameObject.SetActive(false);
                if (BtnCardUp != null)
                {
                    BtnCardUp.gameObject.SetActive(true);
                }
                GamePlayObj.BtnCardClickCallback(this);
            }
        });
    }
    //Actions than works with the main functions below
    public void DeselectButton()
    {
        // Unlike Reset, this changes the tag and reports the deselection to GamePlayObj after the
        // state has been restored.
        tag = "CARD_NOT_SELECTED";
        IsSelected = false;
        BtnCard.gameObject.SetActive(true);
        if (BtnCardUp != null)
        {
            BtnCardUp.gameObject.SetActive(false);
        }
        GamePlayObj.BtnCardUpClickCallback(this);
    }

    //Main functions complaint with Unity Events
    //Create Card
    //Clone Card
    //GetArea
    //Animations
    //etc

    /// <summary>
    /// LOAD PREFAB
    /// </summary>
    /// <returns></returns>
    public static Card Create()
    {
        GameObject loadedCard = KpCommon_Mono_Functions.LoadPrefab("Image-Card");
        // Instantiating the prefab's Card component copies its whole GameObject; scale is forced
        // to 1 and z to 0 so the card lies flat in the UI plane.
        Card cardMono = Instantiate(loadedCard.GetComponent<Card>());
        cardMono.transform.localScale = new Vector3(1, 1, 1);
        cardMono.transform.position = new Vector3(cardMono.transform.position.x, cardMono.transform.position.y, 0);
        return cardMono;
    }

    public static Card Clone(Card pCard)
    {
        GameObject loadedCard = KpCommon_Mono_Functions.LoadPrefab("Image-Card");
        Card cardMono = Instantiate(loadedCard.GetComponent<Card>());
        cardMono.transform.localScale = new Vector3(1, 1, 1);
        // Unlike Create, z is left as it is; the model is applied through SetCardModel so sprites
        // and joker marks match the source card.
        cardMono.SetCardModel(pCard.cardModel);
        return cardMono;
    }


    /// <summary>
    /// when not parented get the current parent object
    /// </summary>
    public CardGroupContainer GetParent()
    {
        // Expects the card to sit two levels below a CardGroupContainer; returns null if that
        // grandparent has no such component.
        return transform.parent.parent.gameObject.GetComponent<CardGroupContainer>();
    }

    public void StartGlowAnim()
    {
        ImgGlow.gameObject.SetActive(true);
        ImgGlow.GetComponent<Animator>().enabled = true;
        ImgGlow.GetComponent<Animator>().Play("GlowAnim");
    }

    public void StopAnim()
    {
        ImgGlow.GetComponent<Animator>().enabled = false;
        ImgGlow.gameObject.SetActive(false);
    }

    /// <summary>
    /// Restores the unselected look and stops the glow without calling GamePlayObj and without
    /// changing the tag.
    /// </summary>
    public void Reset()
    {
        StopAnim();
        IsSelected = false;
        BtnCard.gameObject.SetActive(true);
        if (BtnCardUp != null)
        {
            BtnCardUp.gameObject.SetActive(false);
        }
    }

    public Vector3 GetCardPosition()
    {
        return this.transform.position;
    }

    public void SetCardModel(GameTableResponse.CardModel pCardModel)
    {
        cardModel = pCardModel;
        // The sprite is loaded once and put on both buttons, so the selected and unselected states
        // show the same face.
        Sprite cardSprite = pCardModel.LoadCard();
        if (BtnCard != null)
        {
            BtnCard.GetComponent<Image>().sprite = cardSprite;
        }

        if (BtnCardUp != null)
        {
            BtnCardUp.GetComponent<Image>().sprite = cardSprite;
        }

        // The two cut-joker images are shown or hidden together, and only when ImgCutJoker1 is
        // assigned.
        if (ImgCutJoker1 != null)
        {
            if (pCardModel.isCutJoker)
            {
                ImgCutJoker1.gameObject.SetActive(true);
                ImgCutJoker2.gameObject.SetActive(true);
            }
            else
            {
                ImgCutJoker1.gameObject.SetActive(false);
                ImgCutJoker2.gameObject.SetActive(false);
            }
        }

    }

    public void HoldCurrentParent()
    {
        PreviousParent = transform.parent;
    }

    public void UndoParenting()
    {
        transform.SetParent(PreviousParent);
    }

    public void ShowLoader()
    {
        ImgLoader.gameObject.SetActive(true);
    }

    public void HideLoader()
    {
        ImgLoader.gameObject.SetActive(false);
    }




}
