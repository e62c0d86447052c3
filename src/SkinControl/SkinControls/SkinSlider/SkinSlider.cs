/*
 * Shows a list of pictures one at a time and slides the next one in from the right, both on a
 * timer and when either arrow is clicked. start builds two WinForms timers. The slide timer fires
 * every TimeInterval milliseconds and moves to the next index with wrap-around. The 10 ms
 * animation timer counts animationStep down from 20 and repaints. OnPaint draws the outgoing and
 * incoming pictures shifted by that step and stops the animation timer once the step reaches zero.
 * A click outside the arrows hands the current item's GGUrl to Process.Start.
 */
namespace SkinControl.SkinControl.SkinControls.SkinSlider
{
    // Type: SkinControl.SkinControl.SkinControls.SkinSlider.SkinSlider
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class SkinSlider : Control
    {
        // Nested Types
        public enum AnimationStyle
        {
            // Fields
            Expand = 1,
            Fading = 2,
            Swing = 0,
            Switching = 3
        }

        // Fields
        private AnimationStyle animationStyle;
        private IContainer components;
        private Rectangle leftArrowRect;
        private int previousIndex;
        private Rectangle rightArrowRect;
        private Timer animationTimer;
        private List<GGInfo> items;
        private Image arrowImage;
        private Timer slideTimer;
        private int currentIndex;
        private int animationStep;
        private int timeInterval;

        // Properties
        public AnimationStyle cStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return animationStyle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                animationStyle = value;
            }
        }

        public List<GGInfo> PGGinfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return items;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A new list starts at its first picture; the old indices may lie past its end.
                items = value;
                previousIndex = 0;
                currentIndex = 0;
                Invalidate();
            }
        }

        public int TimeInterval
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return timeInterval;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                timeInterval = value;
            }
        }

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitStyles()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void start()
        {
            // Arrow clicks that change the index call animationTimer.Start, and that timer is
            // created only here, so start must run before the arrows are used.
            slideTimer = new Timer();
            // TimeInterval is read only at this point. A WinForms Timer rejects an Interval below
            // 1, so a positive value must be set before start, and later changes do not reach the
            // running timer.
            slideTimer.Interval = TimeInterval;
            slideTimer.Tick += new EventHandler(Animation_Tick);
            slideTimer.Start();
            animationTimer = new Timer();
            animationTimer.Interval = 10;
            // The animation timer is created stopped; only an index change starts it, and only
            // OnPaint stops it.
            animationTimer.Tick += new EventHandler(AnimationTimer_Tick);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SkinSlider()
        {
            items = new List<GGInfo>();
            arrowImage = RenderHelper.GetImageFormResourceStream("arrow.png");
            // animationStep starts at 20, so the first paints take the sliding branch with both
            // indices at 0 and offset 0. Item 0 is drawn full-size, and its copy at x=Width falls
            // outside the control.
            animationStep = 20;
            InitializeComponent();
            InitStyles();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnimationTimer_Tick(Object sender, EventArgs e)
        {
            // Twenty ticks of this timer make one slide; the tick only changes state, and
            // Invalidate lets OnPaint draw the new offset.
            animationStep--;
            Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Animation_Tick(Object sender, EventArgs e)
        {
            // Advances while a later item exists and wraps to 0 from the last item. With zero or
            // one item neither branch runs, so nothing moves.
            if (items.Count > (currentIndex + 1))
            {
                previousIndex = currentIndex;
                currentIndex++;
                // Every index change resets the step to 20 so the slide starts from the old
                // picture in full view; the wrap from the last item to 0 still slides the new
                // picture in from the right.
                animationStep = 20;
                animationTimer.Start();
                Invalidate();
            }
            else
            {
                if (currentIndex > 0)
                {
                    previousIndex = currentIndex;
                    currentIndex = 0;
                    animationStep = 20;
                    animationTimer.Start();
                    Invalidate();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // The arrow rectangles are set in OnPaint, so before the first paint they are empty
            // and every click falls through to the link branch. Which mouse button was released is
            // not checked.
            if (leftArrowRect.Contains(new Point(mevent.X, mevent.Y)))
            {
                if (currentIndex > 0)
                {
                    previousIndex = currentIndex;
                    currentIndex--;
                    animationStep = 20;
                    animationTimer.Start();
                    Invalidate();
                }
                else
                {
                    // At the first item the left arrow wraps to the last, for example from 0 to 4
                    // with 5 items; with a single item the check fails and nothing happens.
                    if (items.Count > (currentIndex + 1))
                    {
                        previousIndex = currentIndex;
                        currentIndex = items.Count - 1;
                        animationStep = 20;
                        animationTimer.Start();
                        Invalidate();
                    }
                }
            }
            else
            {
                if (rightArrowRect.Contains(new Point(mevent.X, mevent.Y)))
                {
                    // The right arrow follows the slide timer's rule: the next item, or back to 0
                    // from the last.
                    if (items.Count > (currentIndex + 1))
                    {
                        previousIndex = currentIndex;
                        currentIndex++;
                        animationStep = 20;
                        animationTimer.Start();
                        Invalidate();
                    }
                    else
                    {
                        if (currentIndex > 0)
                        {
                            previousIndex = currentIndex;
                            currentIndex = 0;
                            animationStep = 20;
                            animationTimer.Start();
                            Invalidate();
                        }
                    }
                }
                else
                {
                    // The bound check skips an empty list, where index 0 has no item.
                    if (currentIndex < PGGinfo.Count)
                    {
                        Process.Start(PGGinfo[currentIndex].GGUrl);
                    }
                }
            }
            base.OnMouseUp(mevent);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Both arrows are centred vertically and straddle the edges. With a 30x40 arrow on a
            // 200-pixel-high control, the left one spans x -15 to 15 at y=80 and the right one
            // starts at Width-15, so only half of each is visible.
            leftArrowRect = new Rectangle(-1 * (arrowImage.Width / 2), (Height - arrowImage.Height) / 2, arrowImage.Width, arrowImage.Height);
            rightArrowRect = new Rectangle(Width - (arrowImage.Width / 2), (Height - arrowImage.Height) / 2, arrowImage.Width, arrowImage.Height);
            base.OnPaint(pe);
            Graphics graphics = pe.Graphics;
            if (PGGinfo.Count > 0)
            {
                // The timer is stopped only from inside the paint. If the control is not painted,
                // the step keeps going below zero, so the next paint ends the slide there too.
                if (animationStep <= 0)
                {
                    graphics.DrawImage(PGGinfo[currentIndex].GGImage, new Rectangle(0, 0, Width, Height));
                    animationTimer.Stop();
                }
                else
                {
                    // Offset grows by Width/20 per step. With Width 400 and step 15, offset is -5 *
                    // 20 = -100: the old picture is drawn from x=-100 and the new one from x=300.
                    // Any remainder of Width/20 leaves a small gap at the end, which the step-zero
                    // full draw covers.
                    Int32 offset = (-1 * (20 - animationStep)) * (Width / 20);
                    graphics.DrawImage(PGGinfo[previousIndex].GGImage, new Rectangle(offset, 0, Width, Height));
                    graphics.DrawImage(PGGinfo[currentIndex].GGImage, new Rectangle(Width + offset, 0, Width, Height));
                }
            }
            // The arrows are drawn after the pictures so they sit on top.
            graphics.DrawImage(arrowImage, leftArrowRect);
            graphics.DrawImage(arrowImage, rightArrowRect);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The timers exist once start has run; disposing them stops them.
            if (disposing && slideTimer != null)
            {
                slideTimer.Dispose();
                animationTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the hand cursor over the whole control, since OnMouseUp acts on a click anywhere in
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // SkinSlider
            // 
            Cursor = Cursors.Hand;

            ResumeLayout(false);
        }
    }

    /// <summary>
    /// One slide: the image OnPaint stretches to the control's size and the string OnMouseUp passes
    /// to Process.Start while that slide is shown.
    /// </summary>
    [Serializable]
    public class GGInfo
    {
        // Fields
        private Image ggImage;
        private string ggUrl;

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GGInfo()
        {
        }

        // Properties
        public Image GGImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ggImage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ggImage = value;
            }
        }

        public string GGUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ggUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ggUrl = value;
            }
        }
    }
}
