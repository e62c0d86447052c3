/*
 * Exercises several small skinned controls, either by painting them or by driving them through
 * protected handlers. Picture controls are checked by sampling single pixels at points whose
 * colors the settings decide. The drop-down menu is hosted on a shown form because its open rows
 * are painted on the form and read back from the screen. The text box needs a real window handle
 * for the character messages it is sent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SkinControl.SkinControl.SkinControls.SkinDropDownMenu;
using SkinControl.SkinControl.SkinControls.SkinGlassButton;
using SkinControl.SkinControl.SkinControls.SkinProgreeBar;
using SkinControl.SkinControl.SkinControls.SkinProgressBar;
using Xunit;

namespace SkinControl.Tests
{
    public class SmallControlsTests
    {
        private class TestMenu : SkinDropDownMenu
        {
            /// <summary>
            /// Clicks inside the menu's own 100 by 20 area, at 5, 5.
            /// </summary>
            public void UserClick() { OnMouseClick(Painting.Left(5, 5)); }
        }

        private class TestTextBox : SkinComBox
        {
            public void Type(char c)
            {
                // Handle needs the control to have a window, which showing the form creates.
                Message message = Message.Create(Handle, 0x0102, (IntPtr)c, IntPtr.Zero); // WM_CHAR
                WndProc(ref message);
            }
        }

        [Fact]
        public void SkinStaticPaintsThePictureThatMatchesChecked()
        {
            SkinStatic label = new SkinStatic();
            label.Size = new Size(100, 30);
            label.Checked = true;
            // The pixel at x 92 in the middle row changes with Checked, so each state paints its
            // own picture.
            Assert.Equal(0x20A020, Painting.Rgb(label, 92, 15)); // radiocheck
            label.Checked = false;
            Assert.Equal(0xA02020, Painting.Rgb(label, 92, 15)); // radio
            Assert.Equal(0x2020A0, Painting.Rgb(label, 8, 15)); // Linear, at the left
        }

        [Fact]
        public void SkinDropDownMenuOpensOnOneClickAndClosesOnTheNext()
        {
            using (Form form = new Form())
            {
                TestMenu menu = new TestMenu();
                menu.Bounds = new Rectangle(20, 20, 100, 20);
                menu.ItemHeigth = 15;
                menu.BackColor = Color.Lime;
                menu.Items = new List<SkinDropDownMenuItem> { new SkinDropDownMenuItem { Text = "a" }, new SkinDropDownMenuItem { Text = "b" }, new SkinDropDownMenuItem { Text = "c" } };
                int clicks = 0;
                menu.MouseClick += delegate { clicks++; };
                form.Controls.Add(menu);
                form.Show();
                // Lets the form paint once before the first click.
                Application.DoEvents();

                // The first click opens the list, and the paint then lays each item out below the
                // menu, starting at its height of 20 and stepping by ItemHeigth 15.
                menu.UserClick();
                Painting.Draw(menu).Dispose();
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(new Rectangle(0, 20 + i * 15, 100, 15), menu.Items[i].Rectang);
                    // Clearing the rectangles lets the closed state show that a later paint lays
                    // nothing out.
                    menu.Items[i].Rectang = Rectangle.Empty;
                }
                // The rows are painted on the form, below the menu.
                using (Bitmap screen = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(screen))
                {
                    // Form point 110, 77 is menu top 20, plus menu height 20, plus 37, which falls
                    // in the third row (30..45 below the menu); it must show the menu's Lime
                    // BackColor on screen.
                    g.CopyFromScreen(form.PointToScreen(new Point(110, 20 + 20 + 37)), Point.Empty, new Size(1, 1));
                    Assert.Equal(Color.Lime.ToArgb(), screen.GetPixel(0, 0).ToArgb());
                }

                menu.UserClick();
                // After the second click the paint leaves the items' rectangles Empty, and
                // MouseClick has run for both clicks.
                Painting.Draw(menu).Dispose();
                Assert.Equal(Rectangle.Empty, menu.Items[0].Rectang);
                Assert.Equal(2, clicks);
            }
        }

        [Fact]
        public void SkinComBoxTakesTypedText()
        {
            using (Form form = new Form())
            {
                TestTextBox textBox = new TestTextBox();
                // Showing the form creates the handle that Type passes with each message.
                form.Controls.Add(textBox);
                form.Show();
                foreach (char c in "abc")
                {
                    textBox.Type(c);
                }
                // Each WM_CHAR passed to WndProc must append its character to Text.
                Assert.Equal("abc", textBox.Text);
            }
        }

        [Fact]
        public void SkinProgreeeBarFillsTheShareThatSetStaticWidthGives()
        {
            SkinProgreeeBar bar = new SkinProgreeeBar();
            bar.Size = new Size(200, 20);
            bar.alp = 255;
            // 40 here is a share of the width: 40 of 100 on a 200-pixel bar fills 80 pixels, so x
            // 79 is the fill color and x 80 the empty one.
            bar.SetStaticWidth(40);
            using (Bitmap bitmap = Painting.Draw(bar))
            {
                Assert.Equal(0x0C81E8, bitmap.GetPixel(79, 10).ToArgb() & 0xFFFFFF);
                Assert.Equal(0xF7F7F7, bitmap.GetPixel(80, 10).ToArgb() & 0xFFFFFF);
            }
        }

        [Fact]
        public void SkinProgressBarPaintsItsThreeSharesInProportion()
        {
            SkinProgressBar bar = new SkinProgressBar();
            bar.Size = new Size(200, 40);
            bar.UploadTax = 50;
            bar.NoUploadTax = 30;
            // Shares 50, 30 and 20 sum to 100, so on 200 pixels they take 100, 60 and 40: red
            // 0..99, lime 100..159 and blue 160..199.
            bar.UploadingTax = 20;
            bar.UploadTaxColor = Color.Red;
            bar.NoUploadTaxColor = Color.Lime;
            bar.UploadingTaxColor = Color.Blue;
            using (Bitmap bitmap = Painting.Draw(bar))
            {
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(99, 5).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(100, 5).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(159, 19).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(160, 5).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(199, 5).ToArgb());
                // The blue share does not reach row 20 at the bar's right edge, while lime does
                // reach row 19 at its last column.
                Assert.NotEqual(Color.Blue.ToArgb(), bitmap.GetPixel(199, 20).ToArgb());
            }
        }
    }
}
