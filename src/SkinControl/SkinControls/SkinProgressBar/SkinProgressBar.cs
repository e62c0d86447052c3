namespace SkinControl.SkinControl.SkinControls.SkinProgressBar
{
    // Type: SkinControl.SkinControl.SkinControls.SkinProgressBar.SkinProgressBar
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Bar split into uploaded, pending and in-progress shares over the top half of the control,
    /// with a three-entry legend centred in the bottom half.
    /// </summary>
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
            // Starting each share at 1 keeps the total above zero; if all three are set to zero,
            // OnPaint divides by zero.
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
            Int32 num = 0;
            Int32 num2 = 0;
            Int32 num3 = 0;
            // Each width is Width * share / total, rounded down. With Width 300 and shares 50, 30,
            // 20, uploaded gets 150 px. The percent labels show the raw share values, so they read
            // as percentages only when the three add up to 100.
            Int32 num4 = UploadTax + UploadingTax + NoUploadTax;
            if (UploadTax > 0)
            {
                num = (Width * UploadTax) / num4;
            }
            if (UploadingTax > 0)
            {
                num2 = (Width * UploadingTax) / num4;
            }
            if (NoUploadTax > 0)
            {
                num3 = (Width * NoUploadTax) / num4;
            }
            SizeF sizeF;
            var s = string.Empty;
            if (num > 0)
            {
                s = UploadTax + "%";
                sizeF = pe.Graphics.MeasureString(s, Font);
                pe.Graphics.FillRectangle(new SolidBrush(UploadTaxColor), 0, 0, num, Height / 2);
            }
            sizeF = pe.Graphics.MeasureString("已上传:" + s, Font);
            // The legend width is estimated from the first label only: three times its width plus
            // 10, plus 40 for the gaps. It is used to centre the whole legend.
            var num5 = (Int32)(10f + sizeF.Width) * 3 + 40;
            var num6 = (Width - num5) / 2;
            pe.Graphics.FillRectangle(new SolidBrush(UploadTaxColor), num6, Height / 2 + ((Height / 2 - 5) / 2), 5, 5);
            pe.Graphics.DrawString("已上传:" + s, Font, new SolidBrush(ForeColor), (Single)(num6 + 10), Height / 2 + ((Height / 2 - sizeF.Height) / 2f));
            SizeF sizeF2;
            var s2 = string.Empty;
            if (num3 > 0)
            {
                s2 = NoUploadTax + "%";
                sizeF2 = pe.Graphics.MeasureString(s2, Font);
                // Segments run in the order uploaded, then pending, then in-progress. This is not
                // the order the properties are declared in, so each x offset is the sum of the
                // segments before it.
                pe.Graphics.FillRectangle(new SolidBrush(NoUploadTaxColor), num, 0, num3, Height / 2);
            }
            sizeF2 = pe.Graphics.MeasureString("未上传:" + s2, Font);
            // Each legend entry is a 5 px colour square followed by its text 10 px to the right.
            // Entries are spaced 30 px apart past the widths of the earlier labels.
            pe.Graphics.FillRectangle(new SolidBrush(NoUploadTaxColor), num6 + 30 + sizeF.Width, Height / 2 + ((Height / 2 - 5) / 2), 5, 5);
            pe.Graphics.DrawString("未上传:" + s2, Font, new SolidBrush(ForeColor), num6 + 40 + sizeF.Width, Height / 2 + ((Height / 2 - sizeF2.Height) / 2f));
            SizeF sizeF3;
            var s3 = string.Empty;
            if (num2 > 0)
            {
                s3 = UploadingTax + "%";
                sizeF3 = pe.Graphics.MeasureString(s3, Font);
                pe.Graphics.FillRectangle(new SolidBrush(UploadingTaxColor), num + num3, 0, num2, Height / 2);
            }
            sizeF3 = pe.Graphics.MeasureString("正在上传:" + s3, Font);
            pe.Graphics.FillRectangle(new SolidBrush(UploadingTaxColor), num6 + 60 + sizeF.Width + sizeF2.Width, Height / 2 + ((Height / 2 - 5) / 2), 5, 5);
            pe.Graphics.DrawString("正在上传:" + s3, Font, new SolidBrush(ForeColor), num6 + 70 + sizeF.Width + sizeF2.Width, Height / 2 + ((Height / 2 - sizeF3.Height) / 2f));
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
