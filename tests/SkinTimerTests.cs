/*
 * Checks that the countdown control paints the time left until TaxDate as text at its top left,
 * that disposing it stops its internal Windows Forms timer, and which message it paints once the
 * date has passed. AssertShows draws the expected string in the timer's own font and fore color
 * onto its background. It then compares that picture with the control's painting pixel by pixel.
 */
using System;
using System.Drawing;
using System.Reflection;
using ResourceStrings;
using SkinControl.SkinControl.SkinControls.SkinTimer;
using Xunit;

namespace SkinControl.Tests
{
    public class SkinTimerTests
    {
        /// <summary>Asserts that the timer paints exactly the given text at its top left.</summary>
        private static void AssertShows(string text, SkinTimer timer)
        {
            using (Bitmap expected = Painting.Picture(timer.Width, timer.Height, timer.BackColor))
            using (Graphics g = Graphics.FromImage(expected))
            using (Bitmap actual = Painting.Draw(timer))
            {
                // The text goes onto the background picture, so any difference in wording, font,
                // color or position fails the comparison below.
                g.DrawString(text, timer.Font, new SolidBrush(timer.ForeColor), new PointF(0f, 0f));
                for (int x = 0; x < timer.Width; x++)
                {
                    for (int y = 0; y < timer.Height; y++)
                    {
                        Assert.True(expected.GetPixel(x, y) == actual.GetPixel(x, y), "differs at " + x + "," + y + " from " + text);
                    }
                }
            }
        }

        private static SkinTimer Timer(TimeSpan fromNow)
        {
            SkinTimer timer = new SkinTimer();
            timer.BackColor = Color.White;
            timer.Size = new Size(300, 20);
            timer.TaxDate = DateTime.Now + fromNow;
            return timer;
        }

        [Fact]
        public void ShowsTheTimeLeftUntilTaxDate()
        {
            // The extra 800 ms keeps the remaining seconds above 30 while the test runs, so a
            // count of whole seconds still reads 30.
            SkinTimer timer = Timer(new TimeSpan(2, 3, 5, 30) + TimeSpan.FromMilliseconds(800));
            timer.Start();
            AssertShows("2" + StringDecoder.GetString(3892) + "3" + StringDecoder.GetString(3898) + "5" + StringDecoder.GetString(3906) + "30" + StringDecoder.GetString(3914), timer);

            timer.Dispose();
            // Start enables the private timer field, and after Dispose its Enabled must be false,
            // which is read here through reflection.
            Assert.False(((System.Windows.Forms.Timer)typeof(SkinTimer).GetField("timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(timer)).Enabled);
        }

        [Fact]
        public void ShowsOneMessagePastTheDateAndAnotherFiftyDaysPast()
        {
            // Two hours and 49.5 days past give the same message and 50.5 days past gives another,
            // so the switch lies between those two ages.
            AssertShows(StringDecoder.GetString(3920), Timer(TimeSpan.FromHours(-2)));
            AssertShows(StringDecoder.GetString(3920), Timer(TimeSpan.FromDays(-49.5)));
            AssertShows(StringDecoder.GetString(3938), Timer(TimeSpan.FromDays(-50.5)));
        }
    }
}
