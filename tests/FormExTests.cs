using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace SkinControl.Tests
{
    public class FormExTests
    {
        // On a 400 px form: close 370..400, maximize 340..370, contact 310..340, minimize
        // 280..310, upgrade 250..280, all at the top.
        private static readonly Point Close = new Point(385, 8), Max = new Point(355, 8), Contact = new Point(325, 8), Upgrade = new Point(265, 8), Empty = new Point(200, 150);

        private class TestForm : FormEx
        {
            public int Upgrades;

            public TestForm()
            {
                Size = new Size(400, 300);
                CommandExecuted += delegate { Upgrades++; };
            }

            public void Press(Point p) { OnMouseDown(Painting.Left(p.X, p.Y)); }
            public void Release(Point p) { OnMouseUp(Painting.Left(p.X, p.Y)); }
            public void MoveTo(Point p) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0)); }
            public void ClickAt(Point p) { Press(p); Release(p); }
        }

        [Fact]
        public void CaptionButtonsCloseMaximizeAndRaiseTheUpgradeCommand()
        {
            TestForm form = new TestForm();
            form.ClickAt(Upgrade);
            Assert.Equal(1, form.Upgrades);
            form.ClickAt(Max);
            Assert.Equal(FormWindowState.Maximized, form.WindowState);
            form.ClickAt(Max);
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            form.ClickAt(Close);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void APressActsOnlyWhenReleasedOnTheSameButton()
        {
            TestForm form = new TestForm();
            form.Press(Close);
            form.MoveTo(Empty); // DownLeave
            form.Release(Empty);
            form.MoveTo(Close); // highlighted, not pressed
            form.Release(Close);
            form.Press(Close);
            form.Release(Max);
            Assert.False(form.IsDisposed);
            Assert.Equal(FormWindowState.Normal, form.WindowState);

            form.ClickAt(Contact); // no contact link is configured here: nothing happens
            form.Press(Close);
            form.MoveTo(Empty);
            form.MoveTo(Close); // back: pressed again
            form.Release(Close);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void HoverShowsTheHighlightImageAndTooltip()
        {
            using (TestForm form = new TestForm())
            {
                form.MoveTo(Close);
                Assert.Equal(0xE03030, Painting.Rgb(form, Close.X, Close.Y));
                Assert.Equal("关&amp;闭", form.ToolTip.GetToolTip(form));
                form.Press(Close);
                Assert.Equal(0x600000, Painting.Rgb(form, Close.X, Close.Y));
                form.MoveTo(Empty);
                Assert.Equal(0x901010, Painting.Rgb(form, Close.X, Close.Y));
            }
        }

        [Fact]
        public void ButtonsFollowTheRightEdgeAndTheUpgradeCommandStaysConnected()
        {
            using (TestForm form = new TestForm())
            {
                form.Width = 500;
                Assert.Equal(0x901010, Painting.Rgb(form, Close.X + 100, Close.Y));
                form.ClickAt(new Point(Upgrade.X + 100, Upgrade.Y));
                Assert.Equal(1, form.Upgrades);
            }
        }

        [Fact]
        public void NoButtonCoversAnotherWhenMinimizeOrMaximizeIsOff()
        {
            using (TestForm form = new TestForm())
            {
                form.ShowMin = false;
                form.Width = 500; // close 470, maximize 440, contact 410, minimize 380, upgrade 350
                form.ClickAt(new Point(Upgrade.X + 100, Upgrade.Y));
                Assert.Equal(1, form.Upgrades);
                form.ClickAt(new Point(395, 8));
                Assert.Equal(FormWindowState.Minimized, form.WindowState);
            }
            using (TestForm form = new TestForm())
            {
                form.ShowMax = false;
                form.Width = 500; // maximize hidden: close 470, contact 440, minimize 410
                form.ClickAt(new Point(Max.X + 100, Max.Y));
                Assert.Equal(FormWindowState.Normal, form.WindowState);
            }
        }

        [Fact]
        public void CloseOnlyHidesASmallForm()
        {
            using (TestForm form = new TestForm())
            {
                form.IssamllFrom = true;
                form.Show();
                form.ClickAt(Close);
                Assert.False(form.Visible);
                Assert.False(form.IsDisposed);
            }
        }

        [Fact]
        public void APressOffTheButtonsDragsTheFormUntilRelease()
        {
            using (TestForm form = new TestForm())
            {
                form.Location = new Point(10, 10);
                Cursor.Position = new Point(100, 100);
                form.Press(Empty);
                Cursor.Position = new Point(130, 120);
                form.MoveTo(Empty);
                Assert.Equal(new Point(40, 30), form.Location);
                form.Release(Empty);
                Cursor.Position = new Point(160, 160);
                form.MoveTo(Empty);
                Assert.Equal(new Point(40, 30), form.Location);
            }
        }
    }
}
