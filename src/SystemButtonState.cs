/*
 * Names system button pointer states, numbered 0 to 3 in declaration order.
 */
namespace SkinControl
{
    //系统按钮状态
    public enum SystemButtonState
    {
        Normal,
        HighLight,
        Down,
        DownLeave
    }
}
