/*
 * Holds one row of model animation settings: model and clip names, a FirstFrame to LastFrame
 * range, looping and lock flags for rotation, Y and XZ, and a callback name. The static
 * constructor fixes the data path once.
 */
using System;
/// <summary>
///Model_Animation_Data_
/// </summary>
public class ModelAnimationData : ConfigDataT<ModelAnimationData>
{
    public static readonly string fileName;

    static ModelAnimationData()
    {
        fileName = "Data/XML/ModelAnimationData";
    }

    public ModelAnimationData()
    {
    }

    #region 属性

    public String ModelId { get; set; }
    public String ModelName { get; set; }
    public String AnimationName { get; set; }
    public int FirstFrame { get; set; }
    public int LastFrame { get; set; }
    public bool Loop { get; set; }
    public bool LockRotation { get; set; }
    public bool LockY { get; set; }
    public bool LockXZ { get; set; }
    public String GetCallBack { get; set; }

    #endregion
}
