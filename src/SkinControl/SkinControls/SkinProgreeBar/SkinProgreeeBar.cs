/*
 * Draws a flat horizontal progress bar: a light background, a blue fill whose width is the share
 * of progress in MaxValue, and a centred title on top. SetStaticWidth is the only way to set
 * progress, and it queues the repaint. Both colours take their alpha from alp. The styles set at
 * construction make the control paint itself, double-buffered, and repaint on every resize.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SkinControl.SkinControl.SkinControls.SkinProgreeBar
{
	public class SkinProgreeeBar : System.Windows.Forms.Control
	{

		/// <summary>
		///  默认构造方法
		/// </summary>
		public SkinProgreeeBar()
		{
            // Nothing else assigns MaxValue, so the value passed to SetStaticWidth is read as a
            // share of 100.
            MaxValue = 100;
            // Alpha 100 of 255 draws both bar colours partly transparent; values outside 0 to 255
            // make Color.FromArgb throw in OnPaint.
            alp = 100;
            title = "";
            InitializeComponent();
            InitStyles();
        }

      
        /// <summary>
        ///  进度条最大值
        /// </summary>
        int MaxValue;

        private int progress;

        private IContainer components;
        
      
        /// <summary>
        /// 进度条标题
        /// </summary>
        private string title;
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }
        
        private int alpha;
        /// <summary>
        /// 设置进度条的透明度
        /// </summary>
        public int alp
        {
            get
            {
                return alpha;
            }
            set
            {
                alpha = value;
            }
        }
        /// <summary>
        /// Set the Width of Progressbar
        /// </summary>
        /// <param name="nowvalue"></param>
        public void SetStaticWidth(int nowvalue)
        {
            progress = nowvalue;

            // Invalidate only queues a repaint; OnPaint recomputes the fill from progress.
            Invalidate();
        }

        private void InitStyles()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // ResizeRedraw repaints on every size change, so the fill width is recomputed against
            // the new Width.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {

            // 声明呈现器变量
            Graphics graph = pe.Graphics;
            Brush brushFill = new SolidBrush(Color.FromArgb(alpha, 12, 129, 232));
            Brush brushBack = new SolidBrush(Color.FromArgb(alpha, 247, 247, 247));

            // Multiplying before dividing keeps integer precision: progress 37 on a 250-pixel bar
            // gives 37*250/100 = 92, whereas dividing 37/100 first would give 0.
            int fillWidth = progress * this.Width / MaxValue;//算出进度条进度
            Rectangle rectFill = new Rectangle(0, 0, fillWidth, Height); //声明绘图条形位置区域
            Rectangle rectBack = new Rectangle(0, 0, Width, Height);
            graph.FillRectangle(brushBack, rectBack);
            graph.FillRectangle(brushFill, rectFill); //将条形填满
            brushBack.Dispose();
            brushFill.Dispose();

            Color foreColor;
            if (!Enabled)
                foreColor = System.Drawing.SystemColors.GrayText;
            else
                foreColor = this.ForeColor;
            SizeF sf = graph.MeasureString(title, Font);
            using (Brush brushForeColor = new SolidBrush(foreColor))
            {
                // The title is centred by halving the space left around its measured size; an
                // empty title draws nothing visible.
                pe.Graphics.DrawString(title, Font, brushForeColor, (Width - sf.Width) / 2, (Height - sf.Height) / 2);
            }

            base.OnPaint(pe);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
