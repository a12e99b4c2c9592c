/*
 * Holds the Text element that shows a speech bubble's message.
 */
using UnityEngine;
using UnityEngine.UI;
public class TextBuble : MonoBehaviour
{
	public Text TxtMsg;
}
