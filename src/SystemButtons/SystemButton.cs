using System.Drawing;
using SkinControl;

namespace SystemButtons
{
    /// <summary>
    /// 窗体标题栏上的一个系统按钮，由 SystemButtonManager 绘制和驱动。
    /// </summary>
    internal class SystemButton
    {
        public string ToolTip { get; set; }
        public Image NormalImg { get; set; }
        public Image HighLightImg { get; set; }
        public Image DownImg { get; set; }
        public Rectangle LocationRect { get; set; }
        public SystemButtonState State { get; set; }

        public event MouseDownEventHandler OnMouseDownEvent;

        /// <summary>
        /// 引发 OnMouseDownEvent，按钮自身作为参数。
        /// </summary>
        public void OnMouseDown()
        {
            if (this.OnMouseDownEvent != null)
            {
                this.OnMouseDownEvent(this);
            }
        }
    }
}
