/*
 * Holds the state of one row in SkinTreeView: its caption, expanded and hover flags, child list,
 * and the rectangle it was last drawn in. The view writes the flags and Rectang while handling the
 * mouse and painting, then reads them back for hit tests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SkinControl.SkinControl.SkinControls.SkinTreeView
{
	public class SkinTreeNode
	{
		private bool mvarIsShowChildren;

		private string mvarMapId;

		private string mvarText;

		private bool mvarMouserOver;

		private SkinTreeNode mvarFather;

		private string mvarNavigateFrom;

		private List<SkinTreeNode> mvarChildren;

		private Rectangle mvarRectang;

		/// <summary>
		/// If Children is later set to null, the view skips this row's children instead of failing.
		/// </summary>
		public SkinTreeNode()
		{
			this.Children = new List<SkinTreeNode>();
		}

		public bool isShowChildren
		{
			get
			{
				return this.mvarIsShowChildren;
			}
			set
			{
				this.mvarIsShowChildren = value;
			}
		}

		public string Mapid
		{
			get
			{
				return this.mvarMapId;
			}
			set
			{
				this.mvarMapId = value;
			}
		}

		public string Text
		{
			get
			{
				return this.mvarText;
			}
			set
			{
				this.mvarText = value;
			}
		}

		public bool MouserOver
		{
			get
			{
				return this.mvarMouserOver;
			}
			set
			{
				this.mvarMouserOver = value;
			}
		}

		public SkinTreeNode Father
		{
			get
			{
				return this.mvarFather;
			}
			set
			{
				this.mvarFather = value;
			}
		}

		public string NavigateFrom
		{
			get
			{
				return this.mvarNavigateFrom;
			}
			set
			{
				this.mvarNavigateFrom = value;
			}
		}

		public List<SkinTreeNode> Children
		{
			get
			{
				return this.mvarChildren;
			}
			set
			{
				this.mvarChildren = value;
			}
		}

		/// <summary>
		/// Empty until first painted, and an empty rectangle contains no point, so a node not yet
		/// drawn is never hit.
		/// </summary>
		public Rectangle Rectang
		{
			get
			{
				return this.mvarRectang;
			}
			set
			{
				this.mvarRectang = value;
			}
		}
	}
}
