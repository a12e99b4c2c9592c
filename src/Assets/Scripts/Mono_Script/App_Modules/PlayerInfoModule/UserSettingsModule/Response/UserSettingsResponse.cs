/*
 * Server reply to a settings update, carrying only an error code.
 */
using System;

[Serializable]
public class UserSettingsResponse : BaseDataModel
{
    public string errorCode;
}
