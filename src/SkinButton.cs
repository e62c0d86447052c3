/*
 * Paints a push button from state images instead of the system look. The mouse, focus and enabled
 * handlers record the visual state in controlState before calling the base handler. OnPaint then
 * reads that state and stretches the matching background image over the client area, or draws a
 * grey rounded box when the button is disabled. After the background, OnPaint draws the optional
 * icon and the text. Their rectangles come from CalculateRect, and the text alignment flags come
 * from ToTextFormatFlags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using SkinControl;
namespace SkinControl
{
    /// <summary>
    /// 外观按钮类。
    /// </summary>
    public class SkinButton : Button
    {
        /// <summary>
        /// There is one background per state except Disabled, which DrawDisabled draws instead.
        /// </summary>
        Image imageBackNormal;//正常图片。
        Image imageBackHighlight;//高亮图片。
        Image imageBackFocus;//聚焦图片。
        Image imageBackDown;//按下图片。

        /// <summary>
        /// The state starts as Normal and is written by the event handlers. OnPaint reads it and
        /// forces it to Disabled whenever the button is not enabled.
        /// </summary>
        SkinControlState controlState = SkinControlState.Normal;//皮肤控件状态。
        Font font;//字体。

        /// <summary>
        /// 构造函数。
        /// </summary>
        public SkinButton()
        {
            //加载图片和字体。
            this.imageBackNormal = RenderHelper.GetImageFormResourceStream("button/Resources/button_noraml.png");
            this.imageBackHighlight = RenderHelper.GetImageFormResourceStream("button/Resources/button_highlight.png");
            this.imageBackFocus = RenderHelper.GetImageFormResourceStream("button/Resources/button_focus.png");
            this.imageBackDown = RenderHelper.GetImageFormResourceStream("button/Resources/button_down.png");
            this.font = new Font("微软雅黑", 9);

            InitStyles();

            this.Font = this.font;
            // The default size is 68x23; the layout examples below use it.
            this.Size = new Size(68, 23);

        }

        #region 代码

        /// <summary>
        /// 图像的宽度。
        /// </summary>
        private int ImageWidth
        {
            get
            {
                if (this.Image == null)
                {
                    return 16;
                }
                else
                {
                    // Only the width is used, and CalculateRect uses it for both sides, so the
                    // icon is scaled into a square of its width.
                    return this.Image.Width;
                }
            }
        }

        #endregion

        #region 事件


        /// <summary>
        /// 鼠标移入事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            //鼠标移入的时候该变状态为激活。
            this.controlState = SkinControlState.Highlight;

            //调用父类的方法。
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// 鼠标移出事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving while highlighted keeps the focus look if the button has focus, and a Focus
            // state stays Focus. Every other state, including Down, falls back to Normal.
            if (this.controlState == SkinControlState.Highlight && this.Focused)
            {
                this.controlState = SkinControlState.Focus;
            }
            else if (this.controlState == SkinControlState.Focus)
            {
                this.controlState = SkinControlState.Focus;
            }
            else
            {
                //鼠标移出的时候该变状态为正常。
                this.controlState = SkinControlState.Normal;
            }

            //调用父类的方法。
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// 鼠标按下按键事件。
        /// </summary>
        /// <param name="mevent">事件参数。</param>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            //按下鼠标左键的时候该变状态为按下。
            if (mevent.Button == MouseButtons.Left)
            {
                // Only the left button changes the look; other buttons leave the state as it was.
                this.controlState = SkinControlState.Down;
            }
            //调用父类的方法。
            base.OnMouseDown(mevent);
        }

        /// <summary>
        /// 鼠标按键松开事件。
        /// </summary>
        /// <param name="mevent">事件参数。</param>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            //松开鼠标左键的时候在鼠标在控件上该变状态为激活,否则为聚焦。
            if (mevent.Button == MouseButtons.Left)
            {
                // The location is in client coordinates. Releasing inside the button gives
                // Highlight, and releasing after dragging off it gives Focus.
                if (this.ClientRectangle.Contains(mevent.Location))
                {
                    this.controlState = SkinControlState.Highlight;
                }
                else
                {
                    this.controlState = SkinControlState.Focus;
                }
            }

            //调用父类的方法。
            base.OnMouseUp(mevent);
        }

        /// <summary>
        /// 失去焦点事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected override void OnLostFocus(EventArgs e)
        {
            //失去焦点的时候该变状态为正常。
            this.controlState = SkinControlState.Normal;
            //调用父类的方法。
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Enabled属性改变事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // Re-enabling always resets to Normal, whatever the state was before the button was
            // disabled.
            if (this.Enabled)
            {
                this.controlState = SkinControlState.Normal;
            }
            else
            {
                this.controlState = SkinControlState.Disabled;
            }
            //调用父类的方法。
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// 绘制事件。
        /// </summary>
        /// <param name="pevent">绘制事件参数。</param>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            //先调用父类的事件。
            base.OnPaint(pevent);
            //得到画布。
            Graphics g = pevent.Graphics;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBilinear;

            Rectangle rectImage;//图片的绘制区。
            Rectangle rectText;//文字的绘制区。
            // Both rectangles are computed before the background is drawn, so the icon and text
            // can then be drawn over it.
            this.CalculateRect(out rectImage, out rectText);

            //没有启用的时候该变状态为禁用。
            if (!this.Enabled)
            {
                // This overrides any state a handler set, so a disabled button always paints
                // greyed.
                this.controlState = SkinControlState.Disabled;
            }
            switch (this.controlState)
            {
                case SkinControlState.Normal:
                    // The whole image is the source rectangle and the client area is the target,
                    // so the image is fitted to the button's current size.
                    RenderHelper.DrawImageWithNineRect(g, this.imageBackNormal,
                        this.ClientRectangle, new Rectangle(0, 0, this.imageBackNormal.Width, this.imageBackNormal.Height));
                    break;
                case SkinControlState.Highlight:
                    RenderHelper.DrawImageWithNineRect(g, this.imageBackHighlight,
                    this.ClientRectangle, new Rectangle(0, 0, this.imageBackHighlight.Width, this.imageBackHighlight.Height));
                    break;
                case SkinControlState.Focus:
                    RenderHelper.DrawImageWithNineRect(g, this.imageBackFocus,
                        this.ClientRectangle, new Rectangle(0, 0, this.imageBackFocus.Width, this.imageBackFocus.Height));
                    break;
                case SkinControlState.Down:
                    RenderHelper.DrawImageWithNineRect(g, this.imageBackDown,
                        this.ClientRectangle, new Rectangle(0, 0, this.imageBackDown.Width, this.imageBackDown.Height));
                    break;
                case SkinControlState.Disabled:
                    // The Disabled state has no image and is drawn as a gradient rounded box
                    // instead.
                    this.DrawDisabled(g);
                    break;
            }
            if (this.Image != null)
            {
                // The full icon is scaled into rectImage, which is a square of the icon's width.
                g.DrawImage(this.Image, rectImage, 0, 0, this.Image.Width, this.Image.Height, GraphicsUnit.Pixel);
            }
            // Disabled text uses the system grey-text colour instead of ForeColor.
            Color color = this.Enabled ? this.ForeColor : SystemColors.GrayText;
            // The flags combine TextAlign with right-to-left handling, so text is placed inside
            // rectText by the alignment setting.
            TextRenderer.DrawText(g, this.Text, this.Font, rectText, color,
                ToTextFormatFlags(this.TextAlign, this.RightToLeft == RightToLeft.Yes));
        }

        #endregion

        #region 方法、

        /// <summary>
        /// 释放资源。
        /// </summary>
        /// <param name="disposing">释放标志。</param>
        protected override void Dispose(bool disposing)
        {
            //判断是否释放。
            if (disposing)
            {
                //释放正常背景。
                if (this.imageBackNormal != null)
                {
                    // Each image and the font are disposed only when disposing is true; after
                    // that, all fields are nulled on both paths.
                    this.imageBackNormal.Dispose();
                }
                //释放高亮背景。
                if (this.imageBackHighlight != null)
                {
                    this.imageBackHighlight.Dispose();
                }
                //释放按下背景。
                if (this.imageBackDown != null)
                {
                    this.imageBackDown.Dispose();
                }
                //释放聚焦背景。
                if (this.imageBackFocus != null)
                {
                    this.imageBackFocus.Dispose();
                }
                //释放字体。
                if (this.font != null)
                {
                    this.font.Dispose();
                }
            }
            //清空正常背景。
            this.imageBackNormal = null;
            //清空高亮背景。
            this.imageBackHighlight = null;
            //清空聚焦背景。
            this.imageBackFocus = null;
            //清空按下背景。
            this.imageBackDown = null;
            //清空字体。
            this.font = null;
            //调用父类的方法。
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化样式。
        /// </summary>
        private void InitStyles()
        {
            //启用自定义绘制。
            this.SetStyle(ControlStyles.UserPaint, true);
            //绘制的时候双缓冲。
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            //双缓冲。
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            //当控件大小发生变化是，重绘控件。
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            //颜色是透明的。
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            //更新样式。
            this.UpdateStyles();
        }

        /// <summary>
        /// 计算绘制区。
        /// </summary>
        private void CalculateRect(out Rectangle imageRect, out Rectangle textRect)
        {
            // Both rectangles default to Empty so they are definitely assigned on every path.
            imageRect = Rectangle.Empty;
            textRect = Rectangle.Empty;
            if (this.Image == null)
            {
                // With no icon, the text box spans the full height with a 3-pixel margin on each
                // side, and imageRect stays Empty.
                textRect = new Rectangle(3, 0, this.Width - 6, this.Height);
                return;
            }
            switch (this.TextImageRelation)
            {
                case TextImageRelation.Overlay:
                    // In Overlay, the icon sits at the left, vertically centred, and the text box
                    // covers the whole width over it.
                    imageRect = new Rectangle(3, (this.Height - this.ImageWidth) / 2, this.ImageWidth, this.ImageWidth);
                    textRect = new Rectangle(3, 0, this.Width - 6, this.Height);
                    break;
                case TextImageRelation.ImageAboveText:
                    // For a 68x23 button with a 16-pixel icon, imageRect is (26, 3, 16, 16), whose
                    // Bottom is 19. The text box then starts at y = 19 with height 23 - 19 - 2 =
                    // 2.
                    imageRect = new Rectangle((this.Width - this.ImageWidth) / 2, 3, this.ImageWidth, this.ImageWidth);
                    textRect = new Rectangle(3, imageRect.Bottom, this.Width - 6, this.Height - imageRect.Bottom - 2);
                    break;
                case TextImageRelation.ImageBeforeText:
                    // The icon sits at x = 3, so its Right is 19 for a 16-pixel icon. The text
                    // starts 3 pixels later at x = 22, with width 68 - 19 - 6 = 43.
                    imageRect = new Rectangle(3, (this.Height - this.ImageWidth) / 2, this.ImageWidth, this.ImageWidth);
                    textRect = new Rectangle(imageRect.Right + 3, 0, this.Width - imageRect.Right - 6, this.Height);
                    break;
                case TextImageRelation.TextAboveImage:
                    // The icon sits 3 pixels above the bottom edge. The text box runs from y = 3
                    // down to the icon's top.
                    imageRect = new Rectangle((this.Width - this.ImageWidth) / 2, this.Height - this.ImageWidth - 3, this.ImageWidth, this.ImageWidth);
                    textRect = new Rectangle(0, 3, this.Width, imageRect.Y - 3);
                    break;
                case TextImageRelation.TextBeforeImage:
                    // The icon is placed 6 pixels from the right edge, at x = 68 - 16 - 6 = 46.
                    // The text fills from x = 3 up to the icon, giving width 43.
                    imageRect = new Rectangle(this.Width - this.ImageWidth - 6, (this.Height - this.ImageWidth) / 2, this.ImageWidth, this.ImageWidth);
                    textRect = new Rectangle(3, 0, imageRect.X - 3, this.Height);
                    break;
            }
            if (this.RightToLeft == RightToLeft.Yes)
            {
                // Each rectangle is mirrored about the control's width. For example, imageRect at
                // x = 3 with width 16 has Right 19, so it moves to x = 68 - 19 = 49.
                imageRect.X = this.Width - imageRect.Right;
                textRect.X = this.Width - textRect.Right;
            }
        }

        /// <summary>  
        /// 当不可用时绘制按钮【灰化】。  
        /// </summary>  
        /// <param name="grfx">GDI+绘图平面，DrawDisabled方法将在该平面上绘制。</param>  
        private void DrawDisabled(Graphics grfx)
        {
            int corner = 4;
            // The height is reduced by 1 so that the bottom edge of the outline falls inside the
            // client area.
            using (GraphicsPath path = RenderHelper.CreateRoundPath(new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height - 1), corner))
            {
                using (Pen pen = new Pen(Color.FromArgb(156, 165, 177)))
                {
                    grfx.DrawPath(pen, path);
                }
                // The fill is inset 1 pixel inside the outline and shades vertically from a
                // lighter to a slightly darker colour.
                Rectangle rectBody = new Rectangle(this.ClientRectangle.X + 1, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - 2, this.ClientRectangle.Height - 2 - 1);
                using (GraphicsPath innerPath = RenderHelper.CreateRoundPath(rectBody, corner))
                {
                    using (LinearGradientBrush brush = new LinearGradientBrush(rectBody, Color.FromArgb(247, 252, 254), Color.FromArgb(230, 240, 243), LinearGradientMode.Vertical))
                    {
                        grfx.FillPath(brush, innerPath);
                    }
                }
            }
        }

        /// <summary>  
        /// 通过 ContentAlignment（控件上内容的对齐方式）来得到 TextFormatFlags（文本格式）的枚举值。  
        /// 主要是用于文本的绘制，采用了 API 函数 DrawText，先绘制到 IDC 上，  
        /// 然后再将设备场景【IDC】绘制到控件上，实现文本的绘制。  
        /// 所以需要将 ContentAlignment 和 TextFormatFlags 这两个枚举对应起来，  
        /// 实现文本在控件上的对齐方式。  
        /// </summary>  
        /// <param name="align">ContentAlignment属性设置的对齐方式。</param>  
        /// <param name="rightToLeft">指示是否文本向右对齐。</param>  
        /// <returns>绘制时的对齐方式。</returns>  
        internal static TextFormatFlags ToTextFormatFlags(ContentAlignment align, bool rightToLeft)
        {
            //不包括 TextFormatFlags.NoPadding，去掉填充。  
            TextFormatFlags textFormatFlags = TextFormatFlags.SingleLine | TextFormatFlags.WordBreak;//SingleLine表示单行输出  
            //判断是否文本右对齐  
            if (rightToLeft)
            {
                // Right-to-left adds right alignment before the switch; the switch can then add
                // further flags on top.
                textFormatFlags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }
            // Left alignments add no horizontal flag and Top alignments add no vertical flag,
            // because left and top are the defaults. TopLeft ORs in Default, which is zero.
            switch (align)
            {
                case ContentAlignment.BottomCenter:
                    textFormatFlags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.BottomLeft:
                    textFormatFlags |= TextFormatFlags.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    textFormatFlags |= TextFormatFlags.Bottom | TextFormatFlags.Right;
                    break;
                case ContentAlignment.MiddleCenter:
                    textFormatFlags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleLeft:
                    textFormatFlags |= TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleRight:
                    textFormatFlags |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.TopCenter:
                    textFormatFlags |= TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopLeft:
                    textFormatFlags |= TextFormatFlags.Default;
                    break;
                case ContentAlignment.TopRight:
                    textFormatFlags |= TextFormatFlags.Right;
                    break;
            }
            return textFormatFlags;
        }
        #endregion
    }
}
