/*
 * Holds one window class style flag, used to request drop-shadow windows.
 */
namespace SkinControl
{
    public enum ClassStyle
    {
        CS_DropSHADOW = 0x00020000,
    }
}
