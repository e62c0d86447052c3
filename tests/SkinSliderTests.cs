using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SkinControl.SkinControl.SkinControls.SkinSlider;
using Xunit;

namespace SkinControl.Tests
{
    public class SkinSliderTests
    {
        private class TestSlider : SkinSlider
        {
            public TestSlider(params Color[] colors)
            {
                Size = new Size(200, 100);
                foreach (Color color in colors)
                {
                    PGGinfo.Add(new GGInfo { GGImage = Painting.Picture(200, 100, color), GGUrl = "about:blank" });
                }
                TimeInterval = 1000;
                start();
                Painting.Draw(this).Dispose(); // lays out the arrows
            }

            public void LeftArrow() { OnMouseUp(Painting.Left(5, 50)); }
            public void RightArrow() { OnMouseUp(Painting.Left(195, 50)); }

            /// <summary>Runs the slide to its end and gives the colour of the picture shown.</summary>
            public Color Shown()
            {
                for (int i = 0; i < 20; i++)
                {
                    AnimationTimer_Tick(null, EventArgs.Empty);
                }
                using (Bitmap bitmap = Painting.Draw(this))
                {
                    return bitmap.GetPixel(100, 50);
                }
            }
        }

        [Fact]
        public void ArrowsStepToTheNextPictureAndWrap()
        {
            TestSlider slider = new TestSlider(Color.Red, Color.Lime, Color.Blue);
            slider.RightArrow();
            Assert.Equal(Color.Lime.ToArgb(), slider.Shown().ToArgb());
            slider.RightArrow();
            Assert.Equal(Color.Blue.ToArgb(), slider.Shown().ToArgb());
            slider.RightArrow();
            Assert.Equal(Color.Red.ToArgb(), slider.Shown().ToArgb());

            // A shorter list set while its third picture shows starts at its first picture.
            slider.LeftArrow();
            slider.PGGinfo = new List<GGInfo> { new GGInfo { GGImage = Painting.Picture(200, 100, Color.Yellow) } };
            Assert.Equal(Color.Yellow.ToArgb(), slider.Shown().ToArgb());

            slider.Dispose();
            Assert.False(((Timer)typeof(SkinSlider).GetField("slideTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(slider)).Enabled);
        }

        [Fact]
        public void WrapsBackwardsAndOnTheTimerButNotWithOnePicture()
        {
            TestSlider slider = new TestSlider(Color.Red, Color.Lime, Color.Blue);
            slider.LeftArrow();
            Assert.Equal(Color.Blue.ToArgb(), slider.Shown().ToArgb());
            slider.LeftArrow();
            Assert.Equal(Color.Lime.ToArgb(), slider.Shown().ToArgb());
            slider.Animation_Tick(null, EventArgs.Empty);
            Assert.Equal(Color.Blue.ToArgb(), slider.Shown().ToArgb());
            slider.Animation_Tick(null, EventArgs.Empty);
            Assert.Equal(Color.Red.ToArgb(), slider.Shown().ToArgb());

            TestSlider single = new TestSlider(Color.Red);
            single.LeftArrow();
            single.RightArrow();
            single.Animation_Tick(null, EventArgs.Empty);
            Assert.Equal(Color.Red.ToArgb(), single.Shown().ToArgb());
        }
    }
}
