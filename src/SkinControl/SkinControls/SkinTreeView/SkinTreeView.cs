using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SkinControl.SkinControl.SkinControls.SkinTreeView
{
	public class SkinTreeView : Control
	{
		private Image imageNodeCollapsed;

		private Image imageChildrenNodeCollapsed;

		private Image imageNodeExpanded;

		private Image imageChildrenNodeExpanded;

		private Image imageChildrenNode;

		private Image imageNode;

		private SkinControlChildItemOnClick itemOnClick;

		private List<SkinTreeNode> mvarNodes;

		private int mvarNodeLeftPadding;

		private Color mvarNodeTextColor;

		private Color mvarNodeHotTextColor;

		private Color mvarLineColor;

		private Font mvarNodeFont;

		private Font mvarSecondaryNodeFont;

		private System.ComponentModel.IContainer components;

		public List<SkinTreeNode> Nodes
		{
			get
			{
				return this.mvarNodes;
			}
			set
			{
				this.mvarNodes = value;
				base.Invalidate();
			}
		}

		/// <summary>
		/// The add and remove accessors retry with CompareExchange until no other thread has
		/// swapped the delegate between the read and the write, so no concurrent subscription is
		/// lost.
		/// </summary>
		public event SkinControlChildItemOnClick temOnClick
		{
			add
			{
				SkinControlChildItemOnClick skinControlChildItemOnClick = this.itemOnClick;
				SkinControlChildItemOnClick skinControlChildItemOnClick2;
				do
				{
					skinControlChildItemOnClick2 = skinControlChildItemOnClick;
					SkinControlChildItemOnClick value2 = (SkinControlChildItemOnClick)Delegate.Combine(skinControlChildItemOnClick2, value);
					skinControlChildItemOnClick = System.Threading.Interlocked.CompareExchange<SkinControlChildItemOnClick>(ref this.itemOnClick, value2, skinControlChildItemOnClick2);
				}
				while (skinControlChildItemOnClick != skinControlChildItemOnClick2);
			}
			remove
			{
				SkinControlChildItemOnClick skinControlChildItemOnClick = this.itemOnClick;
				SkinControlChildItemOnClick skinControlChildItemOnClick2;
				do
				{
					skinControlChildItemOnClick2 = skinControlChildItemOnClick;
					SkinControlChildItemOnClick value2 = (SkinControlChildItemOnClick)Delegate.Remove(skinControlChildItemOnClick2, value);
					skinControlChildItemOnClick = System.Threading.Interlocked.CompareExchange<SkinControlChildItemOnClick>(ref this.itemOnClick, value2, skinControlChildItemOnClick2);
				}
				while (skinControlChildItemOnClick != skinControlChildItemOnClick2);
			}
		}

		private void InitializeStyles()
		{
			base.SetStyle(ControlStyles.UserPaint, true);
			// User painting and double buffering stop the repaints on every mouse move from
			// flickering.
			base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			base.SetStyle(ControlStyles.ResizeRedraw, true);
			base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			base.UpdateStyles();
		}

		public SkinTreeView()
		{
			// All six images are loaded once here; OnPaint uses their sizes, so none may be null.
			this.imageNodeCollapsed = RenderHelper.GetImageFormResourceStream(ResourceStrings.StringDecoder.GetString(3224));
			this.imageChildrenNodeCollapsed = RenderHelper.GetImageFormResourceStream(ResourceStrings.StringDecoder.GetString(3332));
			this.imageNodeExpanded = RenderHelper.GetImageFormResourceStream(ResourceStrings.StringDecoder.GetString(3444));
			this.imageChildrenNodeExpanded = RenderHelper.GetImageFormResourceStream(ResourceStrings.StringDecoder.GetString(3554));
			this.imageChildrenNode = RenderHelper.GetImageFormResourceStream(ResourceStrings.StringDecoder.GetString(3670));
			this.imageNode = RenderHelper.GetImageFormResourceStream(ResourceStrings.StringDecoder.GetString(3782));
			this.InitializeComponent();
			this.InitializeStyles();
		}

		public int LeftPadding
		{
			get
			{
				return this.mvarNodeLeftPadding;
			}
			set
			{
				this.mvarNodeLeftPadding = value;
			}
		}

		public Color TextColor
		{
			get
			{
				return this.mvarNodeTextColor;
			}
			set
			{
				this.mvarNodeTextColor = value;
			}
		}

		public Color TextHotColor
		{
			get
			{
				return this.mvarNodeHotTextColor;
			}
			set
			{
				this.mvarNodeHotTextColor = value;
			}
		}

		public Color LineColor
		{
			get
			{
				return this.mvarLineColor;
			}
			set
			{
				this.mvarLineColor = value;
			}
		}

		public Font TextFont
		{
			get
			{
				// Until a font is set, rows are drawn in the control's own font.
				return this.mvarNodeFont ?? this.Font;
			}
			set
			{
				this.mvarNodeFont = value;
			}
		}

		public Font SecTextFont
		{
			get
			{
				return this.mvarSecondaryNodeFont ?? this.Font;
			}
			set
			{
				this.mvarSecondaryNodeFont = value;
			}
		}

		protected override void OnMouseClick(MouseEventArgs mevent)
		{
			base.OnMouseClick(mevent);
			if (this.Nodes == null)
			{
				return;
			}
			// Children are tested only when their row was already expanded before this click, so
			// the click that expands a row cannot also hit a child whose rectangle is still left
			// over from an earlier paint.
			foreach (SkinTreeNode current in this.Nodes)
			{
				bool wasShowingChildren = current.isShowChildren;
				if (current.Rectang.Contains(new Point(mevent.X, mevent.Y)))
				{
					current.isShowChildren = !current.isShowChildren;
				}
				if (wasShowingChildren && current.Children != null)
				{
					foreach (SkinTreeNode current2 in current.Children)
					{
						// Child hit rectangles come from the last paint, so they are only valid
						// while the parent stays expanded; collapsed children keep old rectangles,
						// which is why isShowChildren is checked first.
						if (current2.Rectang.Contains(new Point(mevent.X, mevent.Y)) && this.itemOnClick != null)
						{
							this.itemOnClick(current2, new EventArgs());
						}
					}
				}
				// The click event fires for a top-level row as well as for children, and sender is
				// the SkinTreeNode that was hit.
				if (current.Rectang.Contains(new Point(mevent.X, mevent.Y)) && this.itemOnClick != null)
				{
					this.itemOnClick(current, new EventArgs());
				}
			}
			// The invalidate repaints with the new expand state, which also recomputes every row's
			// hit rectangle.
			base.Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs mevent)
		{
			if (this.Nodes == null)
			{
				return;
			}
			foreach (SkinTreeNode current in this.Nodes)
			{
				if (current.Rectang.Contains(new Point(mevent.X, mevent.Y)))
				{
					current.MouserOver = true;
				}
				else
				{
					current.MouserOver = false;
				}
				if (current.isShowChildren && current.Children != null)
				{
					foreach (SkinTreeNode current2 in current.Children)
					{
						if (current2.Rectang.Contains(new Point(mevent.X, mevent.Y)))
						{
							current2.MouserOver = true;
						}
						else
						{
							current2.MouserOver = false;
						}
					}
				}
			}
			// The whole control repaints on every mouse move, even when no hover flag changed.
			base.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			Image image = null;
			Image image2 = null;
			Image image3 = null;
			Color color = this.TextColor;
			if (this.Nodes != null)
			{
				int num = 0;
				// num2 is the running y offset, built up from each drawn row's height plus the
				// separator lines; num always stays 0, so every row spans the full width.
				int num2 = 0;
				foreach (SkinTreeNode current in this.Nodes)
				{
					if (current.isShowChildren || current.MouserOver)
					{
						color = this.TextHotColor;
						image = this.imageNodeCollapsed;
						image2 = this.imageChildrenNodeExpanded;
						image3 = this.imageChildrenNodeCollapsed;
					}
					else
					{
						color = this.TextColor;
						image = this.imageNode;
						image2 = this.imageChildrenNode;
						image3 = this.imageNodeExpanded;
					}
					// Row height is the height of the background image, so the images decide the
					// layout; a 40 px image with a 16 px text height puts the text 12 px below the
					// row top.
					Rectangle rectangle = new Rectangle(num, num2, base.Width, image.Height);
					// OnPaint is the only place that assigns Rectang, so hit testing in the mouse
					// handlers relies on at least one paint having run.
					current.Rectang = rectangle;
					pe.Graphics.DrawImage(image, rectangle);
					SizeF sizeF = pe.Graphics.MeasureString(current.Text, this.TextFont);
					using (SolidBrush brush = new SolidBrush(color))
					{
						pe.Graphics.DrawString(current.Text, this.TextFont, brush, new Point(this.LeftPadding, num2 + (int)(image.Height - sizeF.Height) / 2));
					}
					// The indicator image sits 32 px in from the right edge and is centred
					// vertically on the row.
					pe.Graphics.DrawImage(image3, base.Width - 32, num2 + (image.Height - image3.Height) / 2);
					num2 += image.Height;
					if (current.isShowChildren && current.Children != null)
					{
						// When a row is expanded, its children are framed by a 1 px line above and
						// below, and num2 grows by 1 for each line so the next row starts beneath
						// it.
						using (Pen pen = new Pen(this.LineColor))
						{
							pe.Graphics.DrawLine(pen, 0, num2, base.Width, num2);
						}
						num2++;
						foreach (SkinTreeNode current2 in current.Children)
						{
							if (current2.isShowChildren || current2.MouserOver)
							{
								image2 = this.imageChildrenNodeExpanded;
								color = this.TextHotColor;
							}
							else
							{
								color = this.TextColor;
								image2 = this.imageChildrenNode;
							}
							Rectangle rectangle2 = new Rectangle(num, num2, base.Width, image2.Height);
							current2.Rectang = rectangle2;
							pe.Graphics.DrawImage(image2, rectangle2);
							SizeF sizeF2 = pe.Graphics.MeasureString(current2.Text, this.SecTextFont);
							// Child text is indented by twice LeftPadding so it shows as one level
							// deeper.
							using (SolidBrush brush = new SolidBrush(color))
							{
								pe.Graphics.DrawString(current2.Text, this.SecTextFont, brush, new Point(this.LeftPadding * 2, num2 + (int)(image2.Height - sizeF2.Height) / 2));
							}
							num2 += image2.Height;
						}
						using (Pen pen = new Pen(this.LineColor))
						{
							pe.Graphics.DrawLine(pen, 0, num2, base.Width, num2);
						}
						num2++;
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			if (disposing)
			{
				this.imageNodeCollapsed.Dispose();
				this.imageChildrenNodeCollapsed.Dispose();
				this.imageNodeExpanded.Dispose();
				this.imageChildrenNodeExpanded.Dispose();
				this.imageChildrenNode.Dispose();
				this.imageNode.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
