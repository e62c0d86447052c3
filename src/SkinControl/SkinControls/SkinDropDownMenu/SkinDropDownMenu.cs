/*
 * Draws a clickable header with a text label and, while open, a column of item rows painted
 * straight onto the parent form below it. Each click flips the open state and repaints. OnPaint
 * draws the background image and centred text. When open, it spaces items ItemHeigth apart, stores
 * each row's rectangle on its item, and fills and labels it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SkinControl.SkinControl.SkinControls.SkinDropDownMenu
{
    public class SkinDropDownMenu : Control
    {
        private string _text;
        private int _itemHeigth;
        private List<SkinDropDownMenuItem> _items;
        private int _leftPadding;
        
        private Image _arrowLeft2;
        private Image _arrowLeft3;
        /// <summary>
        /// True while the item rows are shown; only mouse clicks change it.
        /// </summary>
        private bool _isOpen;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public int ItemHeigth
        {
            get { return _itemHeigth; }
            set { _itemHeigth = value; }
        }

        public List<SkinDropDownMenuItem> Items
        {
            get { return _items; }
            set { _items = value; Invalidate(); }
        }

        /// <summary>
        /// Double buffering avoids flicker, and ResizeRedraw repaints the header on every resize.
        /// </summary>
        private void SetStyles()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
        }

        public SkinDropDownMenu()
        {
            _arrowLeft2 = RenderHelper.GetImageFormResourceStream("SkinControl.Image.Icons.arrowLeft2.png");
            _arrowLeft3 = RenderHelper.GetImageFormResourceStream("SkinControl.Image.Icons.arrowLeft3.png");
            
            SetStyles();
        }

        protected override void OnMouseClick(MouseEventArgs mevent)
        {
            base.OnMouseClick(mevent);
            if (_isOpen)
            {
                _isOpen = false;
                // The rows lie on the form, outside this control, so the form repaints to clear them.
                FindForm().Invalidate();
            }
            else { _isOpen = true; }

            // The header repaints in both states; opening relies on this to draw the rows.
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs mevent)
        {
        }

        public int LeftPadding
        {
            get { return _leftPadding; }
            set { _leftPadding = value; }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (this.BackgroundImage != null)
            {
                pe.Graphics.DrawImage(this.BackgroundImage, new Rectangle(0, 0, this.Width, this.Height));
            }

            SolidBrush brushForeColor = new SolidBrush(this.ForeColor);
            // The header text's height is reused to centre every row label.
            SizeF sizeF = pe.Graphics.MeasureString(this.Text, this.Font);

            // Centring example: Height 30 and text height 14 give y = 8.
            pe.Graphics.DrawString(this.Text, this.Font, brushForeColor, new Point(LeftPadding,
                (int)(Height - sizeF.Height) / 2));

            if (Items != null)
            {
                if (_isOpen)
                {
                    int counter = 0;
                    // Rows are drawn through a separate form Graphics because they fall outside
                    // this control's bounds and its paint clip.
                    Graphics g = this.FindForm().CreateGraphics();
                    SolidBrush brushBackColor = new SolidBrush(BackColor);
                    // The form's Graphics is moved to this control's corner, so rows below it are
                    // drawn below the control.
                    Point origin = this.FindForm().PointToClient(this.PointToScreen(Point.Empty));
                    g.TranslateTransform(origin.X, origin.Y);
                    
                    foreach (var item in Items)
                    {
                        // Row n starts at Height + n*ItemHeigth: with Height 30 and ItemHeigth 24
                        // the third row (counter 2) spans y 78 to 102, offset by LeftPadding and
                        // as wide as the control.
                        Rectangle rect = new Rectangle(LeftPadding, Height + counter * ItemHeigth, Width, ItemHeigth);
                        // Rectang keeps the row's bounds in this control's coordinates, refreshed
                        // on every open paint.
                        item.Rectang = rect;

                        g.FillRectangle(brushBackColor, item.Rectang);
                        g.DrawString(item.Text, this.Font, brushForeColor, new Point(LeftPadding,
                            Height + counter * ItemHeigth + (int)(ItemHeigth - sizeF.Height) / 2));

                        counter++;
                    }
                    brushBackColor.Dispose();
                    g.Dispose();
                }
            }
            brushForeColor.Dispose();
        }
    }
}
