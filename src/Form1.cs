/*
 * A borderless Windows Forms window, top-most by default, keeps items that carry an address in
 * groups on a ButtonBar. It loads them from ./data/data.xml at start and writes them back when the
 * window closes. The constructor runs in a fixed order: the control layout, then config() for the
 * top-most and taskbar flags, then dataIn() to build one group per XML table, then OftenUsed() to
 * copy the most-clicked items into a second bar. A mouse-down on a bar records the item or group
 * under the pointer in renameItem and renameGroup and, on a right click, enables the matching
 * entries of a shared context menu; ClickMenuItem maps the clicked entry's text to a command that
 * acts on those fields. Clicking an item starts its address with Process.Start, picture boxes in
 * the top strip drag, hide and close the window, and a tray icon shows or hides it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using Janus.Windows.ButtonBar;
using Crownwood.Magic.Controls;
using Crownwood.Magic.Collections;
using DigeratiTech.Controls;

namespace 网站标签_继承的商业控件
{
	/// <summary>
	/// Main is declared here, so this form is the application's main form: closing it ends
	/// Application.Run, while hiding it leaves the program running in the tray.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// ctx is the context menu of both buttonBar and buttonBarIe; on a right click,
		/// buttonBar_MouseDown sets which of its entries are enabled.
		/// </summary>
		private System.Windows.Forms.ContextMenu ctx;
		private System.Windows.Forms.MenuItem menuItem_newI;
		private System.Windows.Forms.MenuItem menuItem_editI;
		private System.Windows.Forms.MenuItem menuItem_renI;
		private System.Windows.Forms.MenuItem menuItem_delI;
		/// <summary>
		/// menuItem5, menuItem2 and menuItem10 are separators and get no Click handler.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem_newG;
		private System.Windows.Forms.MenuItem menuItem_delG;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem_option;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem_help;
		private System.Windows.Forms.MenuItem menuItem_about;
		private System.Windows.Forms.MenuItem menuItem_editG;
		/// <summary>
		/// The handlers below use these indices: 0 is the fallback item image, 1 to 6 are the
		/// states of pic_ and picx, and 7 and 8 are the ONtop states.
		/// </summary>
		private ImageList imageList1;
		private System.Windows.Forms.PictureBox pic_;
		private System.Windows.Forms.PictureBox picx;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// notifyIcon1 uses ctxNotify as its menu, and a double click toggles the window, so the
		/// window can be reached again after Hide.
		/// </summary>
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.ContextMenu ctxNotify;
		private System.Windows.Forms.PictureBox ONtop;
		private System.Windows.Forms.MenuItem menuItemShow;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private Janus.Windows.ButtonBar.ButtonBar buttonBarIe;
		private Crownwood.Magic.Controls.TabControl tabControl1;
		private Crownwood.Magic.Controls.TabPage MyPage;
		private Crownwood.Magic.Controls.TabPage UserPage;
		private Crownwood.Magic.Controls.TabPage IePage;
		private DigeratiTech.Controls.DTFavorites dtFavorites;
		private Janus.Windows.ButtonBar.ButtonBar buttonBarUser;
		/// <summary>
		/// buttonBar holds the editable groups: dataIn fills it, WriteInFile saves it and every
		/// item and group command acts on it.
		/// </summary>
		private Janus.Windows.ButtonBar.ButtonBar buttonBar;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// config() reads only the first row of this set's first table.
		/// </summary>
		private DataSet dataConfig;
		/// <summary>
		/// dataIn fills this set once from data.xml; saving builds a new DataSet rather than
		/// reusing this one.
		/// </summary>
		private DataSet dataSet;
		/// <summary>
		/// One dialog instance serves both new and edit; NewItem tells the two modes apart by the
		/// dialog's Text, which ClickMenuItem sets just before the call.
		/// </summary>
		private New_Edit new_edit;
		/// <summary>
		/// Holds the last number used in a default group name. It only grows, so after deleting the
		/// group numbered 2, the next new group still gets 3 or higher.
		/// </summary>
		private int which=0;
		/// <summary>
		/// The item under the pointer at the last mouse-down on a bar, or null; the item commands
		/// and buttonBar_ItemClick read it.
		/// </summary>
		private MybuttonBarItem renameItem;
		/// <summary>
		/// Target of the group commands and of new items. A right click sets it, and the rename and
		/// delete group commands take SelectedGroup while it is still null.
		/// </summary>
		private ButtonBarGroup renameGroup;
		private ButtonBarItem layout;
		/// <summary>
		/// ismove is true between a press and a release on the top strip.
		/// </summary>
		private bool ismove;
		/// <summary>
		/// point keeps where the pointer was inside the picture box at the press.
		/// </summary>
		private Point point;
		/// <summary>
		/// The most entries OftenUsed keeps in its group.
		/// </summary>
		private int USER_NUM=10;

		public Form1 ()
		{
			// InitializeComponent must run first, because dataIn and OftenUsed add groups to the
			// bars it creates.
			InitializeComponent();
			this.new_edit=new New_Edit();
			this.dataSet=new DataSet();
			this.dataConfig=new DataSet();
			// A missing or unreadable config.xml throws here and the constructor fails; data.xml,
			// by contrast, is read in dataIn with its errors ignored.
			this.dataConfig.ReadXml("./data/config.xml");
			// config() overrides the TopMost and ShowInTaskbar values that InitializeComponent
			// set.
			config();
			dataIn();
			// OftenUsed copies from buttonBar, so it must follow dataIn. It runs only this once,
			// so its copies do not pick up later edits or clicks.
			OftenUsed();
		}

		/// <summary>
		/// components owns imageList1. Mono's NotifyIcon does not join the container it is given,
		/// so notifyIcon1 is disposed here too; left to its finalizer it hangs the exit.
		/// </summary>
		protected override  void Dispose ( bool disposing )
		{
			if(disposing)
			{
				if(components!=null)
				{
					components.Dispose();
				}
				this.notifyIcon1.Dispose();
			}
			base.Dispose(disposing);

		}

		/// <summary>
		/// Builds the controls, sets their properties, wires their events and adds them to the
		/// form. Layout is suspended around the whole block so the many property writes do not each
		/// trigger a relayout.
		/// </summary>
		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container();
			// Images and icons come from the form's embedded resources, keyed by control name.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.ctx = new System.Windows.Forms.ContextMenu();
			this.menuItem_newI = new System.Windows.Forms.MenuItem();
			this.menuItem_editI = new System.Windows.Forms.MenuItem();
			this.menuItem_renI = new System.Windows.Forms.MenuItem();
			this.menuItem_delI = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem_newG = new System.Windows.Forms.MenuItem();
			this.menuItem_editG = new System.Windows.Forms.MenuItem();
			this.menuItem_delG = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem_option = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem_help = new System.Windows.Forms.MenuItem();
			this.menuItem_about = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.pic_ = new System.Windows.Forms.PictureBox();
			this.picx = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.ctxNotify = new System.Windows.Forms.ContextMenu();
			this.menuItemShow = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.ONtop = new System.Windows.Forms.PictureBox();
			this.buttonBarUser = new Janus.Windows.ButtonBar.ButtonBar();
			this.buttonBarIe = new Janus.Windows.ButtonBar.ButtonBar();
			this.tabControl1 = new Crownwood.Magic.Controls.TabControl();
			this.IePage = new Crownwood.Magic.Controls.TabPage();
			this.dtFavorites = new DigeratiTech.Controls.DTFavorites();
			this.MyPage = new Crownwood.Magic.Controls.TabPage();
			this.UserPage = new Crownwood.Magic.Controls.TabPage();
			this.buttonBar = new Janus.Windows.ButtonBar.ButtonBar();
			((System.ComponentModel.ISupportInitialize)(this.buttonBarUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonBarIe)).BeginInit();
			this.IePage.SuspendLayout();
			this.MyPage.SuspendLayout();
			this.UserPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonBar)).BeginInit();
			this.SuspendLayout();
			// 
			// ctx
			// 
			this.ctx.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                this.menuItem_newI,
                                                                                this.menuItem_editI,
                                                                                this.menuItem_renI,
                                                                                this.menuItem_delI,
                                                                                this.menuItem5,
                                                                                this.menuItem_newG,
                                                                                this.menuItem_editG,
                                                                                this.menuItem_delG,
                                                                                this.menuItem2,
                                                                                this.menuItem_option,
                                                                                this.menuItem10,
                                                                                this.menuItem_help,
                                                                                this.menuItem_about});
			// 
			// menuItem_newI
			// 
			this.menuItem_newI.Index = 0;
			this.menuItem_newI.Text = "新建网站标签";
			// Every command entry goes to ClickMenuItem, which picks the action by this Text, so
			// the Text here and the table there must change together.
			this.menuItem_newI.Click += new System.EventHandler(this.ClickMenuItem);
			// 
			// menuItem_editI
			// 
			this.menuItem_editI.Index = 1;
			this.menuItem_editI.Text = "编辑网站标签";
			this.menuItem_editI.Click += new System.EventHandler(this.ClickMenuItem);
			// 
			// menuItem_renI
			// 
			this.menuItem_renI.Index = 2;
			this.menuItem_renI.Text = "重命名网站标签名";
			this.menuItem_renI.Click += new System.EventHandler(this.ClickMenuItem);
			// 
			// menuItem_delI
			// 
			this.menuItem_delI.Index = 3;
			this.menuItem_delI.Text = "删除网站标签";
			this.menuItem_delI.Click += new System.EventHandler(this.ClickMenuItem);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 4;
			this.menuItem5.Text = "-";
			// 
			// menuItem_newG
			// 
			this.menuItem_newG.Index = 5;
			this.menuItem_newG.Text = "新建组";
			this.menuItem_newG.Click += new System.EventHandler(this.ClickMenuItem);
			// 
			// menuItem_editG
			// 
			this.menuItem_editG.Index = 6;
			this.menuItem_editG.Text = "重命名组名";
			this.menuItem_editG.Click += new System.EventHandler(this.ClickMenuItem);
			// 
			// menuItem_delG
			// 
			this.menuItem_delG.Index = 7;
			this.menuItem_delG.Text = "删除组";
			this.menuItem_delG.Click += new System.EventHandler(this.ClickMenuItem);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 8;
			this.menuItem2.Text = "-";
			// 
			// menuItem_option
			// 
			this.menuItem_option.Index = 9;
			this.menuItem_option.Text = "选项...";
			this.menuItem_option.Click += new System.EventHandler(this.ClickMenuItem);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 10;
			this.menuItem10.Text = "-";
			// 
			// menuItem_help
			// 
			this.menuItem_help.Index = 11;
			this.menuItem_help.Text = "帮助...";
			this.menuItem_help.Click += new System.EventHandler(this.ClickMenuItem);
			// 
			// menuItem_about
			// 
			this.menuItem_about.Index = 12;
			this.menuItem_about.Text = "关于...";
			this.menuItem_about.Click += new System.EventHandler(this.ClickMenuItem);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			// The order of images in this stream fixes the indices that the mouse and ONtop
			// handlers use.
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pic_
			// 
			this.pic_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pic_.Image = ((System.Drawing.Image)(resources.GetObject("pic_.Image")));
			this.pic_.Location = new System.Drawing.Point(111, 3);
			// The mouse handlers compare this Name to tell pic_ from picx, so it must keep this
			// value.
			this.pic_.Name = "pic_";
			this.pic_.Size = new System.Drawing.Size(16, 16);
			this.pic_.TabIndex = 5;
			this.pic_.TabStop = false;
			this.pic_.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouseUpPic_x);
			this.pic_.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mouseMovePic_x);
			this.pic_.MouseLeave += new System.EventHandler(this.mouseLeavePic_x);
			this.pic_.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDownPic_x);
			// 
			// picx
			// 
			this.picx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picx.Image = ((System.Drawing.Image)(resources.GetObject("picx.Image")));
			this.picx.Location = new System.Drawing.Point(127, 3);
			this.picx.Name = "picx";
			this.picx.Size = new System.Drawing.Size(16, 16);
			this.picx.TabIndex = 5;
			this.picx.TabStop = false;
			// picx shares all four mouse handlers with pic_.
			this.picx.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouseUpPic_x);
			this.picx.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mouseMovePic_x);
			this.picx.MouseLeave += new System.EventHandler(this.mouseLeavePic_x);
			this.picx.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDownPic_x);
			// 
			// pictureBox3
			// 
			this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(95, 0);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(56, 22);
			this.pictureBox3.TabIndex = 5;
			this.pictureBox3.TabStop = false;
			// pictureBox3 and pictureBox1 form the top strip: pressing and dragging on either one
			// moves the window.
			this.pictureBox3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_move);
			this.pictureBox3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMove_Move);
			this.pictureBox3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_Move);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(1, -4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(96, 25);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_move);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMove_Move);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_Move);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenu = this.ctxNotify;
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "Less Is More";
			// The tray icon shows from the start, so a hidden window can be brought back even when
			// ShowInTaskbar is false.
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// ctxNotify
			// 
			this.ctxNotify.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.menuItemShow,
                                                                                      this.menuItem3,
                                                                                      this.menuItemExit,
                                                                                      this.menuItemAbout});
			// 
			// menuItemShow
			// 
			this.menuItemShow.DefaultItem = true;
			this.menuItemShow.Index = 0;
			this.menuItemShow.Text = "显示\\隐藏...";
			// The tray entries are dispatched by ClickMenuItem through the same text table as ctx.
			this.menuItemShow.Click += new System.EventHandler(this.ClickMenuItem);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 2;
			this.menuItemExit.Text = "退出";
			this.menuItemExit.Click += new System.EventHandler(this.ClickMenuItem);
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = 3;
			this.menuItemAbout.Text = "关于...";
			this.menuItemAbout.Click += new System.EventHandler(this.ClickMenuItem);
			// 
			// ONtop
			// 
			this.ONtop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(255)));
			this.ONtop.Location = new System.Drawing.Point(124, 32);
			this.ONtop.Name = "ONtop";
			this.ONtop.Size = new System.Drawing.Size(22, 22);
			this.ONtop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ONtop.TabIndex = 7;
			this.ONtop.TabStop = false;
			// ONtop toggles TopMost on each click.
			this.ONtop.Click += new System.EventHandler(this.ONtop_Click);
			// 
			// buttonBarUser
			// 
			this.buttonBarUser.Alpha = 140;
			this.buttonBarUser.AlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarUser.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.buttonBarUser.BorderStyle = Janus.Windows.ButtonBar.BorderStyle.Flat;
			this.buttonBarUser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonBarUser.DropLineColor = System.Drawing.Color.DarkSlateBlue;
			this.buttonBarUser.FlatBorderColor = System.Drawing.SystemColors.Control;
			this.buttonBarUser.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.buttonBarUser.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonBarUser.GroupAppearance = Janus.Windows.ButtonBar.GroupAppearance.Flat;
			this.buttonBarUser.GroupsFormatStyle.BackColor = System.Drawing.Color.White;
			this.buttonBarUser.GroupsFormatStyle.BackColorAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarUser.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.buttonBarUser.GroupsFormatStyle.BackColorGradientAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarUser.GroupsFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.Vertical;
			this.buttonBarUser.HoverGroupFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.buttonBarUser.HoverGroupFormatStyle.BackColorAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarUser.HoverGroupFormatStyle.BackColorGradient = System.Drawing.Color.Blue;
			this.buttonBarUser.HoverGroupFormatStyle.BackColorGradientAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarUser.HoverGroupFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.Vertical;
			this.buttonBarUser.HoverItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.buttonBarUser.HoverItemFormatStyle.BackColorAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarUser.HoverItemFormatStyle.BackColorGradient = System.Drawing.Color.Blue;
			this.buttonBarUser.HoverItemFormatStyle.BackColorGradientAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarUser.HoverItemFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.ForwardDiagonal;
			this.buttonBarUser.ItemAppearance = Janus.Windows.ButtonBar.ItemAppearance.MenuBar;
			this.buttonBarUser.ItemsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.buttonBarUser.Location = new System.Drawing.Point(0, 0);
			this.buttonBarUser.Name = "buttonBarUser";
			this.buttonBarUser.OwnerDrawnArea = Janus.Windows.ButtonBar.OwnerDrawnArea.Whole;
			this.buttonBarUser.SelectedItemFormatStyle.Alpha = 190;
			this.buttonBarUser.SelectedItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.buttonBarUser.SelectedItemFormatStyle.BackColorAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarUser.SelectedItemFormatStyle.BackColorGradient = System.Drawing.Color.Blue;
			this.buttonBarUser.SelectedItemFormatStyle.BackColorGradientAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarUser.SelectedItemFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.ForwardDiagonal;
			this.buttonBarUser.SelectionArea = Janus.Windows.ButtonBar.SelectionArea.LastDisplayed;
			this.buttonBarUser.Size = new System.Drawing.Size(148, 463);
			this.buttonBarUser.SmallImageSize = new System.Drawing.Size(16, 16);
			this.buttonBarUser.TabIndex = 6;
			this.buttonBarUser.Text = "buttonBar3";
			this.buttonBarUser.ThemedAreas = Janus.Windows.ButtonBar.ThemedArea.None;
			// buttonBarUser shares the MouseDown and ItemClick handlers with buttonBar but has no
			// context menu.
			this.buttonBarUser.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonBar_MouseDown);
			this.buttonBarUser.ItemClick += new Janus.Windows.ButtonBar.ItemEventHandler(this.buttonBar_ItemClick);
			// 
			// buttonBarIe
			// 
			this.buttonBarIe.Alpha = 140;
			this.buttonBarIe.AlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarIe.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.buttonBarIe.BorderStyle = Janus.Windows.ButtonBar.BorderStyle.Flat;
			// buttonBarIe uses the same context menu ctx as buttonBar.
			this.buttonBarIe.ContextMenu = this.ctx;
			this.buttonBarIe.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonBarIe.DropLineColor = System.Drawing.Color.DarkSlateBlue;
			this.buttonBarIe.FlatBorderColor = System.Drawing.SystemColors.Control;
			this.buttonBarIe.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonBarIe.GroupAppearance = Janus.Windows.ButtonBar.GroupAppearance.Flat;
			this.buttonBarIe.GroupsFormatStyle.BackColor = System.Drawing.Color.White;
			this.buttonBarIe.GroupsFormatStyle.BackColorAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarIe.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.buttonBarIe.GroupsFormatStyle.BackColorGradientAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarIe.GroupsFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.Vertical;
			this.buttonBarIe.HoverGroupFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.buttonBarIe.HoverGroupFormatStyle.BackColorAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarIe.HoverGroupFormatStyle.BackColorGradient = System.Drawing.Color.Magenta;
			this.buttonBarIe.HoverGroupFormatStyle.BackColorGradientAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarIe.HoverGroupFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.Vertical;
			this.buttonBarIe.HoverItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.buttonBarIe.HoverItemFormatStyle.BackColorAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarIe.HoverItemFormatStyle.BackColorGradient = System.Drawing.Color.Magenta;
			this.buttonBarIe.HoverItemFormatStyle.BackColorGradientAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarIe.HoverItemFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.ForwardDiagonal;
			this.buttonBarIe.ItemAppearance = Janus.Windows.ButtonBar.ItemAppearance.MenuBar;
			this.buttonBarIe.ItemsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.buttonBarIe.Location = new System.Drawing.Point(0, 0);
			this.buttonBarIe.Name = "buttonBarIe";
			this.buttonBarIe.OwnerDrawnArea = Janus.Windows.ButtonBar.OwnerDrawnArea.Whole;
			this.buttonBarIe.SelectedItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.buttonBarIe.SelectedItemFormatStyle.BackColorGradient = System.Drawing.Color.Magenta;
			this.buttonBarIe.SelectedItemFormatStyle.BackColorGradientAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBarIe.SelectedItemFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.ForwardDiagonal;
			this.buttonBarIe.SelectionArea = Janus.Windows.ButtonBar.SelectionArea.LastDisplayed;
			this.buttonBarIe.Size = new System.Drawing.Size(148, 463);
			this.buttonBarIe.SmallImageSize = new System.Drawing.Size(16, 16);
			this.buttonBarIe.TabIndex = 6;
			this.buttonBarIe.Text = "buttonBar3";
			this.buttonBarIe.ThemedAreas = Janus.Windows.ButtonBar.ThemedArea.None;
			// buttonBarIe starts hidden, and none of the loading code fills it.
			this.buttonBarIe.Visible = false;
			// 
			// tabControl1
			// 
			this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tabControl1.Location = new System.Drawing.Point(0, 31);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.PositionTop = true;
			this.tabControl1.SelectedIndex = 1;
			// The window opens on UserPage, the page that holds buttonBarUser.
			this.tabControl1.SelectedTab = this.UserPage;
			this.tabControl1.Size = new System.Drawing.Size(148, 488);
			this.tabControl1.TabIndex = 8;
			this.tabControl1.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
                                                                                          this.MyPage,
                                                                                          this.UserPage,
                                                                                          this.IePage});
			// 
			// IePage
			// 
			this.IePage.BackColor = System.Drawing.SystemColors.Control;
			this.IePage.Controls.Add(this.dtFavorites);
			this.IePage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.IePage.Icon = ((System.Drawing.Icon)(resources.GetObject("IePage.Icon")));
			this.IePage.Location = new System.Drawing.Point(0, 0);
			this.IePage.Name = "IePage";
			this.IePage.Selected = false;
			this.IePage.Size = new System.Drawing.Size(148, 463);
			this.IePage.TabIndex = 2;
			this.IePage.Title = "网站导航";
			// 
			// dtFavorites
			// 
			this.dtFavorites.AutoScroll = true;
			this.dtFavorites.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.dtFavorites.Dock = System.Windows.Forms.DockStyle.Fill;
			// The folder path given to DTFavorites is fixed here; it is not read from config.xml.
			this.dtFavorites.FavoritesPath = @"D:\Documents and Settings\sampleauthor\Favorites";
			this.dtFavorites.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.dtFavorites.Location = new System.Drawing.Point(0, 0);
			this.dtFavorites.Name = "dtFavorites";
			this.dtFavorites.Size = new System.Drawing.Size(148, 463);
			this.dtFavorites.TabIndex = 0;
			// 
			// MyPage
			// 
			this.MyPage.BackColor = System.Drawing.SystemColors.Control;
			this.MyPage.Controls.Add(this.buttonBar);
			this.MyPage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.MyPage.Icon = ((System.Drawing.Icon)(resources.GetObject("MyPage.Icon")));
			this.MyPage.Location = new System.Drawing.Point(0, 0);
			this.MyPage.Name = "MyPage";
			this.MyPage.Selected = false;
			this.MyPage.Size = new System.Drawing.Size(148, 463);
			this.MyPage.TabIndex = 0;
			this.MyPage.Title = "网站管理";
			// 
			// UserPage
			// 
			this.UserPage.BackColor = System.Drawing.SystemColors.Control;
			this.UserPage.Controls.Add(this.buttonBarUser);
			this.UserPage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.UserPage.Icon = ((System.Drawing.Icon)(resources.GetObject("UserPage.Icon")));
			this.UserPage.Location = new System.Drawing.Point(0, 0);
			this.UserPage.Name = "UserPage";
			this.UserPage.Size = new System.Drawing.Size(148, 463);
			this.UserPage.TabIndex = 1;
			this.UserPage.Title = "常用网站";
			// 
			// buttonBar
			// 
			this.buttonBar.Alpha = 140;
			this.buttonBar.AlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.buttonBar.BorderStyle = Janus.Windows.ButtonBar.BorderStyle.Flat;
			// Right-click commands on this bar come from ctx; buttonBar_MouseDown sets the
			// entries' Enabled state first.
			this.buttonBar.ContextMenu = this.ctx;
			this.buttonBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonBar.DropLineColor = System.Drawing.Color.DarkSlateBlue;
			this.buttonBar.FlatBorderColor = System.Drawing.SystemColors.Control;
			this.buttonBar.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.buttonBar.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonBar.GroupAppearance = Janus.Windows.ButtonBar.GroupAppearance.Flat;
			this.buttonBar.GroupsFormatStyle.BackColor = System.Drawing.Color.White;
			this.buttonBar.GroupsFormatStyle.BackColorAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBar.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.buttonBar.GroupsFormatStyle.BackColorGradientAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBar.GroupsFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.Vertical;
			this.buttonBar.HoverGroupFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.buttonBar.HoverGroupFormatStyle.BackColorAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBar.HoverGroupFormatStyle.BackColorGradient = System.Drawing.Color.Blue;
			this.buttonBar.HoverGroupFormatStyle.BackColorGradientAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBar.HoverGroupFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.Vertical;
			this.buttonBar.HoverItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.buttonBar.HoverItemFormatStyle.BackColorAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBar.HoverItemFormatStyle.BackColorGradient = System.Drawing.Color.Blue;
			this.buttonBar.HoverItemFormatStyle.BackColorGradientAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBar.HoverItemFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.ForwardDiagonal;
			this.buttonBar.ItemAppearance = Janus.Windows.ButtonBar.ItemAppearance.MenuBar;
			this.buttonBar.ItemsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.buttonBar.Location = new System.Drawing.Point(0, 0);
			this.buttonBar.Name = "buttonBar";
			this.buttonBar.OwnerDrawnArea = Janus.Windows.ButtonBar.OwnerDrawnArea.Whole;
			this.buttonBar.SelectedItemFormatStyle.Alpha = 190;
			this.buttonBar.SelectedItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.buttonBar.SelectedItemFormatStyle.BackColorAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBar.SelectedItemFormatStyle.BackColorGradient = System.Drawing.Color.Blue;
			this.buttonBar.SelectedItemFormatStyle.BackColorGradientAlphaMode = Janus.Windows.ButtonBar.AlphaMode.Gradient;
			this.buttonBar.SelectedItemFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.ForwardDiagonal;
			this.buttonBar.SelectionArea = Janus.Windows.ButtonBar.SelectionArea.LastDisplayed;
			this.buttonBar.Size = new System.Drawing.Size(148, 463);
			this.buttonBar.SmallImageSize = new System.Drawing.Size(16, 16);
			this.buttonBar.TabIndex = 4;
			this.buttonBar.ThemedAreas = Janus.Windows.ButtonBar.ThemedArea.None;
			this.buttonBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonBar_MouseDown);
			this.buttonBar.ItemClick += new Janus.Windows.ButtonBar.ItemEventHandler(this.buttonBar_ItemClick);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(148, 519);
			// With no control box and no border, the window has no system title bar, so the
			// picture boxes supply moving, hiding and closing.
			this.ControlBox = false;
			this.Controls.Add(this.ONtop);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.pic_);
			this.Controls.Add(this.picx);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(640, 20);
			this.Name = "Form1";
			this.ShowInTaskbar = false;
			// A manual start position keeps the Location above instead of letting the system place
			// the window.
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Less is More";
			// TopMost set here is only a default; config() replaces it from config.xml.
			this.TopMost = true;
			// Closing saves buttonBar, so every route that calls Close writes the file.
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			((System.ComponentModel.ISupportInitialize)(this.buttonBarUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonBarIe)).EndInit();
			this.IePage.ResumeLayout(false);
			this.MyPage.ResumeLayout(false);
			this.UserPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.buttonBar)).EndInit();
			this.ResumeLayout(false);

		}
	
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on its UI thread.
		/// </summary>
		[STAThread]
		static void Main () 
		{
			// The run loop ends when this form closes, whether through picx, the tray exit entry
			// or command 10.
			Application.Run(new Form1());
		}

		/// <summary>
		/// Appends groups to buttonBar without clearing it; the constructor calls it once.
		/// </summary>
		private void dataIn()
		{
			try
			{
				// A missing or malformed data.xml is swallowed here, leaving no tables and so no
				// groups.
				dataSet.ReadXml("./data/data.xml");
			}
			catch{}
			foreach(DataTable table in dataSet.Tables)
			{
				// Each table becomes a group titled with the table name, which ReadXml takes from
				// the element name of its rows.
				ButtonBarGroup group=new ButtonBarGroup(table.TableName);
				// Key mirrors Text so that groups can be looked up by name through Groups[name],
				// as NewItem does.
				group.Key=group.Text;
				group.View=ButtonBarView.Default;
				foreach(DataRow row in table.Rows)
				{
					MybuttonBarItem item=new MybuttonBarItem();
					// Columns are read by name. A table that lacks any of the six columns makes
					// the indexer throw, and that error is not caught here.
					item.Text=item.标签名称=row["标签名称"].ToString();
					item.ToolTipText=item.标签说明=row["标签说明"].ToString();
					item.标签图标=row["标签图标"].ToString();
					try
					{
						// An empty or unreadable icon path throws, and the item falls back to
						// image 0 of imageList1.
						item.Icon=new Icon(item.标签图标);
					}
					catch
					{
						item.Image=imageList1.Images[0];
					}
					item.标签地址=row["标签地址"].ToString();
					item.标签类别=row["标签类别"].ToString();
					// 点击次数 must parse as a short; text that does not parse throws out of dataIn
					// and through it out of the constructor.
					item.点击次数=short.Parse(row["点击次数"].ToString());
					item.SmallImageIndex=0;
					group.Items.Add(item);	
				}
				buttonBar.Groups.Add(group);
			}
		}


		private void Form1_Closing (object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Hiding first makes the window vanish at once while the file is written. The close
			// itself is not cancelled, so it goes ahead even after WriteInFile shows its error
			// message.
			Hide();
			// Only buttonBar is saved; the copies in buttonBarUser are not written.
			WriteInFile(this.buttonBar);
		}

		/// <summary>
		/// Writes the bar in the layout dataIn reads: one table per group name, taken from the group's
		/// current Text, and one text row per item. Every item must be a MybuttonBarItem, since the
		/// as-cast yields null for anything else. The method also replaces this.buttonBar with b.
		/// </summary>
		public void WriteInFile (ButtonBar b)
		{
			// A template table with the six columns, all typed as text; each group gets a Clone,
			// which copies the columns but no rows.
			DataTable table=new DataTable();
			table.Columns.Add("标签名称");
			table.Columns.Add("标签图标");
			table.Columns.Add("标签地址");
			table.Columns.Add("标签类别");
			table.Columns.Add("标签说明");
			table.Columns.Add("点击次数");
			this.buttonBar=b;
			DataSet dst=new DataSet();
			for(int i=0;i<this.buttonBar.Groups.Count;i++)
			{
				DataTable table1=table.Clone();
				// The table is named from the group's Text, not its Key, so a renamed group is
				// saved under its new name.
				table1.TableName=this.buttonBar.Groups[i].Text;
				// Groups of the same name share one table, as they would share one element name
				// in the file anyway.
				try
				{
					dst.Tables.Add(table1);
				}
				catch(DuplicateNameException)
				{
					table1=dst.Tables[table1.TableName];
				}
				for(int j=0;j<this.buttonBar.Groups[i].Items.Count;j++)
				{
					
					MybuttonBarItem item=this.buttonBar.Groups[i].Items[j] 
						as MybuttonBarItem;
					DataRow row=table1.NewRow();
					row["标签名称"]=item.标签名称;
					row["标签图标"]=item.标签图标;
					row["标签地址"]=item.标签地址;
					row["标签类别"]=item.标签类别;
					row["标签说明"]=item.标签说明;
					// The click count is stored as text and parsed back to a short by dataIn.
					row["点击次数"]=item.点击次数;
					table1.Rows.Add(row);
				}
			}
			try
			{
				if(this.buttonBar.Groups.Count==0)
				{
					DataTable table1=table.Clone();
					table1.TableName="新建组0";
				}
				// IgnoreSchema writes only the data, and dataIn infers the tables again from the
				// element names.
				dst.WriteXml("./data/data.xml",System.Data.XmlWriteMode.IgnoreSchema);
			}
			catch
			{
				// Any write failure, such as a missing data folder, ends in this message and
				// nothing else.
				MessageBox.Show("写入文件出错");
			}
		}

		/// <summary>
		/// Shows new_edit and applies its result in one of two modes, chosen by the dialog's Text:
		/// add a new item to a group, or edit renameItem in place.
		/// </summary>
		private void NewItem ()
		{
			if(this.new_edit.Text=="新建网站标签")
			{
				// New mode clears the text fields so a previous entry does not show again.
				this.new_edit.标签名称.Text=
					this.new_edit.标签图标.Text=
					this.new_edit.标签地址.Text=
					this.new_edit.标签说明.Text="";
				// renameGroup is null until a group has been picked; no dialog is shown then.
				if(this.renameGroup==null)
				{
					MessageBox.Show("没有组","请先创建组");
					return;
				}
				this.new_edit.标签类别.Text=this.renameGroup.Text;
				// ShowDialog blocks until the dialog closes. isOK is read only after that and
				// cleared, so the next use starts out false.
				this.new_edit.ShowDialog();
				if (this.new_edit.isOK)
				{
					MybuttonBarItem item=new MybuttonBarItem();
					this.new_edit.isOK=false;
					item.Text=item.标签名称=this.new_edit.标签名称.Text;
					item.标签图标=this.new_edit.标签图标.Text;
					try
					{
						item.Icon=new Icon(item.标签图标);
					}
					catch
					{
						item.Image=imageList1.Images[0];
					}
					item.标签地址=this.new_edit.标签地址.Text;
					item.标签类别=this.new_edit.标签类别.Text;
					item.ToolTipText=item.标签说明=this.new_edit.标签说明.Text;
					// A new item starts with no clicks, so OftenUsed would rank it last.
					item.点击次数=0;
					// Keys are reset to Text before the name lookup, so a group whose Text changed
					// after its Key was set is found by its current name.
					foreach(ButtonBarGroup bbg in this.buttonBar.Groups)
					{
						bbg.Key=bbg.Text;
					}
					// The target group is chosen by the category field. It was prefilled with
					// renameGroup's name but can be changed in the dialog; a name that matches no
					// group falls back to renameGroup.
					if(this.buttonBar.Groups[item.标签类别]==null)
						item.标签类别=this.renameGroup.Text;
					this.buttonBar.Groups[item.标签类别].Items.
						Add(item);
				}
			}
			else 
			{
				// Edit mode works on renameItem from the last mouse-down on a bar.
				MybuttonBarItem item=this.renameItem;
				this.new_edit.标签名称.Text=item.标签名称;
				this.new_edit.标签图标.Text=item.标签图标;
				this.new_edit.标签地址.Text=item.标签地址;
				// The category is pinned to renameGroup's name both before and after the dialog,
				// so editing never moves an item to another group and any typed category is
				// discarded.
				this.new_edit.标签类别.Text=item.标签类别=this.renameGroup.Text;
				this.new_edit.标签说明.Text=item.标签说明;
				this.new_edit.ShowDialog();
				if(this.new_edit.isOK)
				{
					this.new_edit.isOK=false;
					item.Text=item.标签名称=this.new_edit.标签名称.Text;
					item.标签图标=this.new_edit.标签图标.Text;
					try
					{
						// Unlike new mode there is no fallback here: a bad icon path leaves the
						// item's current picture in place.
						item.Icon=new Icon(item.标签图标);
					}
					catch{}
					item.标签地址=this.new_edit.标签地址.Text;
					item.标签类别=this.new_edit.标签类别.Text=this.renameGroup.Text;
					item.ToolTipText=item.标签说明=this.new_edit.标签说明.Text; 
				}
			}
		}

		private void ClickMenuItem (object sender, System.EventArgs e)
		{
			// The text-to-command table is built on the first click, stored in
			// MenuCommands.Entries and reused by later clicks. Both "关于..." items, in ctx and in
			// the tray menu, map to command 11.
			if(MenuCommands.Entries==null)
			{
				Hashtable method=new Hashtable(26,0.5f);
				method.Add("新建网站标签",0);
				method.Add("编辑网站标签",1);
				method.Add("重命名网站标签名",2);
				method.Add("删除网站标签",3);
				method.Add("新建组",4);
				method.Add("重命名组名",5);
				method.Add("删除组",6);
				method.Add("选项...",7);
				method.Add("帮助...",8);
				method.Add("显示\\隐藏...",9);
				method.Add("退出",10);
				method.Add("关于...",11);
				MenuCommands.Entries=method;
			}

			// Dispatch uses the clicked entry's Text; any text missing from the table returns
			// without effect.
			string name=((MenuItem)sender).Text;
			if(name==null||MenuCommands.Entries[name]==null)
				return;
			switch((int)MenuCommands.Entries[name])
			{
				case 0:
					this.new_edit.Text="新建网站标签";
					NewItem();
					break;
				case 1:
					this.new_edit.Text="编辑网站标签";
					NewItem();
					break;
				case 2:
					// RenameItem is the bar's own rename, applied to renameItem.
					this.buttonBar.RenameItem(this.renameItem);
					break;
				case 3:
					// The item is removed through SelectedGroup, not through renameGroup.
					this.buttonBar.SelectedGroup.Items.Remove(this.renameItem);
					break;
				case 4:
					bool exist;
					// Finds the next unused default name. Example: with which at 0 and groups
					// numbered 1 and 2 present, the loop tries 1, then 2, and stops at 3.
					do
					{
						this.which++;
						exist=false;
						foreach(ButtonBarGroup group in this.buttonBar.Groups)
						{
							if (group.Text=="新建组"+this.which.ToString())
								exist=true;
						}
					}while(exist);
					ButtonBarGroup bbg=new ButtonBarGroup();
					// Key equals Text from the start, so the name lookup in NewItem finds the new
					// group.
					bbg.Text=bbg.Key="新建组"+this.which.ToString();
					bbg.View=ButtonBarView.Default;
					this.buttonBar.Groups.Add(bbg);
					break;
				case 5:
					// With no group picked yet, the selected group is used.
					if(this.renameGroup==null)
						this.renameGroup=this.buttonBar.SelectedGroup;
					this.buttonBar.RenameGroup(this.renameGroup);
					break;
				case 6:
					if(this.renameGroup==null)
						this.renameGroup=this.buttonBar.SelectedGroup;
					// The group's items go with it and are missing from the next save.
					this.buttonBar.Groups.Remove(this.renameGroup);
					break;
				case 7:
					break;
				case 8:
					break;
				case 9:
					// The tray double click does the same: it shows a hidden window and hides a
					// shown one.
					if(!Visible)
						Visible=true;
					else
						Hide();
					break;
				case 10:
					// Close raises Closing, so the bar is saved before the program exits.
					this.Close();
					break;
				case 11:
				{
					string str="Less is More 1.3\n(C)2003 Sample Author\nEmail sampleauthor@mail.example\n         sampleauthor@post.example";
					MessageBox.Show(str,"关于",MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					break;
				}
			}
		}

		/// <summary>
		/// Acts on renameItem, which buttonBar_MouseDown set at the mouse-down of the same click,
		/// rather than on the item passed in the event arguments.
		/// </summary>
		private void buttonBar_ItemClick (object sender, Janus.Windows.ButtonBar.ItemEventArgs e)
		{
			try
			{
				// Process.Start opens the address through the shell, so it can be a web address or
				// a file path; a click is counted only when this first start succeeds.
				Process.Start(renameItem.标签地址);
				this.renameItem.点击次数++;
			}
			catch
			{
				try
				{
                	// The second attempt passes the address as an argument to the browser program.
                	Process.Start("iexplore.exe",renameItem.标签地址);
				}
				catch
				{
					MessageBox.Show("抱歉，找不到文件或网址，轻检查"+renameItem.标签地址+
						"是否存在");
				}

			}
		}

		/// <summary>
		/// Records what lies under the pointer for the commands and the click handler that follow;
		/// both left and right clicks update renameItem.
		/// </summary>
		private void buttonBar_MouseDown (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ButtonBar buttonbar=(ButtonBar)sender;
			if(e.Button==MouseButtons.Left)
			{
				this.layout=buttonbar.GetItemFromPoint(e.X,e.Y);
			}
			// The lookup uses the bar that raised the event, so it also works for buttonBarUser.
			this.renameItem=buttonbar.GetItemFromPoint(e.X,e.Y) as MybuttonBarItem;
			if(e.Button==MouseButtons.Right)
			{
				// The right-click path reads from buttonBar whichever bar was clicked.
				this.renameItem=this.buttonBar.GetItemFromPoint(e.X,e.Y) 
					as MybuttonBarItem;
				if(this.renameItem!=null)
				{
					// Over an item, only the item commands are enabled, and renameGroup becomes
					// the selected group.
					this.renameGroup=this.buttonBar.SelectedGroup;
					this.menuItem_newI.Enabled=false;
					this.menuItem_editI.Enabled=true;
					this.menuItem_delI.Enabled=true;
					this.menuItem_renI.Enabled=true;
					this.menuItem_newG.Enabled=false;
					this.menuItem_editG.Enabled=false;
					this.menuItem_delG.Enabled=false;
				}
				else
				{
					// Over empty space, the group under the pointer becomes the target, or the
					// selected group if there is none; only the new-item and group commands are
					// enabled.
					this.renameGroup=this.buttonBar.GetGroupFromPoint(e.X,e.Y);
					if(this.renameGroup==null)
						this.renameGroup=this.buttonBar.SelectedGroup;
					this.menuItem_newI.Enabled=true;
					this.menuItem_editI.Enabled=false;
					this.menuItem_delI.Enabled=false;
					this.menuItem_renI.Enabled=false;
					this.menuItem_newG.Enabled=true;
					this.menuItem_editG.Enabled=true;
					this.menuItem_delG.Enabled=true;
				}
			}
		}

		/// <summary>
		/// The four pic_ and picx handlers pick images by Name: hover uses 5 and 6, pressed uses 3
		/// and 4, and normal uses 1 and 2.
		/// </summary>
		private void mouseMovePic_x (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			PictureBox pic=sender as PictureBox;
			if(pic.Name=="pic_")
				pic.Image=this.imageList1.Images[5];
			else pic.Image=this.imageList1.Images[6];
		}

		private void mouseLeavePic_x (object sender, System.EventArgs e)
		{
			PictureBox pic=sender as PictureBox;
			if(pic.Name=="pic_")
				pic.Image=this.imageList1.Images[1];
			else pic.Image=this.imageList1.Images[2];
		}

		private void mouseDownPic_x (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			PictureBox pic=sender as PictureBox;
			if(pic.Name=="pic_")
				pic.Image=this.imageList1.Images[3];
			else pic.Image=this.imageList1.Images[4];
		}

		/// <summary>
		/// The button keeps mouse capture after the press, so this runs on release even if the
		/// pointer has moved off the box. pic_ then hides the window, and picx closes it, which
		/// saves and exits.
		/// </summary>
		private void mouseUpPic_x (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			PictureBox pic=sender as PictureBox;
			if(pic.Name=="pic_")
			{
				pic.Image=this.imageList1.Images[1];
				Hide();
			}
			else
			{
				pic.Image=this.imageList1.Images[2];
				Close();
			}
		}

		/// <summary>
		/// Both strip boxes share point. Because each box moves with the window, the press offset
		/// stays valid for the whole drag.
		/// </summary>
		private void MouseDown_Move (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ismove=true;
			this.point.X=e.X;
			this.point.Y=e.Y;
		}

		private void MouseUp_move (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ismove=false;
		}

		private void MouseMove_Move (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.ismove)
			{
				// Example: pressed at (10, 5), pointer now at (14, 7) in the box. The window moves
				// by (4, 2), which puts the pointer back at (10, 5) in the box.
				Location=new  Point(Location.X+e.X-this.point.X,
					Location.Y+e.Y-point.Y);
			}
		}

		/// <summary>
		/// Shows image 8 when TopMost turns on and 7 when it turns off. ONtop has no image until
		/// the first click, even when config turned TopMost on.
		/// </summary>
		private void ONtop_Click (object sender, System.EventArgs e)
		{
			if(TopMost)
			{
				this.ONtop.Image=this.imageList1.Images[7];
				this.TopMost=false;
			}
			else
			{
				this.ONtop.Image=this.imageList1.Images[8];
				this.TopMost=true;
			}
		}

		private void notifyIcon1_DoubleClick (object sender, System.EventArgs e)
		{
			// Setting Visible to false hides the window the same way Hide does.
			if(!Visible)
				Visible=true;
			else
				Visible=false;
		}

		private void config ()
		{
			// A missing table, row or column throws here, out of the constructor. Only the exact
			// text "true" turns a flag on; "True" or any other value turns it off.
			if(this.dataConfig.Tables[0].Rows[0]["top"].ToString()=="true")
				this.TopMost=true;
			else this.TopMost=false;
			if(this.dataConfig.Tables[0].Rows[0]["task"].ToString()=="true")
				this.ShowInTaskbar=true;
			else this.ShowInTaskbar=false;
		}
		/// <summary>
		/// Builds the 用户常用 group in buttonBarUser from copies of every item in buttonBar, ordered
		/// by click count from high to low, then keeps the first USER_NUM.
		/// </summary>
		private void OftenUsed ()
		{
			ButtonBarGroup group=new ButtonBarGroup("用户常用");
			group.View=ButtonBarView.Default;
		
			for(int i=0;i<this.buttonBar.Groups.Count;i++)
			{
				for(int j=0;j<this.buttonBar.Groups[i].Items.Count;j++)
				{
					// Copies are used, not the items themselves, so clicks and edits on one bar do
					// not reach the other.
					MybuttonBarItem item=new MybuttonBarItem();
					// Every item in buttonBar must be a MybuttonBarItem; dataIn and NewItem add
					// only that type.
					MybuttonBarItem source=
						this.buttonBar.Groups[i].Items[j]as MybuttonBarItem;
					
					item.Text=item.标签名称=source.标签名称;
					item.ToolTipText=item.标签说明=source.标签说明;
					item.标签图标=source.标签图标;
					try
					{
						item.Icon=new Icon(item.标签图标);
					}
					catch
					{
						item.Image=imageList1.Images[0];
					}
					item.标签地址=source.标签地址;
					item.标签类别=source.标签类别;
					item.点击次数=source.点击次数;
					item.SmallImageIndex=0;
					// The walk starts at position USER_NUM at most. With 11 entries, count starts
					// at 10 and compares with index 9, and an item with a lower count lands at
					// index 10, to be cut below.
					int count=group.Items.Count;
					if(count>this.USER_NUM)
						count=this.USER_NUM;
					// The first copy goes straight in, since the walk needs an entry to compare
					// against.
					if(group.Items.Count==0)
						group.Items.Add(item);
					else
					{
						// Walks back from the tenth entry at most. The copy goes after the last
						// entry with at least as many clicks, or first if it beats them all.
						// Counts 9, 5, 2 plus a new 5 give 9, 5, 5, 2.
						while(count>0)
						{
							MybuttonBarItem listed=group.Items[count-1] as
								MybuttonBarItem;
							// Using <= places a tied item after those already listed, so equal
							// counts keep buttonBar's order.
							if(item.点击次数<=listed.点击次数)
							{
								group.Items.Insert(count,item);
								break;
							}
							else if(count==1)
							{
								group.Items.Insert(count-1,item);
								break;
							}
							count--;
						}
					}
				}
			}
			try
			{
				// Drops every entry from index USER_NUM on. The loop ends only when RemoveAt throws
				// for a missing index.
				while(true)
					group.Items.RemoveAt(this.USER_NUM);
			}
			catch{}
			// The group is added only after trimming, so buttonBarUser shows at most USER_NUM
			// items.
			this.buttonBarUser.Groups.Add(group);
		}

		private void OptionStyle ()
		{
		}

		private void buttonBarOption_ItemClick (object sender, Janus.Windows.ButtonBar.ItemEventArgs e)
		{
			

		}

	}
	
}
