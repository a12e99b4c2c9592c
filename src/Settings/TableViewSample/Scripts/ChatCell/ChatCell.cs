/*
 * Table view cell holding the Text that shows one chat message; its highlight, selection and
 * display hooks and its Unity callbacks are empty.
 */
using Assets.Scripts.TableView;
using UnityEngine;
using UnityEngine.UI;

public class ChatCell : TableViewCell
{
    public Text txtMsg;

	public override string ReuseIdentifier
	{
		get { return "GiftItemCell"; }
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

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
