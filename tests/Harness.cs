using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.ButtonBar;
using Xunit;
using 网站标签_继承的商业控件;

// Forms are not thread-safe: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens Form1 as Main does, from a fresh folder that holds data/, and reaches its private parts.</summary>
static class Harness
{
	const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

	/// <summary>One bookmark of data.xml as WriteInFile writes it.</summary>
	public static string Row(string group, string name, string address, int clicks) =>
		$"<{group}><标签名称>{name}</标签名称><标签图标 /><标签地址>{address}</标签地址><标签类别>{group}</标签类别><标签说明>{name}说明</标签说明><点击次数>{clicks}</点击次数></{group}>";

	public static Form1 Open(string rows = null, string top = "true", string task = "false")
	{
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(dir, "data"));
		File.WriteAllText(Path.Combine(dir, "data/config.xml"), $"<config><row><top>{top}</top><task>{task}</task></row></config>");
		if (rows != null)
			File.WriteAllText(Path.Combine(dir, "data/data.xml"), "<NewDataSet>" + rows + "</NewDataSet>");
		Environment.CurrentDirectory = dir;
		Form1 form = new Form1();
		form.Show();
		Application.DoEvents();
		return form;
	}

	public static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, Any).GetValue(o);

	public static void Call(object o, string method, params object[] args) => o.GetType().GetMethod(method, Any).Invoke(o, args);

	public static MouseEventArgs Mouse(int x, int y, MouseButtons button = MouseButtons.Left) => new MouseEventArgs(button, 1, x, y, 0);

	public static ButtonBar Bar(Form1 form) => Get<ButtonBar>(form, "buttonBar");

	public static MenuItem Menu(Form1 form, string name) => Get<MenuItem>(form, name);

	/// <summary>A click on the row of what (a group or an item), or below all rows when what is null.</summary>
	public static void Press(ButtonBar bar, object what, MouseButtons button)
	{
		int y = bar.Height - 1;
		for (int i = 0; what != null && i < bar.Height; i++)
		{
			if (bar.GetItemFromPoint(5, i) == what || bar.GetGroupFromPoint(5, i) == what)
			{
				y = i;
				break;
			}
		}
		Call(bar, "OnMouseDown", Mouse(5, y, button));
		Call(bar, "OnMouseClick", Mouse(5, y, button));
	}

	/// <summary>Types text into the bar's in-place edit box and presses Enter.</summary>
	public static void Type(ButtonBar bar, string text)
	{
		TextBox box = bar.Controls.OfType<TextBox>().Single();
		box.Text = text;
		Call(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
	}

	/// <summary>
	/// Runs action while a timer answers the modal windows it opens: each message box is closed and
	/// returned as "caption|text", and the bookmark dialog is handed to answer.
	/// </summary>
	public static List<string> Modal(Action action, Action<New_Edit> answer = null)
	{
		List<string> boxes = new List<string>();
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
			{
				if (f.GetType().Name == "MessageBoxForm")
				{
					boxes.Add(f.Text + "|" + f.GetType().GetField("msgbox_text", Any).GetValue(f));
					f.Close();
				}
				else if (f is New_Edit)
					answer((New_Edit)f);
			}
		};
		timer.Start();
		try
		{
			action();
		}
		finally
		{
			timer.Dispose();
		}
		return boxes;
	}
}
