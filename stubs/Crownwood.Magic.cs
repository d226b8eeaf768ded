// Stand-in for Crownwood.Magic's TabControl and TabPage, a commercial control library that no
// registry serves. Only the members Form1 uses: a strip of page titles (at the top with
// PositionTop), the selected page filling the rest, and a click on a title selecting that page.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.Magic.Collections;

namespace Crownwood.Magic.Controls
{
	public class TabPage : Panel
	{
		public string Title;
		/// <summary>
		/// This stub stores Icon but OnPaint draws only Title; Crownwood.Magic's TabControl shows a
		/// page's icon beside its title.
		/// </summary>
		public Icon Icon;
		public bool Selected;
	}

	public class TabControl : Control
	{
		private const int StripHeight = 25;
		public bool PositionTop;
		public readonly TabPageCollection TabPages;
		private int selectedIndex = -1;
		/// <summary>A page chosen by SelectedTab before it was added; selected once it is.</summary>
		private TabPage pending;

		public TabControl()
		{
			this.TabPages = new TabPageCollection(this);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public int SelectedIndex
		{
			get { return this.selectedIndex; }
			set { this.selectedIndex = value; this.Arrange(); }
		}

		public TabPage SelectedTab
		{
			get { return this.selectedIndex >= 0 && this.selectedIndex < this.TabPages.Count ? this.TabPages[this.selectedIndex] : null; }
			set
			{
				this.pending = value;
				this.PagesChanged();
			}
		}

		internal void PagesChanged()
		{
			int index = this.TabPages.IndexOf(this.pending);
			if (index >= 0)
			{
				this.pending = null;
				this.selectedIndex = index;
			}
			this.Arrange();
		}

		private Rectangle Strip()
		{
			return new Rectangle(0, this.PositionTop ? 0 : this.Height - StripHeight, this.Width, StripHeight);
		}

		private void Arrange()
		{
			Rectangle page = new Rectangle(0, this.PositionTop ? StripHeight : 0, this.Width, this.Height - StripHeight);
			for (int i = 0; i < this.TabPages.Count; i++)
			{
				this.TabPages[i].Bounds = page;
				this.TabPages[i].Visible = i == this.selectedIndex;
			}
			this.Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			this.Arrange();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle strip = this.Strip();
			for (int i = 0; i < this.TabPages.Count; i++)
			{
				Rectangle title = new Rectangle(i * this.Width / this.TabPages.Count, strip.Y, this.Width / this.TabPages.Count, StripHeight);
				ControlPaint.DrawButton(e.Graphics, title, i == this.selectedIndex ? ButtonState.Pushed : ButtonState.Normal);
				TextRenderer.DrawText(e.Graphics, this.TabPages[i].Title, this.Font, title, this.ForeColor);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (this.TabPages.Count > 0 && this.Strip().Contains(e.X, e.Y))
				this.SelectedIndex = e.X * this.TabPages.Count / this.Width;
		}
	}
}

namespace Crownwood.Magic.Collections
{
	public class TabPageCollection : CollectionBase
	{
		private Crownwood.Magic.Controls.TabControl owner;

		internal TabPageCollection(Crownwood.Magic.Controls.TabControl owner)
		{
			this.owner = owner;
		}

		public Crownwood.Magic.Controls.TabPage this[int index]
		{
			get { return (Crownwood.Magic.Controls.TabPage)this.List[index]; }
		}

		public int IndexOf(Crownwood.Magic.Controls.TabPage page)
		{
			return this.List.IndexOf(page);
		}

		public void AddRange(Crownwood.Magic.Controls.TabPage[] pages)
		{
			foreach (Crownwood.Magic.Controls.TabPage page in pages)
				this.List.Add(page);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			this.owner.Controls.Add((Control)value);
			this.owner.PagesChanged();
		}
	}
}
