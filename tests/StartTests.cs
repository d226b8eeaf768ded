/*
 * Checks the main form opens with three tabs in order, the middle one selected and visible, and
 * TopMost and ShowInTaskbar set from two settings strings.
 */
using System.Linq;
using Crownwood.Magic.Controls;
using Xunit;
using 网站标签_继承的商业控件;

public class StartTests
{
	/// <summary>
	/// In the second row "True" is expected to leave TopMost off, so only lowercase "true" sets it.
	/// </summary>
	[Theory]
	[InlineData("true", "false", true, false)]
	[InlineData("True", "true", false, true)]
	public void OpensOnItsThreePagesWithTheSettingsOfConfigXml(string top, string task, bool topMost, bool inTaskbar)
	{
		using (Form1 form = Harness.Open(null, top, task))
		{
			TabControl tabs = Harness.Get<TabControl>(form, "tabControl1");
			Assert.Equal(new[] { "网站管理", "常用网站", "网站导航" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Title));
			Assert.Equal("常用网站", tabs.SelectedTab.Title);
			Assert.True(tabs.SelectedTab.Visible);
			Assert.Equal(topMost, form.TopMost);
			Assert.Equal(inTaskbar, form.ShowInTaskbar);
		}
	}
}
