/*
 * Draws a two-level list of SkinTreeNode rows, each one image high with its text and a state icon.
 * An expanded row is followed by its children, framed by separator lines. Painting stores each
 * drawn row's rectangle in its node, and mouse moves and clicks hit-test those stored rectangles,
 * so hit tests always reflect the last paint. Clicks toggle expansion and raise temOnClick with
 * the hit node as sender; moves set hover flags. Both then invalidate, so the next paint shows the
 * changed flags and records fresh rectangles.
 */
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
				// Replacing the list repaints at once, so the new nodes get rectangles before they
				// can be hit; the colour, font and padding setters below do not invalidate, so
				// their changes show at the next repaint.
				this.mvarNodes = value;
				base.Invalidate();
			}
		}

		public event SkinControlChildItemOnClick temOnClick
		{
			add
			{
				// Lock-free add: combine with the value read, then swap it in only if the field
				// still holds that value; if another thread changed it meanwhile, CompareExchange
				// returns the newer value and the loop retries with it.
				SkinControlChildItemOnClick current = this.itemOnClick;
				SkinControlChildItemOnClick original;
				do
				{
					original = current;
					SkinControlChildItemOnClick changed = (SkinControlChildItemOnClick)Delegate.Combine(original, value);
					current = System.Threading.Interlocked.CompareExchange<SkinControlChildItemOnClick>(ref this.itemOnClick, changed, original);
				}
				while (current != original);
			}
			remove
			{
				SkinControlChildItemOnClick current = this.itemOnClick;
				SkinControlChildItemOnClick original;
				do
				{
					original = current;
					SkinControlChildItemOnClick changed = (SkinControlChildItemOnClick)Delegate.Remove(original, value);
					current = System.Threading.Interlocked.CompareExchange<SkinControlChildItemOnClick>(ref this.itemOnClick, changed, original);
				}
				while (current != original);
			}
		}

		private void InitializeStyles()
		{
			base.SetStyle(ControlStyles.UserPaint, true);
			base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			base.SetStyle(ControlStyles.ResizeRedraw, true);
			base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			base.UpdateStyles();
		}

		/// <summary>
		/// The six images are read once here, and OnPaint uses their Height for every row's layout,
		/// so each load has to yield an image.
		/// </summary>
		public SkinTreeView()
		{
			this.imageNodeCollapsed = RenderHelper.GetImageFormResourceStream(ResourceStrings.StringDecoder.GetString(3224));
			this.imageChildrenNodeCollapsed = RenderHelper.GetImageFormResourceStream(ResourceStrings.StringDecoder.GetString(3332));
			this.imageNodeExpanded = RenderHelper.GetImageFormResourceStream(ResourceStrings.StringDecoder.GetString(3444));
			this.imageChildrenNodeExpanded = RenderHelper.GetImageFormResourceStream(ResourceStrings.StringDecoder.GetString(3554));
			this.imageChildrenNode = RenderHelper.GetImageFormResourceStream(ResourceStrings.StringDecoder.GetString(3670));
			this.imageNode = RenderHelper.GetImageFormResourceStream(ResourceStrings.StringDecoder.GetString(3782));
			this.InitializeComponent();
			this.InitializeStyles();
		}

		/// <summary>
		/// X position of top-level row text; child text is drawn at twice this value.
		/// </summary>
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

		/// <summary>
		/// Children of a collapsed row keep rectangles from the last time they were drawn, which is
		/// why they are not tested here unless the row was already showing them.
		/// </summary>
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
			foreach (SkinTreeNode node in this.Nodes)
			{
				bool wasShowingChildren = node.isShowChildren;
				if (node.Rectang.Contains(new Point(mevent.X, mevent.Y)))
				{
					node.isShowChildren = !node.isShowChildren;
				}
				if (wasShowingChildren && node.Children != null)
				{
					foreach (SkinTreeNode child in node.Children)
					{
						// The handler gets the child or the top-level node itself as sender, so it
						// tells the two levels apart by the node it receives.
						if (child.Rectang.Contains(new Point(mevent.X, mevent.Y)) && this.itemOnClick != null)
						{
							this.itemOnClick(child, new EventArgs());
						}
					}
				}
				if (node.Rectang.Contains(new Point(mevent.X, mevent.Y)) && this.itemOnClick != null)
				{
					this.itemOnClick(node, new EventArgs());
				}
			}
			base.Invalidate();
		}

		/// <summary>
		/// Only children of expanded rows get their hover flag updated; the others keep their last
		/// flag until their row is expanded and the mouse moves again.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs mevent)
		{
			if (this.Nodes == null)
			{
				return;
			}
			foreach (SkinTreeNode node in this.Nodes)
			{
				if (node.Rectang.Contains(new Point(mevent.X, mevent.Y)))
				{
					node.MouserOver = true;
				}
				else
				{
					node.MouserOver = false;
				}
				if (node.isShowChildren && node.Children != null)
				{
					foreach (SkinTreeNode child in node.Children)
					{
						if (child.Rectang.Contains(new Point(mevent.X, mevent.Y)))
						{
							child.MouserOver = true;
						}
						else
						{
							child.MouserOver = false;
						}
					}
				}
			}
			// Each mouse move repaints the whole control, so the hot colour follows the pointer.
			base.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			Image nodeImage = null;
			Image childImage = null;
			Image stateImage = null;
			Color color = this.TextColor;
			if (this.Nodes != null)
			{
				int x = 0;
				// y is the running offset, built up from each drawn row's height plus the
				// separator lines; x always stays 0, so every row spans the full width.
				int y = 0;
				foreach (SkinTreeNode node in this.Nodes)
				{
					// An expanded or hovered row uses the hot colour and the alternate set of
					// images; otherwise the plain set is used.
					if (node.isShowChildren || node.MouserOver)
					{
						color = this.TextHotColor;
						nodeImage = this.imageNodeCollapsed;
						childImage = this.imageChildrenNodeExpanded;
						stateImage = this.imageChildrenNodeCollapsed;
					}
					else
					{
						color = this.TextColor;
						nodeImage = this.imageNode;
						childImage = this.imageChildrenNode;
						stateImage = this.imageNodeExpanded;
					}
					// Worked layout with 40 px row images and 30 px child images, the first of two
					// rows expanded with three children: row one covers 0 to 40, a line at 40
					// gives y 41, children start at 41, 71 and 101, and a line at 131 gives y 132,
					// so row two starts at 132.
					Rectangle nodeRect = new Rectangle(x, y, base.Width, nodeImage.Height);
					node.Rectang = nodeRect;
					pe.Graphics.DrawImage(nodeImage, nodeRect);
					SizeF textSize = pe.Graphics.MeasureString(node.Text, this.TextFont);
					using (SolidBrush brush = new SolidBrush(color))
					{
						// The cast comes before the division, so with a 40 px image and 17.5 px
						// text the difference truncates to 22 and the text sits 11 px below the
						// row top.
						pe.Graphics.DrawString(node.Text, this.TextFont, brush, new Point(this.LeftPadding, y + (int)(nodeImage.Height - textSize.Height) / 2));
					}
					// The state icon sits 32 px in from the right edge and is centred vertically
					// in the row the same way as the text.
					pe.Graphics.DrawImage(stateImage, base.Width - 32, y + (nodeImage.Height - stateImage.Height) / 2);
					y += nodeImage.Height;
					if (node.isShowChildren && node.Children != null)
					{
						// When a row is expanded, its children are framed by a 1 px line above and
						// below, and y grows by 1 for each line so the next row starts beneath
						// it.
						using (Pen pen = new Pen(this.LineColor))
						{
							pe.Graphics.DrawLine(pen, 0, y, base.Width, y);
						}
						y++;
						foreach (SkinTreeNode child in node.Children)
						{
							if (child.isShowChildren || child.MouserOver)
							{
								childImage = this.imageChildrenNodeExpanded;
								color = this.TextHotColor;
							}
							else
							{
								color = this.TextColor;
								childImage = this.imageChildrenNode;
							}
							Rectangle childRect = new Rectangle(x, y, base.Width, childImage.Height);
							child.Rectang = childRect;
							pe.Graphics.DrawImage(childImage, childRect);
							SizeF childTextSize = pe.Graphics.MeasureString(child.Text, this.SecTextFont);
							using (SolidBrush brush = new SolidBrush(color))
							{
								// Child text is indented twice as far as top-level text and drawn
								// in the secondary font.
								pe.Graphics.DrawString(child.Text, this.SecTextFont, brush, new Point(this.LeftPadding * 2, y + (int)(childImage.Height - childTextSize.Height) / 2));
							}
							y += childImage.Height;
						}
						using (Pen pen = new Pen(this.LineColor))
						{
							pe.Graphics.DrawLine(pen, 0, y, base.Width, y);
						}
						y++;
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
			// The six images loaded in the constructor are released along with the control.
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
