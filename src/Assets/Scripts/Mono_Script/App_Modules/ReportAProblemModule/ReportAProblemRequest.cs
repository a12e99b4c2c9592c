/*
 * Problem report request; ToSFSObj copies the name, email, user id, issue type and comment into an
 * SFSObject under upper-case keys. Unlike the other requests, its method is named ToSFSObj, and
 * its fields have no defaults.
 */
using UnityEngine;

using Sfs2X.Entities.Data;

[System.Serializable]
public class ReportAProblemRequest : BaseDataModel
{
	public string name;
	public string email;
	public string userId;
	public string issueType;
	public string comment;

	public ISFSObject ToSFSObj() {
		var isfsobject = new Sfs2X.Entities.Data.SFSObject ();

		isfsobject.PutUtfString ("NAME", name);
		isfsobject.PutUtfString ("EMAIL", email);
		isfsobject.PutUtfString ("USER_ID", userId);
		isfsobject.PutUtfString ("ISSUE_TYPE", issueType);
		isfsobject.PutUtfString ("COMMENT", comment);

		return isfsobject;
	}
}
