/*
 * Empty request model for asking for the chat item list.
 */
using System;
using UnityEngine;

[Serializable]
public class ChatItemListRequest : BaseDataModel
{
}
