/*
 * Extension so a colour string can call ToColor() itself, via KpCommon_Mono_Functions.ToColor.
 */
using System;
using UnityEngine;

public static class ColorExtensions
{
    public static Color ToColor(this String color)
    {
        return KpCommon_Mono_Functions.ToColor(color);
    }
}
