/*
 * Serializable response whose only field, totalOnlinePlayers, is kept as text.
 */
using System;

[Serializable]
public class ServerStaticsResponse : BaseDataModel
{
    public string totalOnlinePlayers;
}
