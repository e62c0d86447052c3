using System;
using System.Drawing;
using Xunit;

namespace SkinControl.Tests
{
    public class SkinCheckBoxTests
    {
        private const int CheckMark = 0x106010;

        private class TestCheckBox : SkinCheckBox
        {
            public void UserClick() { OnClick(EventArgs.Empty); }
        }

        [Fact]
        public void ClickTogglesCheckedAndTheCheckMarkShowsOnlyWhenChecked()
        {
            TestCheckBox checkBox = new TestCheckBox();
            checkBox.Size = new Size(100, 20);
            Assert.NotEqual(CheckMark, Painting.Rgb(checkBox, 7, 9));
            checkBox.UserClick();
            Assert.True(checkBox.Checked);
            Assert.Equal(CheckMark, Painting.Rgb(checkBox, 7, 9));
            checkBox.UserClick();
            Assert.False(checkBox.Checked);
            Assert.Equal(0xFFFFFF, Painting.Rgb(checkBox, 7, 9));
        }

        [Theory]
        [InlineData(ContentAlignment.MiddleLeft, false, 1, 3)]
        [InlineData(ContentAlignment.MiddleLeft, true, 86, 3)]
        [InlineData(ContentAlignment.MiddleRight, false, 86, 3)]
        [InlineData(ContentAlignment.MiddleRight, true, 1, 3)]
        [InlineData(ContentAlignment.TopLeft, false, 1, 2)]
        [InlineData(ContentAlignment.BottomRight, false, 86, 5)]
        [InlineData(ContentAlignment.TopCenter, false, 43, 2)]
        [InlineData(ContentAlignment.BottomCenter, true, 43, 5)]
        public void PlacesTheBoxByCheckAlignAndRightToLeft(ContentAlignment align, bool rightToLeft, int x, int y)
        {
            SkinCheckBox checkBox = new SkinCheckBox();
            checkBox.Size = new Size(100, 20);
            checkBox.Checked = true;
            checkBox.CheckAlign = align;
            checkBox.RightToLeft = rightToLeft ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;
            using (Bitmap bitmap = Painting.Draw(checkBox))
            {
                Assert.Equal(CheckMark, bitmap.GetPixel(x + 2, y + 2).ToArgb() & 0xFFFFFF);
                Assert.Equal(CheckMark, bitmap.GetPixel(x + 11, y + 11).ToArgb() & 0xFFFFFF);
            }
        }

        [Fact]
        public void ThemeColoursAreDerivedFromLightBlueAndClamped()
        {
            Type colors = typeof(SkinCheckBox).Assembly.GetType("ColorPalette.SkinColors");
            Assert.Equal(Color.FromArgb(255, 110, 205, 253), (Color)colors.GetField("BorderColor").GetValue(null));
            Assert.Equal(Color.FromArgb(255, 73, 172, 231), (Color)colors.GetField("GradientColor").GetValue(null));
        }
    }
}
