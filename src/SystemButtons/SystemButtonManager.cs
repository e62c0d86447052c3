/*
 * Draws and drives five caption buttons (close, maximize, contact, minimize and an upgrade
 * command) along the top-right edge of a FormEx. The constructor builds them from right to left
 * using embedded images and keeps them in a fixed array, where each button's index is its
 * identity. The owning form passes mouse events in through HandleMouse and paints through
 * DrawButtons. The mouse code moves each button between Normal, HighLight, Down and DownLeave and
 * invalidates only the rectangle of a button whose state changed. A button's action is started on
 * release; the upgrade button's action is whatever handlers were added through AddCommandExecuted.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SkinControl;

namespace SystemButtons
{
    [DefaultMember("Item")]
    internal class SystemButtonManager : IDisposable
    {
        // Fields

        #region 私有变量

        private QHSHDelegate commandExecuted;
        /// <summary>
        /// The form the buttons sit on. Its width fixes the layout, and its window state and
        /// visibility are what the buttons change. Dispose clears it; after that, the null checks
        /// in SetButtonState and the tooltip helpers skip all form work.
        /// </summary>
        private FormEx formEx;
        /// <summary>
        /// The index is fixed by createButton: 0 close, 1 maximize, 2 contact, 3 minimize, 4
        /// upgrade. The loops, GetButtonState and SetButtonState all rely on this order.
        /// </summary>
        private SystemButton[] listButton = new SystemButton[5];
        /// <summary>
        /// Set by a press that lands on a button and cleared by the next release. While it is set,
        /// moving the mouse switches the pressed button between Down and DownLeave instead of
        /// highlighting.
        /// </summary>
        private bool mouseDown;

        #endregion 私有变量

        // Methods

        #region 公共函数

        public SystemButtonManager(FormEx form)
        {
            // The form must be stored before createButton runs, because createButton reads its
            // Width to anchor the close button. The layout is computed only here, so nothing shown
            // recomputes it when the form is resized.
            this.formEx = form;
            this.createButton(this.formEx.ShowClose, this.formEx.ShowMax, this.formEx.ShowMin, this.formEx.ShowQQ, this.formEx.IsQHSH);
        }

        public void AddCommandExecuted(QHSHDelegate handler)
        {
            // Combining with a null list just yields the handler, so the first add needs no
            // special case.
            this.commandExecuted = (QHSHDelegate)Delegate.Combine(this.commandExecuted, handler);
        }

        public void RemoveCommandExecuted(QHSHDelegate handler)
        {
            // Delegate.Remove returns null once the last handler is gone, which is why
            // btnQHSH_DownEvent checks for null before invoking.
            this.commandExecuted = (QHSHDelegate)Delegate.Remove(this.commandExecuted, handler);
        }

        #region 私有函数

        /// <summary>
        /// Positions are worked out from right to left, with y = -1 and each size taken from the
        /// button's normal image. Example with a 500-pixel form, 30-pixel-wide images and maximize
        /// shown: close x = 470, maximize 440, contact 410, minimize 470-30-30-30 = 380, upgrade
        /// 470-30-30-30-30 = 350.
        /// </summary>
        private void createButton(bool showClose, bool showMax, bool showMin, bool showQQ, bool showQHSH)
        {
            SystemButton btnClose = new SystemButton();
            this.listButton[0] = btnClose;
            btnClose.ToolTip = "关&amp;闭";
            btnClose.NormalImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.close_normal.png");
            btnClose.HighLightImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.close_highLight.png");
            btnClose.DownImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.close_down.png");
            // Close anchors the row: its left edge is the form width minus its image width, and y
            // = -1 puts it one pixel above the top.
            btnClose.LocationRect = new Rectangle(this.formEx.Width - btnClose.NormalImg.Width, -1, btnClose.NormalImg.Width, btnClose.NormalImg.Height);
            btnClose.OnMouseDownEvent += new MouseDownEventHandler(this.btnClose_DownEvent);
            SystemButton btnMax = new SystemButton();
            this.listButton[1] = btnMax;
            btnMax.ToolTip = "最大化";
            btnMax.NormalImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.max_normal.png");
            btnMax.HighLightImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.max_highLight.png");
            btnMax.DownImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.max_down.png");
            btnMax.OnMouseDownEvent += new MouseDownEventHandler(this.btnMax_DownEvent);
            // Maximize gets a position only when it is shown. Otherwise it stays
            // Rectangle.Empty, so it is neither drawn nor hit-tested.
            if (showMax)
            {
                btnMax.LocationRect = new Rectangle(btnClose.LocationRect.X - btnMax.NormalImg.Width, -1, btnMax.NormalImg.Width, btnMax.NormalImg.Height);
            }
            else
            {
                btnMax.LocationRect = Rectangle.Empty;
            }
            SystemButton btnQQ = new SystemButton();
            this.listButton[2] = btnQQ;
            btnQQ.ToolTip = "点击联系我QQ";
            btnQQ.LocationRect = Rectangle.Empty;
            btnQQ.NormalImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.qq_normal.png");
            btnQQ.HighLightImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.qq_highLight.png");
            btnQQ.DownImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.qq_down.png");
            btnQQ.OnMouseDownEvent += new MouseDownEventHandler(this.btnQQ_DownEvent);
            // Contact sits left of maximize when maximize is shown, and directly left of close
            // otherwise.
            if (showMax)
            {
                btnQQ.LocationRect = new Rectangle(btnMax.LocationRect.X - btnQQ.NormalImg.Width, -1, btnQQ.NormalImg.Width, btnQQ.NormalImg.Height);
            }
            else
            {
                btnQQ.LocationRect = new Rectangle(btnClose.LocationRect.X - btnQQ.NormalImg.Width, -1, btnQQ.NormalImg.Width, btnQQ.NormalImg.Height);
            }
            SystemButton btnMin = new SystemButton();
            this.listButton[3] = btnMin;
            // The minimize x starts at the close button's left edge and moves left once for each
            // preceding button that is shown, then by its own width. The contact button is placed
            // whatever ShowQQ says, so its rectangle, not a flag, tells whether it is in the way.
            int minX = btnClose.LocationRect.X;
            if (showMax)
            {
                minX -= btnMax.NormalImg.Width;
            }
            if (btnQQ.LocationRect != Rectangle.Empty)
            {
                minX -= btnQQ.NormalImg.Width;
            }
            btnMin.ToolTip = "缩放到任务栏";
            btnMin.NormalImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.min_normal.png");
            btnMin.HighLightImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.min_highLight.png");
            btnMin.DownImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.min_normal.png");
            btnMin.OnMouseDownEvent += new MouseDownEventHandler(this.btnMin_DownEvent);
            minX -= btnMin.NormalImg.Width;
            btnMin.LocationRect = new Rectangle(minX, -1, btnMin.NormalImg.Width, btnMin.NormalImg.Height);
            SystemButton btnQHSH = new SystemButton();
            this.listButton[4] = btnQHSH;
            btnQHSH.OnMouseDownEvent += new MouseDownEventHandler(this.btnQHSH_DownEvent);
            // The upgrade x is built the same way as minimize, stepping left for each shown button
            // before it, then by its own width; like contact, minimize is placed whatever its flag.
            int qhshX = btnClose.LocationRect.X;
            if (showMax)
            {
                qhshX -= btnMax.NormalImg.Width;
            }
            if (btnQQ.LocationRect != Rectangle.Empty)
            {
                qhshX -= btnQQ.NormalImg.Width;
            }
            if (btnMin.LocationRect != Rectangle.Empty)
            {
                qhshX -= btnMin.NormalImg.Width;
            }
            btnQHSH.ToolTip = "升级有两种方式，第一个是直接点击官网地址，另一个是打开给您的升级包完成升级！";
            btnQHSH.NormalImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.refresh_normal.png");
            btnQHSH.HighLightImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.refresh_highLight.png");
            btnQHSH.DownImg = RenderHelper.GetImageFormResourceStream("SkinControl.Resource.FormButton.refresh_normal.png");
            qhshX -= btnQHSH.NormalImg.Width;
            btnQHSH.LocationRect = new Rectangle(qhshX, -1, btnQHSH.NormalImg.Width, btnQHSH.NormalImg.Height);
        }

        #endregion 私有函数

        #endregion 公共函数

        #region 事件

        private void btnClose_DownEvent(object owner)
        {
            // A form flagged IssamllFrom is only hidden, so it can be shown again; any other form
            // is closed.
            if (this.formEx.IssamllFrom)
            {
                this.formEx.Hide();
            }
            else
            {
                this.formEx.Close();
            }
        }

        private void btnMax_DownEvent(object owner)
        {
            // Only Maximized is checked, so a form in any other state, minimized included, is
            // maximized.
            if (this.formEx.WindowState == FormWindowState.Maximized)
            {
                this.formEx.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.formEx.WindowState = FormWindowState.Maximized;
            }
        }

        private void btnMin_DownEvent(object owner)
        {
            this.formEx.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Forwards the button as owner to every handler combined through AddCommandExecuted, if
        /// any.
        /// </summary>
        private void btnQHSH_DownEvent(object owner)
        {
            if (this.commandExecuted != null)
            {
                this.commandExecuted(owner);
            }
        }

        private void btnQQ_DownEvent(object owner)
        {
            // The value is read from the application config under KeyNames.QQ_URL. Nothing happens
            // when it is missing or empty; otherwise it is passed to Process.Start.
            if (ConfigurationManager.AppSettings[KeyNames.QQ_URL] != null)
            {
                string url = ConfigurationManager.AppSettings[KeyNames.QQ_URL];
                if (!string.IsNullOrEmpty(url))
                {
                    Process.Start(url);
                }
            }
        }

        #endregion 事件

        #region 属性

        #region 公共属性

        public SystemButtonState GetButtonState(int n)
        {
            // n indexes the fixed five-element array, so values outside 0 to 4 throw
            // IndexOutOfRangeException.
            return this.Buttons()[n].State;
        }

        public void SetButtonState(int n, SystemButtonState value)
        {
            // Writing an unchanged state does nothing. This lets callers such as DoMouseLeave set
            // every button each time, while only buttons that actually change are invalidated.
            if (this.Buttons()[n].State != value)
            {
                this.Buttons()[n].State = value;
                if (this.formEx != null)
                {
                    this.ChangeButtonRect(this.Buttons()[n].LocationRect);
                }
            }
        }

        public SystemButton[] Buttons()
        {
            return this.listButton;
        }

        #endregion 公共属性

        #endregion 属性

        #region 公共函数

        public void DrawButtons(Graphics g)
        {
            for (int i = 0; i < this.Buttons().Length; i++)
            {
                // Buttons with an empty rectangle (maximize when hidden) are skipped. Each image
                // is drawn whole into the button's rectangle, whose size comes from the normal
                // image.
                if (this.Buttons()[i].LocationRect != Rectangle.Empty)
                {
                    switch (this.GetButtonState(i))
                    {
                        case SystemButtonState.Normal:
                        // DownLeave is drawn like Normal, so a press dragged off its button looks
                        // released while it can still be resumed by coming back.
                        case SystemButtonState.DownLeave:
                            g.DrawImage(this.Buttons()[i].NormalImg, this.Buttons()[i].LocationRect, new Rectangle(0, 0, this.Buttons()[i].NormalImg.Width, this.Buttons()[i].NormalImg.Height), GraphicsUnit.Pixel);
                            break;

                        case SystemButtonState.HighLight:
                            g.DrawImage(this.Buttons()[i].HighLightImg, this.Buttons()[i].LocationRect, new Rectangle(0, 0, this.Buttons()[i].HighLightImg.Width, this.Buttons()[i].HighLightImg.Height), GraphicsUnit.Pixel);
                            break;

                        case SystemButtonState.Down:
                            g.DrawImage(this.Buttons()[i].DownImg, this.Buttons()[i].LocationRect, new Rectangle(0, 0, this.Buttons()[i].DownImg.Width, this.Buttons()[i].DownImg.Height), GraphicsUnit.Pixel);
                            break;
                    }
                }
            }
        }

        public void HandleMouse(Point p, MouseOperate mouseOperate)
        {
            // The point must be in the same coordinate space as the LocationRect values.
            // Operations other than these four are ignored.
            switch (mouseOperate)
            {
                case MouseOperate.Down:
                    this.DoMouseDown(p);
                    break;

                case MouseOperate.Up:
                    this.DoMouseUp(p);
                    break;

                case MouseOperate.Move:
                    this.DoMouseMove(p);
                    break;

                case MouseOperate.Leave:
                    this.DoMouseLeave();
                    break;
            }
        }

        #region 私有函数

        private void ChangeButtonRect(Rectangle rect)
        {
            this.formEx.Invalidate(rect);
        }

        private void DoMouseDown(Point point)
        {
            int index = this.GetMouseButton(point);
            if (index != -1)
            {
                this.mouseDown = true;
                this.SetButtonState(index, SystemButtonState.Down);
            }
            else
            {
                // A press outside every button is handed to RenderHelper.MoveWindow with the form
                // and leaves all button states untouched.
                RenderHelper.MoveWindow(this.formEx);
            }
        }

        private void DoMouseLeave()
        {
            // A pressed button is kept as DownLeave, so coming back over it during the same press
            // restores Down. Every other button returns to Normal.
            for (int i = 0; i < this.Buttons().Length; i++)
            {
                if (this.GetButtonState(i) == SystemButtonState.Down)
                {
                    this.SetButtonState(i, SystemButtonState.DownLeave);
                }
                else
                {
                    this.SetButtonState(i, SystemButtonState.Normal);
                }
            }
        }

        private void DoMouseMove(Point point)
        {
            string toolTipText = string.Empty;
            bool overNoButton = true;
            int index = this.GetMouseButton(point);
            if (index != -1)
            {
                overNoButton = false;
                // With no press, hovering highlights the button. Tooltip text is captured only on
                // the move that first highlights it, so later moves over the same button do not
                // reset the tooltip.
                if (!this.mouseDown)
                {
                    if (this.GetButtonState(index) != SystemButtonState.HighLight)
                    {
                        toolTipText = this.Buttons()[index].ToolTip;
                    }
                    this.SetButtonState(index, SystemButtonState.HighLight);
                }
                else if (this.GetButtonState(index) == SystemButtonState.DownLeave)
                {
                    this.SetButtonState(index, SystemButtonState.Down);
                }
                // All other buttons are reset to Normal, which clears any earlier highlight.
                // During a press this also resets the pressed button when the pointer is over a
                // different one, so that press can no longer activate anything.
                for (int i = 0; i < this.Buttons().Length; i++)
                {
                    if (i != index)
                    {
                        this.SetButtonState(i, SystemButtonState.Normal);
                    }
                }
            }
            else
            {
                // Over no button: without a press every button returns to Normal; during a press
                // only a Down button becomes DownLeave.
                for (int i = 0; i < this.Buttons().Length; i++)
                {
                    if (!this.mouseDown)
                    {
                        this.SetButtonState(i, SystemButtonState.Normal);
                    }
                    else if (this.GetButtonState(i) == SystemButtonState.Down)
                    {
                        this.SetButtonState(i, SystemButtonState.DownLeave);
                    }
                }
            }
            if (toolTipText != string.Empty)
            {
                // The tooltip is deactivated and then shown again with the newly highlighted
                // button's text. Being over no button leaves it deactivated.
                this.HideToolTip();
                this.ShowToolTip(toolTipText);
            }
            if (overNoButton)
            {
                this.HideToolTip();
            }
        }

        private void DoMouseUp(Point point)
        {
            // The press ends on any release, on a button or not, before the hit test runs.
            this.mouseDown = false;
            int index = this.GetMouseButton(point);
            if (index != -1)
            {
                // Only a button still in Down is activated, meaning the press began on it and the
                // pointer is on it now. It goes back to Normal, and then its OnMouseDown is
                // called.
                if (this.GetButtonState(index) == SystemButtonState.Down)
                {
                    this.SetButtonState(index, SystemButtonState.Normal);
                    this.Buttons()[index].OnMouseDown();
                }
            }
            else
            {
                // A release off every button resets them through DoMouseLeave, which turns a Down
                // button into DownLeave.
                this.DoMouseLeave();
            }
        }

        /// <summary>
        /// Returns the index of the first button, in array order, whose non-empty rectangle
        /// contains p; returns -1 if none does.
        /// </summary>
        private int GetMouseButton(Point p)
        {
            bool found = false;
            int index = 0;
            foreach (SystemButton button in this.Buttons())
            {
                if ((button.LocationRect != Rectangle.Empty) && button.LocationRect.Contains(p))
                {
                    found = true;
                    break;
                }
                index++;
            }
            if (found)
            {
                return index;
            }
            return -1;
        }

        private void HideToolTip()
        {
            // Both tooltip helpers do nothing once Dispose has cleared the form. The form's
            // ToolTip is attached to the form itself, so one text is shared by all buttons.
            if (this.formEx != null)
            {
                this.formEx.ToolTip.Active = false;
            }
        }

        private void ShowToolTip(string text)
        {
            if (this.formEx != null)
            {
                this.formEx.ToolTip.Active = true;
                this.formEx.ToolTip.SetToolTip(this.formEx, text);
            }
        }

        #endregion 私有函数

        #endregion 公共函数

        #region IDisposable Members

        public void Dispose()
        {
            // Only drops the form reference. After this, SetButtonState still updates states but
            // skips invalidation.
            this.formEx = null;
        }

        #endregion IDisposable Members
    }
}
