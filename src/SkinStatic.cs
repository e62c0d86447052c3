/*
 * Draws a label with a picture on its left, its text beside that picture and a second picture at
 * its right edge. The constructor loads the three pictures and a 9-point font, then sets up custom
 * painting. Setting Checked stores the flag and requests a repaint. OnPaint reads the flag to
 * choose which of the two right-hand pictures to draw.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace SkinControl

{
    /// <summary>
    /// 外观静态文字类。
    /// </summary>
    public class SkinStatic : Control
    {
        /// <summary>
        /// OnPaint reads this through Checked to choose which right-hand picture to draw.
        /// </summary>
        bool isChecked;//是否被选中。绘制图片的时候用到。
        Image imageChecked;//被选中的图片。
        Image imageUncheck;//未被选中的图片。
        Image imageCircle;//圆图片。
        Font font;//字体。
        private IContainer components;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public SkinStatic()
        {
            //加载图片和字体。
            this.imageChecked = RenderHelper.GetImageFormResourceStream("Resources/radiocheck.png");
            this.imageUncheck = RenderHelper.GetImageFormResourceStream("Resources/radio.png");
            this.imageCircle = RenderHelper.GetImageFormResourceStream("Resources/Linear.png");
            this.font = new Font("微软雅黑", 9);

            // The styles must be set before the transparent BackColor below, because Windows Forms
            // only accepts a transparent back colour when SupportsTransparentBackColor is on.
            InitStyles();

            this.BackColor = System.Drawing.Color.Transparent;
            this.Font = this.font;
        }

        /// <summary>
        /// 是否被选中。
        /// </summary>
        public bool Checked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                this.isChecked = value;
                // Without this the new picture would not show until something else caused a
                // repaint.
                this.Invalidate();
            }
        }

        /// <summary>
        /// 绘制事件。
        /// </summary>
        /// <param name="pevent">绘制事件参数。</param>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            //先调用父类的方法。
            base.OnPaint(pevent);
            // The background is painted first so that the pictures and text are drawn over it.
            base.OnPaintBackground(pevent);
            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // The measured text size is used below to centre the text vertically and to size its
            // box.
            SizeF textSize = g.MeasureString(this.Text, this.Font);

            // Right-aligned and vertically centred; for example a 100x30 control with a 16x16
            // picture gives x = 84 and y = 7.
            Rectangle rectImage = new System.Drawing.Rectangle(
                this.Width - this.imageChecked.Width,
                (this.Height - this.imageChecked.Height) / 2,
                this.imageChecked.Width,
                this.imageChecked.Height);
            // Text starts 10 pixels past the left picture, and its box is 10 pixels wider than the
            // measured text.
            Rectangle rectText = new System.Drawing.Rectangle(
                this.imageCircle.Width + 10,
                (int)((this.Height - textSize.Height) / 2),
                (int)(textSize.Width + 10),
                (int)textSize.Height);
            Rectangle rectCircle = new System.Drawing.Rectangle(
                0,
                (this.Height - this.imageCircle.Height) / 2,
                this.imageCircle.Width,
                this.imageCircle.Height);

            g.DrawImage(this.imageCircle, rectCircle);

            // The flag selects which of the two pictures is drawn into the same right-hand
            // rectangle.
            if (this.Checked)
            {
                g.DrawImage(this.imageChecked, rectImage);
            }
            else
            {
                g.DrawImage(this.imageUncheck, rectImage);
            }
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            {
                g.DrawString(this.Text, this.Font, brush, rectText);
            }
        }

        /// <summary>
        /// 释放资源。
        /// </summary>
        /// <param name="disposing">释放标志。</param>
        protected override void Dispose(bool disposing)
        {

            // Owned resources are disposed only on the disposing path, but the fields are nulled
            // on both paths.
            if (disposing)
            {
                //释放被选中图片。
                if (this.imageChecked != null)
                {
                    this.imageChecked.Dispose();
                }
                //释放未被选中图片和圆图片。
                if (this.imageUncheck != null)
                {
                    this.imageUncheck.Dispose();
                }
                if (this.imageCircle != null)
                {
                    this.imageCircle.Dispose();
                }
                //释放字体。
                if (this.font != null)
                {
                    this.font.Dispose();
                }
            }
            //清空图片。
            this.imageChecked = null;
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }




}
