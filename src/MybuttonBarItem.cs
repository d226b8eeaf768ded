using System;
using Janus.Windows.ButtonBar;

namespace 网站标签_继承的商业控件
{
	/// <summary>
	/// A bookmark: one row of data.xml. 标签名称 is the item's Text, so a rename in place also
	/// renames what WriteInFile saves.
	/// </summary>
	public class MybuttonBarItem : ButtonBarItem
	{
		public string 标签图标;
		public string 标签地址;
		public string 标签类别;
		public string 标签说明;
		public short 点击次数;

		public string 标签名称
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text=value;
			}
		}
	}
}
