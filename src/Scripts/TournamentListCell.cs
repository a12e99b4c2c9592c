/*
 * Renders one tournament as a reusable table-view row and sends its two button presses back to its
 * owner by row index. The owner sets index and the Join and Info callbacks, then calls SetData
 * with a response packet. SetData formats the dates, fee and seat counts, and picks the action
 * button's label, enabled state and tint from tournament_status. Start wires the buttons once and
 * reads index and the callbacks only at click time, so a recycled cell reports whatever index it
 * was last given. OnDisable drops both callbacks, so they must be set again after the cell is
 * re-enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.TableView;

public class TournamentListCell : TableViewCell
{
    public Action PlayButtonCallback;
    public Action DetailButtonCallback;

    public Text StartDate;
    public Text EndDate;
    public Text EntryFee;
    public Text RegisteredPlayers;
    public Text PrizeAmount;

    public Text tvHeader;
    public Text tvMessage;
    public Text tvRegStartTime;

    public Button BtnAction;
    public Button BtnDetails;
    public Slider sliderObj;

    public int index;
    public Action<int> InfoCallback;
    public Action<int> JoinCallback;

    void Start()
    {
        // The lambda reads index and JoinCallback when the button is clicked, not when it is
        // attached, so both can change after Start; a null callback turns the click into a no-op.
        BtnAction.onClick.AddListener(() =>
        {
            if (JoinCallback != null)
                JoinCallback(index);
        });
        BtnDetails.onClick.AddListener(() =>
        {
            if (InfoCallback != null)
                InfoCallback(index);
        });
    }

    /// <summary>
    /// A fixed key naming this kind of cell, and every instance returns the same value.
    /// </summary>
    public override string ReuseIdentifier
	{
		get { 
            return "TOURNAMENT_CELL"; 
        }
	}

	public override void SetHighlighted()
	{
	}

    public override void SetSelected()
	{
	}

    public override void Display()
	{
    }

    /// <summary>
    /// Each date is built by joining its date and time fields with a space and parsing the result
    /// with DateTime.Parse in the current culture, which throws FormatException on text it cannot
    /// read; max_players and number_of_registered_users must also parse as floats further down.
    /// </summary>
    public void SetData(TournamentListResponse.ResponsePacket model)
    {
        tvHeader.text = model.tournament_title;

        //yyyy-MM-dd hh:mm tt
        StartDate.text = "T. Start : " + DateTime.Parse(model.tournament_start_date+" "+ model.tournament_start_time).ToString("yyyy-MM-dd hh:mm tt");
        tvRegStartTime.text = "Reg. Start : " + DateTime.Parse(model.registration_start_date + " " + model.registration_start_time).ToString("yyyy-MM-dd hh:mm tt");
        EndDate.text = "Reg. End : " + DateTime.Parse(model.registration_end_date + " " + model.registration_end_time).ToString("yyyy-MM-dd hh:mm tt");

        // Entry type is compared after lowering its case, so "FREE" and "Free" both show Entry :
        // Free; any other value shows entry_value as a fee.
        if (model.entry_type.ToLower().Equals("free"))
        {
            EntryFee.text = "Entry : Free";
        }
        else
        {
            EntryFee.text = "Entry : RS " + model.entry_value;
        }

        RegisteredPlayers.text = "Seats : " + model.number_of_registered_users + "/" + model.max_players;
        PrizeAmount.text = "Rs " + model.expected_prize_amount;

        // The slider shows how full the seats are: with max_players "6" and 4 registered users,
        // the range is 0 to 6 and the value is 4.
        sliderObj.minValue = 0;
        sliderObj.maxValue = float.Parse(model.max_players);
        sliderObj.value = float.Parse(model.number_of_registered_users);
        
        Text textObj = BtnAction.GetComponentInChildren<Text>();
        // Status strings are matched exactly and case-sensitively; an unmatched status leaves the
        // button label, enabled flag and message as the previous data set them, which shows
        // through when a cell is reused.
        if (model.tournament_status.Equals("Created"))
        {
            textObj.text = "Coming Soon";
            BtnAction.enabled = false;
            tvMessage.text = "Registration will start soon!";
        }
        else if (model.tournament_status.Equals("Registration_Start"))
        {
            BtnAction.enabled = true;

            // While registration is open, a user who has not joined sees Waitlist or Join Now
            // depending on the waiting-list flag, and a joined user sees Unjoin Now whatever that
            // flag is.
            if (model.is_waiting_list && !model.is_joined)
            {
                textObj.text = "Waitlist";
            }
            else if (!model.is_waiting_list && !model.is_joined)
            {
                textObj.text = "Join Now";
            }
            else if (model.is_joined)
            {
                textObj.text = "Unjoin Now";
            }else{
                BtnAction.enabled = false;
            }

            tvMessage.text = "Registration has been started";
        }
        else if (model.tournament_status.Equals("Registration_Closed"))
        {
            textObj.text = "Take seat";
            BtnAction.enabled = false;
            tvMessage.text = "Registration has been closed";
        }
        else if (model.tournament_status.Equals("Running"))
        {
            BtnAction.enabled = true;

            if (model.is_joined)
            {
                textObj.text = "Take seat";
            }else{
                BtnAction.enabled = false;
                textObj.text = "Running";
            }

            tvMessage.text = "Tournament is running";
        }
        else if (model.tournament_status.Equals("Completed"))
        {
            BtnAction.enabled = false;
            textObj.text = "Completed";
            tvMessage.text = "Tournament has been completed";
        }
        else if (model.tournament_status.Equals("Rejected"))
        {
            BtnAction.enabled = false;
            textObj.text = "Rejected";
            tvMessage.text = "Tournament has been rejected";
        }

        // The tint follows whatever enabled state the status branch left: one color for a disabled
        // button and another for an enabled one.
        if (!BtnAction.enabled){
            BtnAction.GetComponent<Image>().color = "#747474".ToColor();
        }else{
            BtnAction.GetComponent<Image>().color = "#FFFFFF".ToColor();
        }
    }


    void changeDate(){
        print(DateTime.Parse("2018-12-16 11:00:00").ToString("yyyy-MM-dd hh:mm tt"));
    }

    /// <summary>
    /// Clearing the callbacks here stops a hidden or recycled cell from calling back into its
    /// previous owner.
    /// </summary>
    void OnDisable(){
        JoinCallback = null;
        InfoCallback = null;
    }

}
