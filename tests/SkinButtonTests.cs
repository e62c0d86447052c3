using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace SkinControl.Tests
{
    public class SkinButtonTests
    {
        // Placeholder colours of button/Resources/*.png.
        private const int Normal = 0x4080C0, Highlight = 0x40C040, Focus = 0xC0C040, Down = 0xC04040;

        private class TestButton : SkinButton
        {
            public void Hover() { OnMouseEnter(EventArgs.Empty); }
            public void Press(int x, int y) { OnMouseDown(Painting.Left(x, y)); }
            public void Release(int x, int y) { OnMouseUp(Painting.Left(x, y)); }
        }

        [Fact]
        public void PaintsTheStateImageForEachState()
        {
            TestButton button = new TestButton();
            Assert.Equal(Normal, Painting.Rgb(button, 34, 11));
            button.Hover();
            Assert.Equal(Highlight, Painting.Rgb(button, 34, 11));
            button.Press(10, 10);
            Assert.Equal(Down, Painting.Rgb(button, 34, 11));
            button.Release(10, 10);
            Assert.Equal(Highlight, Painting.Rgb(button, 34, 11));
            button.Press(10, 10);
            button.Release(200, 10);
            Assert.Equal(Focus, Painting.Rgb(button, 34, 11));

            button.Enabled = false;
            Color disabled = Painting.Draw(button).GetPixel(34, 11);
            Assert.True(disabled.R > 220 && disabled.G > 220 && disabled.B > 220, disabled.ToString());
        }

        [Theory]
        [InlineData(TextImageRelation.Overlay, false, 3, 3)]
        [InlineData(TextImageRelation.ImageBeforeText, false, 3, 3)]
        [InlineData(TextImageRelation.ImageBeforeText, true, 49, 3)]
        [InlineData(TextImageRelation.TextBeforeImage, false, 46, 3)]
        [InlineData(TextImageRelation.ImageAboveText, false, 26, 3)]
        [InlineData(TextImageRelation.TextAboveImage, false, 26, 4)]
        public void PlacesTheIconByTextImageRelationAndRightToLeft(TextImageRelation relation, bool rightToLeft, int x, int y)
        {
            SkinButton button = new SkinButton();
            button.Image = Painting.Picture(16, 16, Color.Purple);
            button.TextImageRelation = relation;
            button.RightToLeft = rightToLeft ? RightToLeft.Yes : RightToLeft.No;
            using (Bitmap bitmap = Painting.Draw(button))
            {
                Assert.Equal(Color.Purple.ToArgb(), bitmap.GetPixel(x + 1, y + 1).ToArgb());
                Assert.Equal(Color.Purple.ToArgb(), bitmap.GetPixel(x + 14, y + 14).ToArgb());
                Assert.NotEqual(Color.Purple.ToArgb(), bitmap.GetPixel(x + 17, y + 8).ToArgb());
            }
        }

        [Fact]
        public void TextAboveImageFillsTheSpaceAboveTheIcon()
        {
            SkinButton button = new SkinButton();
            button.Size = new Size(68, 60);
            button.Text = "Text";
            button.ForeColor = Color.Black;
            button.TextAlign = ContentAlignment.BottomCenter;
            button.Image = Painting.Picture(16, 16, Color.Purple);
            button.TextImageRelation = TextImageRelation.TextAboveImage;
            // The icon is at y 41..57, so bottom-aligned text ends just above it.
            int lowestText = 0;
            using (Bitmap bitmap = Painting.Draw(button))
            {
                for (int y = 0; y < button.Height; y++)
                {
                    for (int x = 0; x < button.Width; x++)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        if (c.R < 0x40 && c.G < 0x40 && c.B < 0x40)
                        {
                            lowestText = y;
                        }
                    }
                }
            }
            Assert.InRange(lowestText, 30, 40);
        }
    }
}
