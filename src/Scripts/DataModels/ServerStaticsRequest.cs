/*
 * Serializable request carrying userId and userName, both empty strings until set.
 */
using System;

[Serializable]
public class ServerStaticsRequest : BaseDataModel
{
    public string userId = "";
    public string userName = "";
}
