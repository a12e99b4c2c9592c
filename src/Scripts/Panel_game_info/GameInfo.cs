/*
 * Fills a game-details panel once, in Start, from the table's game settings and the live game
 * state, and closes the panel when OK is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameInfo : BaseGame
{
    public Button BtnOk;
    public Text TxtGameType;
    public Text TxtGameVariant;
    public Text TxtTblId;
    public Text TxtGameId;
    public Text TxtNumberOfDecks;
    public Text TxtTurnTime;
    public Text TxtTurnMaxTime;
    public Text TxtTurnExtraMaxTime;
    public Text TxtEntryFee;
    public Text TxtDrop;
    public Text TxtDropMid;
    public Text TxtDropFull;
    public Text TxtPointValueTitle;
    public Text TxtPointValue;
    public Text TxtBonusTime;

    public GameListResponse.ResponsePacket gameDetails;

    public GamePlay gamePlay;



    // Start is called before the first frame update
    void Start()
    {
        BtnOk.onClick.AddListener(() => {

            Hide(true);
        });

        TxtGameType.text = gameDetails.gameType;
        TxtTblId.text = gamePlay.TableId;
        TxtNumberOfDecks.text = gameDetails.numberOfDeck;
        // The entry fee is shown with a rupee sign in front.
        TxtEntryFee.text = "₹ " + gameDetails.getEntryFee();
        TxtDrop.text = gameDetails.dropCount;
        TxtDropMid.text = gameDetails.middleDropCount;
        TxtDropFull.text = gameDetails.fullDropCount;

        // The variant depends on gameSubType: Points with 13 cards gives "13 Cards - Points
        // Rummy", Pool with poolGameType 101 gives "101 Pool - Pool Rummy", and any other subtype
        // leaves the prefix empty, giving " - X Rummy".
        string GameVariant = "";
        if (gameDetails.gameSubType.Equals("Points"))
        {
            GameVariant = gameDetails.numberOfCards + " Cards";

            TxtPointValue.text = gameDetails.pointValue.ToString();
        }
        else if (gameDetails.gameSubType.Equals("Pool"))
        {
            GameVariant = gameDetails.poolGameType + " Pool";
        }
        else if (gameDetails.gameSubType.Equals("Deals"))
        {
            GameVariant = gameDetails.deals + " Deals";
        }
        TxtGameVariant.text = GameVariant + " - "+ gameDetails.gameSubType + " Rummy";

        // Only Points games show a point value; every other subtype shows the prize after
        // deduction under a Pool Prize title.
        if (gameDetails.gameSubType.Equals("Points"))
        {
            TxtPointValueTitle.text = "Point Value";
            TxtPointValue.text = gameDetails.pointValue.ToString();
        }
        else
        {
            TxtPointValueTitle.text = "Pool Prize";
            TxtPointValue.text = gameDetails.prizeAfterDeduction;
        }


        // Both the response and its live game must exist before the id is read; otherwise 0 is
        // shown.
        if (gamePlay.GameTableObj.GameTableResponse != null && gamePlay.GameTableObj.GameTableResponse.responsePacket.liveGame != null)
        {
            TxtGameId.text = gamePlay.GameTableObj.GameTableResponse.responsePacket.liveGame.gameId;
        }
        else
        {
            TxtGameId.text = "0";
        }
    }

}
