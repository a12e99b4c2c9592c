/*
 * Empty request model for the app version query; it carries no fields.
 */
using System;
using UnityEngine;

[Serializable]
public class AppVersionRequest : BaseDataModel
{ 
}
