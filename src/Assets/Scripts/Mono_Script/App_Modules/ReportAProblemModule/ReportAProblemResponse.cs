/*
 * Reply to a problem report: an error code and a message.
 */
using System;

[Serializable]
public class ReportAProblemResponse : BaseDataModel
{
    public string errorCode;
    public string message;
}
