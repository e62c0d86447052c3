/*
 * Names four slide directions; unassigned values run 0 to 3 in declaration order.
 */
namespace SkinControl.SkinControl.SkinControls.SkinSlider
{
    //向上、向下、向左、向右
    public enum AnimationStyle
    {
        UpDown,
        LeftRight,
        DownUp,
        RightLeft,
    }
}
