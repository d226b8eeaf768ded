/*
 * xUnit tests that drive Form1 through Harness: each one writes data.xml rows into a fresh folder,
 * opens the form, clicks the bar's rows or menu items, and checks the groups, items and saved
 * file. Modal closes message boxes and fills in New_Edit, so the expected strings take the form
 * "caption|text". Some tests share the process's current directory and PATH, which Harness and the
 * tests change, so the tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Janus.Windows.ButtonBar;
using Xunit;
using 网站标签_继承的商业控件;

public class BookmarkTests
{
	/// <summary>
	/// Three bookmarks in two groups: 常用 holds 百度 (3 clicks) and 新浪 (5), and 工具 holds 词典 (1).
	/// </summary>
	static readonly string TwoGroups = Harness.Row("常用", "百度", "http://www.baidu.com/", 3)
		+ Harness.Row("常用", "新浪", "http://www.sina.com.cn/", 5) + Harness.Row("工具", "词典", "http://dict.example/", 1);

	static string Describe(ButtonBar bar) => string.Join(";", bar.Groups.Cast<ButtonBarGroup>().Select(g => g.Text + ":"
		+ string.Join(",", g.Items.Cast<MybuttonBarItem>().Select(i => $"{i.标签名称} {i.标签地址} {i.ToolTipText} {i.标签类别} {i.点击次数}"))));

	[Fact]
	public void LoadShowsEachGroupOfDataXmlWithItsBookmarks()
	{
		using (Form1 form = Harness.Open(TwoGroups))
			Assert.Equal("常用:百度 http://www.baidu.com/ 百度说明 常用 3,新浪 http://www.sina.com.cn/ 新浪说明 常用 5;"
				+ "工具:词典 http://dict.example/ 词典说明 工具 1", Describe(Harness.Bar(form)));
		// With no rows, Open writes no data.xml, and the bar is expected to have no groups.
		using (Form1 form = Harness.Open())
			Assert.Empty(Harness.Bar(form).Groups);
	}

	[Fact]
	public void OftenUsedListsTheTenMostClickedMostFirst()
	{
		// Eleven rows with 10 down to 0 clicks; those above 5 go to 常用 and the rest to 工具, so the
		// first group of buttonBarUser is expected to draw the top ten from both groups, and the
		// 0-click row falls out.
		string rows = "";
		for (int clicks = 10; clicks >= 0; clicks--)
			rows += Harness.Row(clicks > 5 ? "常用" : "工具", "网站" + clicks, "http://site" + clicks + ".example/", clicks);
		using (Form1 form = Harness.Open(rows))
		{
			ButtonBarItemCollection items = Harness.Get<ButtonBar>(form, "buttonBarUser").Groups[0].Items;
			Assert.Equal(new short[] { 10, 9, 8, 7, 6, 5, 4, 3, 2, 1 }, items.Cast<MybuttonBarItem>().Select(i => i.点击次数));
		}
	}

	[Fact]
	public void ClickOpensTheAddressAndCountsWhatOpensAtOnce()
	{
		string path = Environment.GetEnvironmentVariable("PATH");
		// Four levels above the test binaries' folder; putting this first on PATH lets the
		// iexplore.exe that Process.Start looks for resolve to a program in stubs, which the test
		// expects to write iexplore.log.
		string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
		string rows = Harness.Row("常用", "百度", "http://www.baidu.com/", 3) + Harness.Row("常用", "本机", "/bin/true", 0)
			+ Harness.Row("常用", "无", "nowhere", 0);
		try
		{
			using (Form1 form = Harness.Open(rows))
			{
				ButtonBar bar = Harness.Bar(form);
				MybuttonBarItem web = (MybuttonBarItem)bar.Groups[0].Items[0], file = (MybuttonBarItem)bar.Groups[0].Items[1];
				// PATH changes only after Open, so loading runs with the normal PATH.
				Environment.SetEnvironmentVariable("PATH", stubs + ":/usr/bin:/bin");
				Harness.Press(bar, web, MouseButtons.Left);
				Harness.Press(bar, file, MouseButtons.Left);
				// Waits up to 50 × 100 ms for the log, then 100 ms more, so a late second launch
				// would show up in the file.
				for (int i = 0; i < 50 && !File.Exists("iexplore.log"); i++)
					Thread.Sleep(100);
				Thread.Sleep(100);
				Assert.Equal("http://www.baidu.com/\n", File.ReadAllText("iexplore.log"));
				// Opening the web address must leave its count at 3, while the local program
				// /bin/true takes 0 to 1.
				Assert.Equal(3, web.点击次数);
				Assert.Equal(1, file.点击次数);
				Environment.SetEnvironmentVariable("PATH", "/usr/bin:/bin");
				// With stubs off PATH, a click on the address "nowhere" is expected to raise one
				// message box with an empty caption.
				Assert.Equal(new[] { "|抱歉，找不到文件或网址，轻检查nowhere是否存在" },
					Harness.Modal(() => Harness.Press(bar, bar.Groups[0].Items[2], MouseButtons.Left)));
			}
		}
		finally
		{
			Environment.SetEnvironmentVariable("PATH", path);
		}
	}

	[Fact]
	public void NewBookmarkGoesToTheGroupOfItsCategory()
	{
		using (Form1 form = Harness.Open(TwoGroups))
		{
			ButtonBar bar = Harness.Bar(form);
			string prefilled = null;
			// A right click under all rows picks no item, yet the dialog is expected to show 常用 as
			// the category, the group the stub selects when it is added first.
			Harness.Press(bar, null, MouseButtons.Right);
			Harness.Modal(Harness.Menu(form, "menuItem_newI").PerformClick, dlg =>
			{
				prefilled = dlg.标签类别.Text;
				dlg.标签名称.Text = "谷歌";
				dlg.标签地址.Text = "http://www.google.com/";
				dlg.标签类别.Text = "工具";
				dlg.标签说明.Text = "搜索";
				dlg.AcceptButton.PerformClick();
			});
			Assert.Equal("常用", prefilled);
			Assert.EndsWith(";工具:词典 http://dict.example/ 词典说明 工具 1,谷歌 http://www.google.com/ 搜索 工具 0", Describe(bar));
			Assert.NotNull(bar.Groups[1].Items[1].Image);
			// Cancel must add nothing: 工具 keeps its two items.
			Harness.Modal(Harness.Menu(form, "menuItem_newI").PerformClick, dlg => dlg.CancelButton.PerformClick());
			Assert.Equal(2, bar.Groups[1].Items.Count);
			Harness.Modal(Harness.Menu(form, "menuItem_newI").PerformClick, dlg =>
			{
				dlg.标签名称.Text = "必应";
				dlg.标签类别.Text = "无此组";
				dlg.AcceptButton.PerformClick();
			});
			// An unknown category lands in 常用 and takes that category, with empty address and
			// description, which gives the three spaces in ",必应   常用 0".
			Assert.EndsWith(",必应   常用 0", Describe(bar).Split(';')[0]);
		}
		using (Form1 form = Harness.Open())
		{
			Harness.Press(Harness.Bar(form), null, MouseButtons.Right);
			// With no groups, one message box is expected and no group is made.
			Assert.Equal(new[] { "请先创建组|没有组" }, Harness.Modal(Harness.Menu(form, "menuItem_newI").PerformClick));
			Assert.Empty(Harness.Bar(form).Groups);
		}
	}

	[Fact]
	public void EditShowsTheBookmarkAndChangesIt()
	{
		using (Form1 form = Harness.Open(TwoGroups))
		{
			ButtonBar bar = Harness.Bar(form);
			string shown = null;
			Harness.Press(bar, bar.Groups[0].Items[0], MouseButtons.Right);
			Harness.Modal(Harness.Menu(form, "menuItem_editI").PerformClick, dlg =>
			{
				shown = $"{dlg.标签名称.Text} {dlg.标签地址.Text} {dlg.标签说明.Text} {dlg.标签类别.Text}";
				dlg.标签名称.Text = "百度一下";
				dlg.标签地址.Text = "https://www.baidu.com/";
				dlg.标签说明.Text = "搜索";
				dlg.AcceptButton.PerformClick();
			});
			Assert.Equal("百度 http://www.baidu.com/ 百度说明 常用", shown);
			// After the edit the click count is expected to stay at 3.
			Assert.StartsWith("常用:百度一下 https://www.baidu.com/ 搜索 常用 3,新浪", Describe(bar));
		}
	}

	[Fact]
	public void RenameInPlaceRenamesTheSavedBookmark()
	{
		using (Form1 form = Harness.Open(TwoGroups))
		{
			ButtonBar bar = Harness.Bar(form);
			Harness.Press(bar, bar.Groups[0].Items[0], MouseButtons.Right);
			Harness.Menu(form, "menuItem_renI").PerformClick();
			Harness.Type(bar, "百度一下");
			Harness.Menu(form, "menuItemExit").PerformClick();
			Assert.Contains("<标签名称>百度一下</标签名称>", File.ReadAllText("data/data.xml"));
		}
	}

	[Fact]
	public void DeleteRemovesTheBookmarkFromItsGroup()
	{
		using (Form1 form = Harness.Open(TwoGroups))
		{
			ButtonBar bar = Harness.Bar(form);
			Harness.Press(bar, bar.Groups[0].Items[0], MouseButtons.Right);
			Harness.Menu(form, "menuItem_delI").PerformClick();
			Assert.StartsWith("常用:新浪 http://www.sina.com.cn/ 新浪说明 常用 5;工具", Describe(bar));
		}
	}

	[Fact]
	public void NewGroupTakesTheNextFreeNumber()
	{
		// The taken number 2 is skipped: the two new groups are expected to be named 新建组1, then
		// 新建组3.
		using (Form1 form = Harness.Open(Harness.Row("新建组2", "百度", "http://www.baidu.com/", 0)))
		{
			Harness.Menu(form, "menuItem_newG").PerformClick();
			Harness.Menu(form, "menuItem_newG").PerformClick();
			Assert.Equal(new[] { "新建组2", "新建组1", "新建组3" }, Harness.Bar(form).Groups.Cast<ButtonBarGroup>().Select(g => g.Text));
		}
	}

	[Fact]
	public void RenameGroupInPlaceRenamesTheSavedTable()
	{
		using (Form1 form = Harness.Open(TwoGroups))
		{
			ButtonBar bar = Harness.Bar(form);
			Harness.Press(bar, bar.Groups[1], MouseButtons.Right);
			Harness.Menu(form, "menuItem_editG").PerformClick();
			Harness.Type(bar, "网具");
			Harness.Menu(form, "menuItemExit").PerformClick();
			string saved = File.ReadAllText("data/data.xml");
			Assert.Contains("<网具>", saved);
			Assert.DoesNotContain("<工具>", saved);
		}
	}

	[Fact]
	public void DeleteGroupRemovesItWithItsBookmarks()
	{
		using (Form1 form = Harness.Open(TwoGroups))
		{
			ButtonBar bar = Harness.Bar(form);
			Harness.Press(bar, bar.Groups[1], MouseButtons.Right);
			Harness.Menu(form, "menuItem_delG").PerformClick();
			Assert.Equal(new[] { "常用" }, bar.Groups.Cast<ButtonBarGroup>().Select(g => g.Text));
		}
	}

	[Fact]
	public void ExitSavesEveryGroupAndBookmarkForTheNextStart()
	{
		string before;
		using (Form1 form = Harness.Open(TwoGroups))
		{
			before = Describe(Harness.Bar(form));
			Harness.Menu(form, "menuItemExit").PerformClick();
		}
		// A bare Form1 reads from the current directory that the last Open set, so it loads the
		// file the exit just saved.
		using (Form1 again = new Form1())
		{
			Assert.Equal(before, Describe(Harness.Bar(again)));
			again.Show();
			// Two groups now share the name 常用, so after the next load 词典 is expected in a single
			// 常用 group; the item keeps its category 工具, so only the group header leaves the
			// string.
			Harness.Bar(again).Groups[1].Text = "常用";
			Harness.Menu(again, "menuItemExit").PerformClick();
		}
		using (Form1 merged = new Form1())
			Assert.Equal(before.Replace(";工具:", ","), Describe(Harness.Bar(merged)));
		using (Form1 form = Harness.Open(TwoGroups))
		{
			// Without the data folder, saving is expected to raise one message box with an empty
			// caption.
			Directory.Delete("data", true);
			Assert.Equal(new[] { "|写入文件出错" }, Harness.Modal(Harness.Menu(form, "menuItemExit").PerformClick));
		}
	}
}
