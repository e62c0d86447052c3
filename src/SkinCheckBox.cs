/*
 * Draws a check box entirely by itself. The mouse and enabled overrides record a visual state in
 * one shared field, and painting reads that field to pick one of three box looks. Each paint first
 * works out a box rectangle and a caption rectangle from CheckAlign, Width, Height and
 * RightToLeft. It then draws the box, stretches the check-mark image into it when ticked, and
 * draws the caption with text flags built from TextAlign. The image and the default font are
 * created in the constructor and released in Dispose, and painting relies on the image until then.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using ColorPalette;


namespace SkinControl
{
    public class SkinCheckBox : CheckBox
    {
        #region Variables

        /// <summary>
        /// Visual state written by the mouse and enabled handlers and read by OnPaint; until a
        /// handler sets it, it holds the enum's zero value.
        /// </summary>
        private SkinControlState CUSTOMSTATE;
        /// <summary>
        /// Check-mark image stretched into the box whenever Checked; loaded once per instance and
        /// disposed with the control.
        /// </summary>
        private Image CheckImage = null;
        private Font myFont;

        /// <summary>
        /// ContentAlignment members are single bits, so AND-ing CheckAlign with these masks tells
        /// whether the box sits in the right or left column; center alignments match neither.
        /// </summary>
        private static readonly ContentAlignment anyRight = ContentAlignment.BottomRight | ContentAlignment.MiddleRight | ContentAlignment.TopRight;
        private static readonly ContentAlignment anyLeft = ContentAlignment.BottomLeft | ContentAlignment.MiddleLeft | ContentAlignment.TopLeft;

        #endregion

        #region Constructor

        public SkinCheckBox()
        {
            CheckImage = RenderHelper.GetImageFormResourceStream("SkinControl.Resources.checkbox_check.png");
            myFont = new Font("Microsoft Sans Serif", 9.0f);

            // Styles must be set before BackColor is made transparent, because WinForms accepts a
            // transparent back color only once SupportsTransparentBackColor is on.
            SetStyles();
            this.BackColor = Color.Transparent;


            this.Font = myFont;

        }

        #endregion

        #region Properties
        [Description("Controls how the ImageButton will handle image placement and control sizing.")]
        protected virtual int CheckRectWidth
        {
           
            // Box side in pixels; every layout offset below is derived from it, so overriding it
            // moves box and caption together.
            get { return 13; }
        }
        #endregion

        #region Event
        protected override void OnMouseEnter(EventArgs e)
        {
            CUSTOMSTATE = SkinControlState.Highlight;
            base.OnMouseEnter(e);

        }
        protected override void OnMouseLeave(EventArgs e)
        {
            CUSTOMSTATE = SkinControlState.Normal;
            base.OnMouseLeave(e);
        }
        protected override void OnMouseDown(MouseEventArgs mevent)
        {

            // Only the left button gives the pressed look; other buttons leave the state
            // unchanged.
            if (mevent.Button == MouseButtons.Left)
            {
                CUSTOMSTATE = SkinControlState.Down;
            }
            base.OnMouseDown(mevent);
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {

            if (mevent.Button == MouseButtons.Left)
            {
                // Releasing outside the control after dragging away returns to the plain look
                // instead of hover.
                if (this.ClientRectangle.Contains(mevent.Location))
                {
                    CUSTOMSTATE = SkinControlState.Highlight;
                }
                else
                {
                    CUSTOMSTATE = SkinControlState.Normal;
                }
            }
            base.OnMouseUp(mevent);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            if (this.Enabled)
            {
                CUSTOMSTATE = SkinControlState.Normal;
            }
            else
            {
                CUSTOMSTATE = SkinControlState.Disabled;
            }
            base.OnEnabledChanged(e);
        }
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            base.OnPaintBackground(pevent);

            var g = pevent.Graphics;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            Rectangle checkRectangle;
            Rectangle labelRectangle;

            GetImageAndLabelRectangles(out checkRectangle, out labelRectangle);

            // A disabled control always paints the disabled look here, even if a hover or pressed
            // state is still stored.
            if (!this.Enabled)
            {
                CUSTOMSTATE = SkinControlState.Disabled;
            }
            // Pressed shares the hover look; Focus and any unlisted state fall back to the plain
            // box.
            switch (CUSTOMSTATE)
            {
                case SkinControlState.Highlight:
                case SkinControlState.Down:
                    DrawCheckHighlight(g, checkRectangle);
                    break;
                case SkinControlState.Disabled:
                    DrawCheckDisable(g, checkRectangle);
                    break;
                case SkinControlState.Normal:
                case SkinControlState.Focus:
                default:
                    DrawCheck(g, checkRectangle);
                    break;
            }

            // Caption colour follows Enabled and is greyed when disabled; the rectangle and flags
            // come from the layout and alignment helpers.
            Color checkBoxColor = (this.Enabled) ? this.ForeColor : SystemColors.GrayText;
            // Then draw text
            TextRenderer.DrawText(g, this.Text, this.Font, labelRectangle, checkBoxColor, GetTextFormatFlags(this.TextAlign, this.RightToLeft == RightToLeft.Yes));
        }
        #endregion

        #region 替代函数
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only when disposing is true; the fields are nulled in
            // either case.
            if (disposing)
            {  
                if (CheckImage != null)
                {
                    CheckImage.Dispose();
                }
                if (myFont != null)
                {
                    myFont.Dispose();
                }
            }
            //释放
            CheckImage = null;
            myFont = null;
            base.Dispose(disposing);
        }
        #endregion


        #region Private Method
        /// <summary>
        /// Plain look: white fill, a border in the palette base colour, and the check image scaled
        /// from its full pixel size into the box when Checked.
        /// </summary>
        private void DrawCheck(Graphics graphics, Rectangle rectangle)
        {
            graphics.FillRectangle(Brushes.White, rectangle);

            using (Pen pen = new Pen(SkinColors.BaseColor))
            {
                graphics.DrawRectangle(pen, rectangle);
            }

            if (Checked)
            {
                graphics.DrawImage(CheckImage, rectangle, 0, 0, CheckImage.Width, CheckImage.Height, GraphicsUnit.Pixel);

            }
        }

        /// <summary>
        /// Draws the plain box, overdraws its border in the gradient colour, then widens the
        /// rectangle by one pixel on every side for an outer border. A 13-pixel box at (1,3) gets a
        /// ring at (0,2) that is 15 by 15. Inflate changes only this method's copy of the
        /// rectangle.
        /// </summary>
        private void DrawCheckHighlight(Graphics graphics, Rectangle rectangle)
        {
            DrawCheck(graphics, rectangle);

            using (Pen pen = new Pen(SkinColors.GradientColor))
            {
                graphics.DrawRectangle(pen, rectangle);

                rectangle.Inflate(1, 1);
                pen.Color = SkinColors.BorderColor;
                graphics.DrawRectangle(pen, rectangle);
            }

        }

        /// <summary>
        /// The disabled look skips the white fill, so the background shows through a grey outline;
        /// the check image is still drawn when Checked.
        /// </summary>
        private void DrawCheckDisable(Graphics graphics, Rectangle rectangle)
        {
            graphics.DrawRectangle(SystemPens.ControlDark, rectangle);

            if (Checked)
            {
                graphics.DrawImage(CheckImage, rectangle, 0, 0, CheckImage.Width, CheckImage.Height, GraphicsUnit.Pixel);
            }
        }
        #endregion

        #region Private Util method copy from winform's CheckBoxBaseAdapter
        private void SetStyles()
        {
            // UserPaint routes all drawing through OnPaint, double buffering avoids flicker, and
            // ResizeRedraw repaints the whole control when it is resized.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
        }

        /// <summary>
        /// Three layouts: box on the left edge with the caption to its right, box on the right edge
        /// with the caption to its left, or box centred with the caption across the width. Reading
        /// direction mirrors the side, so a left CheckAlign with RightToLeft on puts the box at the
        /// right.
        /// </summary>
        private void GetImageAndLabelRectangles(out Rectangle checkRectangle, out Rectangle labelRectangle)
        {
            checkRectangle = new Rectangle(0, 0, CheckRectWidth, CheckRectWidth);
            labelRectangle = Rectangle.Empty;

            bool leftCheck = ((anyLeft & this.CheckAlign) != 0);
            bool rightCheck = ((anyRight & this.CheckAlign) != 0);
            bool rightToLeft = (this.RightToLeft == RightToLeft.Yes);
            if ((leftCheck && !rightToLeft) || (rightCheck & rightToLeft))
            {

                switch (this.CheckAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopRight: checkRectangle.Y = 2; break;
                    case ContentAlignment.MiddleLeft:
                    // With Height 20, a middle box gets Y = (20 - 13) / 2 = 3 and a bottom box
                    // gets Y = 20 - 13 - 2 = 5; top boxes sit 2 pixels down.
                    case ContentAlignment.MiddleRight: checkRectangle.Y = (this.Height - CheckRectWidth) / 2; break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomRight: checkRectangle.Y = this.Height - CheckRectWidth - 2; break;
                }
                checkRectangle.X = 1;// borderwitdh

                // The box at X 1 ends at Right 14, so the caption starts at 16 and, for Width 100,
                // is 100 - 14 - 4 = 82 wide.
                labelRectangle = new Rectangle(checkRectangle.Right + 2, 0,
                    this.Width - checkRectangle.Right - 4, this.Height);
            }
            else if ((rightCheck && !rightToLeft) || (leftCheck & rightToLeft))
            {
                switch (this.CheckAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopRight: checkRectangle.Y = 2; break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight: checkRectangle.Y = (this.Height - CheckRectWidth) / 2; break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomRight: checkRectangle.Y = this.Height - CheckRectWidth - 2; break;
                }
                // For Width 100 the box starts at 86, one pixel in from the right edge, and the
                // caption runs from 2 for 100 - 13 - 6 = 81 pixels, ending 3 pixels before the
                // box.
                checkRectangle.X = this.Width - CheckRectWidth - 1;// borderwitdh

                labelRectangle = new Rectangle(2, 0,
                    this.Width - CheckRectWidth - 6, this.Height);
            }
            else
            {
                // Reached for the Center alignments. TopCenter puts the caption below the box from
                // Y 17 with height Height - 19, BottomCenter keeps it above from Y 0, and
                // MiddleCenter lays box and caption over the full height.
                switch (this.CheckAlign)
                {
                    case ContentAlignment.TopCenter:
                        checkRectangle.Y = 2;
                        labelRectangle.Y = checkRectangle.Bottom + 2;
                        labelRectangle.Height = this.Height - CheckRectWidth - 6;
                        break;
                    case ContentAlignment.MiddleCenter:
                        checkRectangle.Y = (this.Height - CheckRectWidth) / 2;
                        labelRectangle.Y = 0;
                        labelRectangle.Height = this.Height;
                        break;
                    case ContentAlignment.BottomCenter:
                        checkRectangle.Y = this.Height - CheckRectWidth - 2;
                        labelRectangle.Y = 0;
                        labelRectangle.Height = this.Height - CheckRectWidth - 6;
                        break;
                }
                // Width 100 centres the box at X (100 - 13) / 2 = 43, and the caption keeps a
                // 2-pixel margin on each side.
                checkRectangle.X = (this.Width - CheckRectWidth) / 2;
                labelRectangle.X = 2;
                labelRectangle.Width = this.Width - 4;
            }
        }

        private static TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToLeft)
        {
            // Every alignment starts from these base flags; the switch only ORs in position bits.
            TextFormatFlags result = TextFormatFlags.SingleLine | TextFormatFlags.WordBreak;

            if (rightToLeft)
            {
                // Right-to-left adds Right before the switch runs, so even a Left alignment draws
                // right-aligned text in this mode.
                result |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }
            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                    result |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.BottomLeft:
                    result |= TextFormatFlags.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    result |= TextFormatFlags.Bottom | TextFormatFlags.Right;
                    break;
                case ContentAlignment.MiddleCenter:
                    result |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleLeft:
                    result |= TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleRight:
                    result |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.TopCenter:
                    result |= TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopLeft:
                    // Default is zero, so TopLeft adds nothing and the text sits top left unless
                    // right-to-left has already set Right.
                    result |= TextFormatFlags.Default;
                    break;
                case ContentAlignment.TopRight:
                    result |= TextFormatFlags.Right;
                    break;
            }
            return result;
        }

        #endregion
    }
}
