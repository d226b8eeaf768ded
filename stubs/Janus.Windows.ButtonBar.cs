// Stand-in for Janus.Windows.ButtonBar, a commercial Outlook-style bar control that no registry
// serves. Only the members Form1 uses: the style settings are stored, not drawn. The bar draws each
// group's header one under the other and the selected group's items under its header.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.ButtonBar
{
	public enum AlphaMode { Gradient }
	public enum BorderStyle { Flat }
	public enum GroupAppearance { Flat }
	public enum ItemAppearance { MenuBar }
	public enum BackgroundGradientMode { Vertical, ForwardDiagonal }
	public enum OwnerDrawnArea { Whole }
	public enum SelectionArea { LastDisplayed }
	public enum ThemedArea { None }
	public enum ButtonBarView { Default }

	public class FormatStyle
	{
		public int Alpha;
		public Color BackColor;
		public Color BackColorGradient;
		public AlphaMode BackColorAlphaMode;
		public AlphaMode BackColorGradientAlphaMode;
		public BackgroundGradientMode BackgroundGradientMode;
	}

	public delegate void ItemEventHandler(object sender, ItemEventArgs e);

	public class ItemEventArgs : EventArgs
	{
		public ButtonBarItem Item;

		public ItemEventArgs(ButtonBarItem item)
		{
			this.Item = item;
		}
	}

	public class ButtonBarItem
	{
		private string text;
		private Icon icon;
		private Image image;
		internal ButtonBarGroup Group;
		public string ToolTipText;
		public int SmallImageIndex;

		public string Text
		{
			get { return this.text; }
			set { this.text = value; this.Changed(); }
		}

		public Icon Icon
		{
			get { return this.icon; }
			set { this.icon = value; this.Changed(); }
		}

		public Image Image
		{
			get { return this.image; }
			set { this.image = value; this.Changed(); }
		}

		private void Changed()
		{
			if (this.Group != null)
				this.Group.Changed();
		}
	}

	public class ButtonBarGroup
	{
		private string text;
		internal ButtonBar Bar;
		public string Key;
		public ButtonBarView View;
		public readonly ButtonBarItemCollection Items;

		public ButtonBarGroup()
		{
			this.Items = new ButtonBarItemCollection(this);
		}

		public ButtonBarGroup(string text) : this()
		{
			this.text = text;
		}

		public string Text
		{
			get { return this.text; }
			set { this.text = value; this.Changed(); }
		}

		internal void Changed()
		{
			if (this.Bar != null)
				this.Bar.Invalidate();
		}
	}

	public class ButtonBarItemCollection : CollectionBase
	{
		private ButtonBarGroup owner;

		internal ButtonBarItemCollection(ButtonBarGroup owner)
		{
			this.owner = owner;
		}

		public ButtonBarItem this[int index]
		{
			get { return (ButtonBarItem)this.List[index]; }
		}

		public void Add(ButtonBarItem item)
		{
			this.List.Add(item);
		}

		public void Insert(int index, ButtonBarItem item)
		{
			this.List.Insert(index, item);
		}

		public void Remove(ButtonBarItem item)
		{
			if (this.List.Contains(item))
				this.List.Remove(item);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((ButtonBarItem)value).Group = this.owner;
			this.owner.Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((ButtonBarItem)value).Group = null;
			this.owner.Changed();
		}
	}

	public class ButtonBarGroupCollection : CollectionBase
	{
		private ButtonBar owner;

		internal ButtonBarGroupCollection(ButtonBar owner)
		{
			this.owner = owner;
		}

		public ButtonBarGroup this[int index]
		{
			get { return (ButtonBarGroup)this.List[index]; }
		}

		/// <summary>The group whose Key is key, else null.</summary>
		public ButtonBarGroup this[string key]
		{
			get
			{
				foreach (ButtonBarGroup group in this.List)
				{
					if (group.Key == key)
						return group;
				}
				return null;
			}
		}

		public void Add(ButtonBarGroup group)
		{
			this.List.Add(group);
		}

		public void Remove(ButtonBarGroup group)
		{
			if (this.List.Contains(group))
				this.List.Remove(group);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((ButtonBarGroup)value).Bar = this.owner;
			if (this.owner.SelectedGroup == null)
				this.owner.SelectedGroup = (ButtonBarGroup)value;
			this.owner.Invalidate();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((ButtonBarGroup)value).Bar = null;
			if (this.owner.SelectedGroup == value)
				this.owner.SelectedGroup = this.Count > 0 ? this[0] : null;
			this.owner.Invalidate();
		}
	}

	public class ButtonBar : Control, ISupportInitialize
	{
		private const int RowHeight = 22;
		public int Alpha;
		public AlphaMode AlphaMode;
		public BorderStyle BorderStyle;
		public Color DropLineColor;
		public Color FlatBorderColor;
		public GroupAppearance GroupAppearance;
		public ItemAppearance ItemAppearance;
		public OwnerDrawnArea OwnerDrawnArea;
		public SelectionArea SelectionArea;
		public ThemedArea ThemedAreas;
		public Size SmallImageSize;
		public FormatStyle GroupsFormatStyle = new FormatStyle();
		public FormatStyle HoverGroupFormatStyle = new FormatStyle();
		public FormatStyle HoverItemFormatStyle = new FormatStyle();
		public FormatStyle ItemsFormatStyle = new FormatStyle();
		public FormatStyle SelectedItemFormatStyle = new FormatStyle();
		public readonly ButtonBarGroupCollection Groups;
		public event ItemEventHandler ItemClick;
		private ButtonBarGroup selectedGroup;
		private TextBox editor;
		private ToolTip tip = new ToolTip();

		public ButtonBar()
		{
			this.Groups = new ButtonBarGroupCollection(this);
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>The group whose items are shown.</summary>
		public ButtonBarGroup SelectedGroup
		{
			get { return this.selectedGroup; }
			set { this.selectedGroup = value; this.Invalidate(); }
		}

		/// <summary>The rows top to bottom: each group's header, the selected one followed by its items.</summary>
		private ArrayList Rows()
		{
			ArrayList rows = new ArrayList();
			foreach (ButtonBarGroup group in this.Groups)
			{
				rows.Add(group);
				if (group == this.selectedGroup)
					rows.AddRange(group.Items);
			}
			return rows;
		}

		private object RowAt(int y)
		{
			ArrayList rows = this.Rows();
			if (y < 0 || y / RowHeight >= rows.Count)
				return null;
			return rows[y / RowHeight];
		}

		public ButtonBarItem GetItemFromPoint(int x, int y)
		{
			return this.RowAt(y) as ButtonBarItem;
		}

		public ButtonBarGroup GetGroupFromPoint(int x, int y)
		{
			return this.RowAt(y) as ButtonBarGroup;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ArrayList rows = this.Rows();
			for (int i = 0; i < rows.Count; i++)
			{
				Rectangle row = new Rectangle(0, i * RowHeight, this.Width, RowHeight);
				ButtonBarGroup group = rows[i] as ButtonBarGroup;
				if (group != null)
				{
					ControlPaint.DrawButton(e.Graphics, row, ButtonState.Normal);
					TextRenderer.DrawText(e.Graphics, group.Text, this.Font, row, this.ForeColor);
					continue;
				}
				ButtonBarItem item = (ButtonBarItem)rows[i];
				Rectangle image = new Rectangle(4, row.Y + 3, 16, 16);
				if (item.Icon != null)
					e.Graphics.DrawIcon(item.Icon, image);
				else if (item.Image != null)
					e.Graphics.DrawImage(item.Image, image);
				row.X = 24;
				row.Width -= 24;
				TextRenderer.DrawText(e.Graphics, item.Text, this.Font, row, this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
			}
		}

		/// <summary>A left click on a header selects that group; on an item it raises ItemClick.</summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button != MouseButtons.Left)
				return;
			object row = this.RowAt(e.Y);
			if (row is ButtonBarGroup)
				this.SelectedGroup = (ButtonBarGroup)row;
			else if (row != null && this.ItemClick != null)
				this.ItemClick(this, new ItemEventArgs((ButtonBarItem)row));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			ButtonBarItem item = this.GetItemFromPoint(e.X, e.Y);
			string text = item == null ? "" : item.ToolTipText;
			if (this.tip.GetToolTip(this) != text)
				this.tip.SetToolTip(this, text);
		}

		public void RenameItem(ButtonBarItem item)
		{
			this.Edit(item, item.Text);
		}

		public void RenameGroup(ButtonBarGroup group)
		{
			if (group != null)
				this.Edit(group, group.Text);
		}

		/// <summary>An edit box over the row of target: Enter or leaving it sets the new Text, Escape keeps the old.</summary>
		private void Edit(object target, string text)
		{
			this.EndEdit(true);
			this.editor = new TextBox();
			this.editor.Bounds = new Rectangle(0, this.Rows().IndexOf(target) * RowHeight, this.Width, RowHeight);
			this.editor.Text = text;
			this.editor.Tag = target;
			this.editor.KeyDown += new KeyEventHandler(this.editor_KeyDown);
			this.editor.Leave += new EventHandler(this.editor_Leave);
			this.Controls.Add(this.editor);
			this.editor.Focus();
			this.editor.SelectAll();
		}

		private void editor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
			{
				e.SuppressKeyPress = true;
				this.EndEdit(e.KeyCode == Keys.Enter);
			}
		}

		private void editor_Leave(object sender, EventArgs e)
		{
			this.EndEdit(true);
		}

		private void EndEdit(bool keep)
		{
			TextBox box = this.editor;
			if (box == null)
				return;
			this.editor = null;
			if (keep && box.Tag is ButtonBarGroup)
				((ButtonBarGroup)box.Tag).Text = box.Text;
			else if (keep)
				((ButtonBarItem)box.Tag).Text = box.Text;
			this.Controls.Remove(box);
			box.Dispose();
		}
	}
}
