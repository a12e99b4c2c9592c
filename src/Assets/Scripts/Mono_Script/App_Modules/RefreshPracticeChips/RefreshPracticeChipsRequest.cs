/*
 * Practice-chip refresh request holding a user id and a user name, both empty strings by default.
 */
using UnityEngine;
using System;

 


using Sfs2X.Entities.Data;

[System.Serializable]
public class RefreshPracticeChipsRequest : BaseDataModel
{
    public string userId = "";
    public string userName = "";
    
}
