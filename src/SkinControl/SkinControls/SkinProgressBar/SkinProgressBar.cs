/*
 * Draws a three-part stacked bar in the upper half of the control and a legend of three labelled
 * colour squares centred in the lower half. The three integer shares are set through properties
 * whose setters repaint. Each segment's width is Width times its share divided by the sum of all
 * three. Segments are laid left to right in the order UploadTax, NoUploadTax, UploadingTax, the
 * same order as the legend entries. The colour setters do not repaint, so a new colour appears
 * only at the next paint.
 */
namespace SkinControl.SkinControl.SkinControls.SkinProgressBar
{
    // Type: SkinControl.SkinControl.SkinControls.SkinProgressBar.SkinProgressBar
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class SkinProgressBar : Control
    {
        // Fields
        private int noUploadTax;
        private int uploadTax;
        private int uploadingTax;
        private Color noUploadTaxColor;
        private Color uploadTaxColor;
        private Color uploadingTaxColor;
        private IContainer components;

        // Properties
        public int NoUploadTax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return noUploadTax;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                noUploadTax = value;
                Invalidate();
            }
        }

        public int UploadTax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return uploadTax;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                uploadTax = value;
                Invalidate();
            }
        }

        public int UploadingTax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return uploadingTax;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                uploadingTax = value;
                Invalidate();
            }
        }

        public Color NoUploadTaxColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return noUploadTaxColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                noUploadTaxColor = value;
            }
        }

        public Color UploadTaxColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return uploadTaxColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                uploadTaxColor = value;
            }
        }

        public Color UploadingTaxColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return uploadingTaxColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                uploadingTaxColor = value;
            }
        }

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SkinProgressBar()
        {
            // Starting each share at 1 keeps the sum non-zero and shows three equal segments
            // before any value is set.
            noUploadTax = 1;
            uploadTax = 1;
            uploadingTax = 1;
            InitializeComponent();
            InitStyles();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitStyles()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Int32 uploadWidth = 0;
            Int32 uploadingWidth = 0;
            Int32 noUploadWidth = 0;
            // Each division below is reached only when its own share is positive, so setting all
            // three shares to 0 draws no segments instead of dividing by zero.
            Int32 total = UploadTax + UploadingTax + NoUploadTax;
            if (UploadTax > 0)
            {
                // Integer division drops remainders: Width 300 with shares 50, 30 and 20 gives
                // 150, 90 and 60, but Width 100 with shares 1, 1 and 1 gives 33 each and leaves
                // the last pixel column unfilled.
                uploadWidth = (Width * UploadTax) / total;
            }
            if (UploadingTax > 0)
            {
                uploadingWidth = (Width * UploadingTax) / total;
            }
            if (NoUploadTax > 0)
            {
                noUploadWidth = (Width * NoUploadTax) / total;
            }
            SizeF uploadSize;
            var uploadText = string.Empty;
            if (uploadWidth > 0)
            {
                // The label shows the raw share followed by %, so it reads as a percentage only
                // when the three shares add up to 100.
                uploadText = UploadTax + "%";
                uploadSize = pe.Graphics.MeasureString(uploadText, Font);
                pe.Graphics.FillRectangle(new SolidBrush(UploadTaxColor), 0, 0, uploadWidth, Height / 2);
            }
            uploadSize = pe.Graphics.MeasureString("已上传:" + uploadText, Font);
            // The legend width is estimated from the first label alone: three times its width plus
            // 10 for each swatch, plus 40 for the two gaps. A 60-pixel label gives 70*3+40 = 250,
            // so on a 400-pixel control the legend starts at x=75.
            var legendWidth = (Int32)(10f + uploadSize.Width) * 3 + 40;
            var legendX = (Width - legendWidth) / 2;
            // The 5x5 swatch is centred vertically in the lower half: Height 40 puts it at y = 20
            // + (20-5)/2 = 27 in integer pixels, and its label sits 10 pixels to its right.
            pe.Graphics.FillRectangle(new SolidBrush(UploadTaxColor), legendX, Height / 2 + ((Height / 2 - 5) / 2), 5, 5);
            pe.Graphics.DrawString("已上传:" + uploadText, Font, new SolidBrush(ForeColor), legendX + 10, Height / 2 + ((Height / 2 - uploadSize.Height) / 2f));
            SizeF noUploadSize;
            var noUploadText = string.Empty;
            if (noUploadWidth > 0)
            {
                noUploadText = NoUploadTax + "%";
                noUploadSize = pe.Graphics.MeasureString(noUploadText, Font);
                // This segment starts where the UploadTax segment ends, so a zero UploadTax makes
                // it start at x=0.
                pe.Graphics.FillRectangle(new SolidBrush(NoUploadTaxColor), uploadWidth, 0, noUploadWidth, Height / 2);
            }
            noUploadSize = pe.Graphics.MeasureString("未上传:" + noUploadText, Font);
            // Each later swatch sits 20 pixels past the end of the previous label text, which
            // started 10 pixels after its own swatch. This gives the offsets 30 and 40, then 60
            // and 70, plus the measured widths of the earlier labels.
            pe.Graphics.FillRectangle(new SolidBrush(NoUploadTaxColor), legendX + 30 + uploadSize.Width, Height / 2 + ((Height / 2 - 5) / 2), 5, 5);
            pe.Graphics.DrawString("未上传:" + noUploadText, Font, new SolidBrush(ForeColor), legendX + 40 + uploadSize.Width, Height / 2 + ((Height / 2 - noUploadSize.Height) / 2f));
            SizeF uploadingSize;
            var uploadingText = string.Empty;
            if (uploadingWidth > 0)
            {
                uploadingText = UploadingTax + "%";
                uploadingSize = pe.Graphics.MeasureString(uploadingText, Font);
                pe.Graphics.FillRectangle(new SolidBrush(UploadingTaxColor), uploadWidth + noUploadWidth, 0, uploadingWidth, Height / 2);
            }
            uploadingSize = pe.Graphics.MeasureString("正在上传:" + uploadingText, Font);
            pe.Graphics.FillRectangle(new SolidBrush(UploadingTaxColor), legendX + 60 + uploadSize.Width + noUploadSize.Width, Height / 2 + ((Height / 2 - 5) / 2), 5, 5);
            pe.Graphics.DrawString("正在上传:" + uploadingText, Font, new SolidBrush(ForeColor), legendX + 70 + uploadSize.Width + noUploadSize.Width, Height / 2 + ((Height / 2 - uploadingSize.Height) / 2f));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
