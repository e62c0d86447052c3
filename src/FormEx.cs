using System;
using System.Windows.Forms;
using SystemButtons;

namespace SkinControl
{
    /// <summary>
    /// 无边框窗体，标题栏按钮（关闭、最大化、联系、最小化、升级）由 SystemButtonManager 绘制和驱动。
    /// </summary>
    public class FormEx : Form
    {
        private SystemButtonManager systemButtonManager;
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// 升级按钮被点击时引发，sender 为该按钮。
        /// </summary>
        public event QHSHDelegate CommandExecuted;

        public FormEx()
        {
            this.FormBorderStyle = FormBorderStyle.None;
        }

        public bool ShowClose { get; set; } = true;
        public bool ShowMax { get; set; } = true;
        public bool ShowMin { get; set; } = true;
        public bool ShowQQ { get; set; } = true;
        public bool IsQHSH { get; set; }

        /// <summary>
        /// 关闭按钮只隐藏窗体而不关闭。
        /// </summary>
        public bool IssamllFrom { get; set; }

        public ToolTip ToolTip
        {
            get { return this.toolTip; }
        }

        /// <summary>
        /// The buttons are laid out from the form's width, so they are made again whenever it
        /// changes; the form's own handler is added to each new manager.
        /// </summary>
        private void CreateSystemButtonManager()
        {
            if (this.systemButtonManager != null)
            {
                this.systemButtonManager.Dispose();
            }
            this.systemButtonManager = new SystemButtonManager(this);
            this.systemButtonManager.AddCommandExecuted(this.OnCommandExecuted);
            this.Invalidate();
        }

        private void OnCommandExecuted(object sender)
        {
            if (this.CommandExecuted != null)
            {
                this.CommandExecuted(sender);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            this.CreateSystemButtonManager();
            base.OnLoad(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            this.CreateSystemButtonManager();
            base.OnSizeChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.systemButtonManager != null)
            {
                this.systemButtonManager.DrawButtons(e.Graphics);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.systemButtonManager.HandleMouse(e.Location, MouseOperate.Down);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.systemButtonManager.HandleMouse(e.Location, MouseOperate.Up);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            this.systemButtonManager.HandleMouse(e.Location, MouseOperate.Move);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.systemButtonManager.HandleMouse(System.Drawing.Point.Empty, MouseOperate.Leave);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.systemButtonManager != null)
                {
                    this.systemButtonManager.Dispose();
                }
                this.toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
