/*
 * Drives the main form through its title pictures, tray icon and menus by calling their protected
 * event methods via Harness.Call, then checks visibility, images, TopMost, location, message boxes
 * and disposal; each test opens and disposes its own form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 网站标签_继承的商业控件;

public class WindowTests
{
	[Fact]
	public void MinimisePictureHidesAndTheTrayShowsAndHides()
	{
		using (Form1 form = Harness.Open())
		{
			// Minimising fires on mouse-up, not click; the show menu item and the tray
			// double-click then each toggle visibility.
			Harness.Call(Harness.Get<PictureBox>(form, "pic_"), "OnMouseUp", Harness.Mouse(1, 1));
			Assert.False(form.Visible);
			Harness.Menu(form, "menuItemShow").PerformClick();
			Assert.True(form.Visible);
			Harness.Menu(form, "menuItemShow").PerformClick();
			Assert.False(form.Visible);
			NotifyIcon tray = Harness.Get<NotifyIcon>(form, "notifyIcon1");
			Harness.Call(tray, "OnDoubleClick", EventArgs.Empty);
			Assert.True(form.Visible);
			Harness.Call(tray, "OnDoubleClick", EventArgs.Empty);
			Assert.False(form.Visible);
		}
	}

	[Fact]
	public void TitlePicturesSwapTheirImagesUnderTheMouse()
	{
		using (Form1 form = Harness.Open())
		{
			foreach (string name in new[] { "pic_", "picx" })
			{
				PictureBox pic = Harness.Get<PictureBox>(form, name);
				foreach (string step in new[] { "OnMouseMove", "OnMouseDown", "OnMouseLeave" })
				{
					Image before = pic.Image;
					// OnMouseLeave takes plain EventArgs, the other two a MouseEventArgs; each
					// step must swap in another Image instance.
					Harness.Call(pic, step, step == "OnMouseLeave" ? EventArgs.Empty : Harness.Mouse(1, 1));
					Assert.NotSame(before, pic.Image);
				}
			}
		}
	}

	[Fact]
	public void OnTopTogglesTopMostAndItsImage()
	{
		using (Form1 form = Harness.Open())
		{
			PictureBox onTop = Harness.Get<PictureBox>(form, "ONtop");
			// The first click turns TopMost off, so the default form starts topmost; the second
			// click restores it with another image.
			Harness.Call(onTop, "OnClick", EventArgs.Empty);
			Image off = onTop.Image;
			Assert.False(form.TopMost);
			Assert.NotNull(off);
			Harness.Call(onTop, "OnClick", EventArgs.Empty);
			Assert.True(form.TopMost);
			Assert.NotSame(off, onTop.Image);
		}
	}

	[Fact]
	public void TitlePictureDragsTheWindowUntilReleased()
	{
		using (Form1 form = Harness.Open())
		{
			PictureBox grip = Harness.Get<PictureBox>(form, "pictureBox1");
			// Pressing at (10,5) and moving to (14,7) shifts the form by (4,2); after mouse-up,
			// moving to (30,30) must leave it there.
			Point moved = new Point(form.Location.X + 4, form.Location.Y + 2);
			Harness.Call(grip, "OnMouseDown", Harness.Mouse(10, 5));
			Harness.Call(grip, "OnMouseMove", Harness.Mouse(14, 7));
			Assert.Equal(moved, form.Location);
			Harness.Call(grip, "OnMouseUp", Harness.Mouse(14, 7));
			Harness.Call(grip, "OnMouseMove", Harness.Mouse(30, 30));
			Assert.Equal(moved, form.Location);
		}
	}

	[Fact]
	public void AboutInBothMenusShowsTheProgram()
	{
		using (Form1 form = Harness.Open())
		{
			// Both About items, one per menu, run inside Harness.Modal, and each must yield one
			// captured box with the same leading text.
			string[] boxes = Harness.Modal(() =>
			{
				Harness.Menu(form, "menuItem_about").PerformClick();
				Harness.Menu(form, "menuItemAbout").PerformClick();
			}).ToArray();
			Assert.Equal(2, boxes.Length);
			Assert.All(boxes, box => Assert.StartsWith("关于|Less is More 1.3\n(C)2003 Sample Author", box));
		}
	}

	[Fact]
	public void ClosePictureClosesWithItsTrayIconAndSaves()
	{
		using (Form1 form = Harness.Open())
		{
			bool trayGone = false;
			Harness.Get<NotifyIcon>(form, "notifyIcon1").Disposed += delegate { trayGone = true; };
			// Closing fires on mouse-up of picx and must dispose the form and tray icon and write
			// data/data.xml under the working directory.
			Harness.Call(Harness.Get<PictureBox>(form, "picx"), "OnMouseUp", Harness.Mouse(1, 1));
			Assert.True(form.IsDisposed);
			Assert.True(trayGone);
			Assert.True(File.Exists("data/data.xml"));
		}
	}
}
