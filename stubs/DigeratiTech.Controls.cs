// Stand-in for DigeratiTech.Controls.DTFavorites, a commercial favorites list that no registry
// serves. A scrolling panel that lists the Internet shortcuts (*.url) in FavoritesPath by file
// name; a click opens the shortcut's URL= address with iexplore.exe. No folder, no list.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace DigeratiTech.Controls
{
	public class DTFavorites : Panel
	{
		private string favoritesPath;

		public string FavoritesPath
		{
			get { return this.favoritesPath; }
			set
			{
				this.favoritesPath = value;
				this.Controls.Clear();
				if (!Directory.Exists(value))
					return;
				string[] files = Directory.GetFiles(value, "*.url");
				Array.Sort(files);
				// A control docked at the top goes above those added before it, so the list is added from its end.
				for (int i = files.Length - 1; i >= 0; i--)
				{
					LinkLabel link = new LinkLabel();
					link.Text = Path.GetFileNameWithoutExtension(files[i]);
					link.Tag = files[i];
					link.Dock = DockStyle.Top;
					link.Click += new EventHandler(this.link_Click);
					this.Controls.Add(link);
				}
			}
		}

		private void link_Click(object sender, EventArgs e)
		{
			foreach (string line in File.ReadAllLines((string)((Control)sender).Tag))
			{
				if (line.StartsWith("URL="))
					Process.Start("iexplore.exe", line.Substring(4));
			}
		}
	}
}
