using System;
using System.Collections;

namespace 网站标签_继承的商业控件
{
	/// <summary>
	/// Holds the menu text-to-command table that ClickMenuItem builds on its first click.
	/// </summary>
	public class MenuCommands
	{
		public static Hashtable Entries=null;
	}
}
