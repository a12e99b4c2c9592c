/*
 * Base for data models; it passes JSON conversion in both directions to KpCommon_Functions
 * helpers.
 */
using System;
using UnityEngine;

public class BaseDataModel
{
    public string ToJson(object pObj)
    {
        return KpCommon_Functions.ToJsonString(pObj);
    }
    public static object ToObj_FromJson(string pJson , Type pType)
    {
        return KpCommon_Functions.ToObj_FromJson(pJson, pType);
    }
}
