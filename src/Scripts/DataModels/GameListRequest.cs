/*
 * Game list request carrying a username and a password.
 */
using System;
using UnityEngine;

[Serializable]
public class GameListRequest : BaseDataModel {
    public string username;
    public string password;
}
