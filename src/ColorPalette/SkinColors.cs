/*
 * Holds shared theme colours as static fields. The border and gradient colours are derived from
 * BaseColor once, when the type initializes, so later changes to BaseColor do not update them.
 */
using System.Drawing;
using SkinControl;

namespace ColorPalette
{
    /// <summary>
    /// 包含了所有可以具有不同颜色的皮肤控件，设置颜色即皮肤。
    /// </summary>
    internal class SkinColors
    {
        public static Color BaseColor = Color.LightBlue;
        public static Color BorderColor = RenderHelper.GetColor(BaseColor, 255, -63, -11, 23);
        public static Color GradientColor = RenderHelper.GetColor(BaseColor, 255, -100, -44, 1);
    }
}
