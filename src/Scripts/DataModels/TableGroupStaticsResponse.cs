/*
 * Serializable response holding a token and totalActivePlayers, both kept as strings.
 */
using System;

[Serializable]
public class TableGroupStaticsResponse : BaseDataModel
{
    public string token;
    public string totalActivePlayers;
}
