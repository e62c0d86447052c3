/*
 * Shows a countdown to TaxDate as text, redrawn once per second. The constructor only sets up a
 * one-second timer whose Tick invalidates the control. Ticking begins only after Start is called;
 * until then the text changes only when something else repaints the control. Each paint works the
 * span out again from the current clock, so no countdown state is kept between ticks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace SkinControl.SkinControl.SkinControls.SkinTimer
{
	public class SkinTimer : Control
	{
		private Timer timer;

		private DateTime taxDate;

		private IContainer components;

		/// <summary>
		/// Left unset, this stays DateTime.MinValue, so the span lies far below -50 days and the
		/// second past-date text is shown.
		/// </summary>
		public DateTime TaxDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.taxDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.taxDate = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SkinTimer()
		{
			this.timer = new Timer();
			this.InitializeComponent();
			this.InitializeStyles();
			this.BackColor = Color.Transparent;
			this.timer.Interval = 1000;
			this.timer.Tick += this.OnTimerTick;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Start()
		{
			this.timer.Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTimerTick(object sender, EventArgs e)
		{
			base.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			// The span is measured again on every paint rather than counted down per tick, so a
			// late or skipped tick cannot make the display drift.
			TimeSpan timeSpan = this.TaxDate - DateTime.Now;
			string str = "";
			// The whole span is compared, not Days: Days is truncated toward zero, so a date up to a
			// day in the past would still give Days of 0.
			if (timeSpan >= TimeSpan.Zero)
			{
				// Each number comes from the span's own fields, so 1 day 2:03:04 gives 1, 2, 3 and
				// 4, joined by the fetched separator texts; Hours, Minutes and Seconds stay within
				// 23, 59 and 59.
				str = timeSpan.Days.ToString() + ResourceStrings.StringDecoder.GetString(3892) + timeSpan.Hours.ToString() + ResourceStrings.StringDecoder.GetString(3898) + timeSpan.Minutes.ToString() + ResourceStrings.StringDecoder.GetString(3906) + timeSpan.Seconds.ToString() + ResourceStrings.StringDecoder.GetString(3914);
			}
			else
			{
				str = ResourceStrings.StringDecoder.GetString(3920);
				// Days is truncated toward zero, so a date 49.5 days past gives -49 and keeps the
				// first text, while 50 days or more past switches to the second.
				if (timeSpan.Days <= -50)
				{
					str = ResourceStrings.StringDecoder.GetString(3938);
				}
			}
			using (SolidBrush brush = new SolidBrush(this.ForeColor))
			{
				pe.Graphics.DrawString(str, this.Font, brush, new PointF(0f, 0f));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeStyles()
		{
			base.SetStyle(ControlStyles.UserPaint, true);
			base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			base.SetStyle(ControlStyles.ResizeRedraw, true);
			base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			base.UpdateStyles();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			// Disposing the timer stops it, so it no longer repaints or holds this control.
			if (disposing)
			{
				this.timer.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new Container();
		}
	}
}
