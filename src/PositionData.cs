/*
 * Pairs a Unity Vector3 position with a modeState string. The class derives from AbstractStruct
 * rather than the config base the other tables use.
 */
using UnityEngine;
using System;

/// <summary>
///position_
/// </summary>
public class PositionData : AbstractStruct
{

    public PositionData()
    {
    }

    #region 属性


    public Vector3 Position { get; set; }
    public String modeState { get; set; }

    #endregion
}
