/*
 * Checks the monitoring panel through ExampleHost, covering five things: how layout adds LD1 and
 * LD2 to the active monitoring group and takes them out again, and which front is drawn for the
 * drive in the topology. It also checks that a dataset given before the model id links nothing,
 * that only LD1 and LD2 changes redraw the picture, and how zoom and resizing place that picture.
 * Each test builds its own host. Each panel is disposed by its using block, which in the
 * FunctionalPanel stub removes its linker from the static DataChanged event.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using DeviceView.TabsPanel.MonitoringPanel.SubPanels;
using Example;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using Xunit;
using MonitoringPanel = DeviceView.TabsPanel.MonitoringPanel.SubPanels.MonitoringDeviceHmiPanel;

namespace MonitoringDeviceHmiPanel.Tests
{
	public class MonitoringPanelTests
	{
		/// <summary>
		/// Searches all nested children for the picture box; indexing [0] throws when it is absent.
		/// </summary>
		static PictureBox Picture(Control panel)
		{
			return (PictureBox)panel.Controls.Find("picImage", true)[0];
		}

		[Fact]
		public void LayoutKeepsLD1AndLD2ActiveUntilEveryPanelDestroysIt()
		{
			ExampleHost host = new ExampleHost("ATV31");
			IGroup active = host.Model.GetGroup("ActiveMonitoringParameterList");
			using (MonitoringPanel first = host.CreatePanel())
			using (MonitoringPanel second = host.CreatePanel())
			{
				first.DestroyLayout();
				first.DestroyLayout();
				// A second DestroyLayout on the same panel does not release the parameters again,
				// so while the second panel keeps its layout both stay in the group as the same
				// objects.
				Assert.Same(host.LD1, active.GetParameter("LD1"));
				Assert.Same(host.LD2, active.GetParameter("LD2"));

				second.DestroyLayout();
				// Once the last laid-out panel destroys its layout, both leave the group and
				// GetParameter gives null.
				Assert.Null(active.GetParameter("LD1"));
				Assert.Null(active.GetParameter("LD2"));
			}
		}

		[Theory]
		[InlineData("ATV312", 0xA9)]
		[InlineData("ATV31", 0xC0)]
		public void DatasetDrawsTheFrontOfTheDriveInTheTopology(string drive, int background)
		{
			ExampleHost host = new ExampleHost(drive);
			using (MonitoringPanel panel = host.CreatePanel())
			{
				// The picture appears only when a linked value arrives, so LD1 is set first. The
				// value 0x2020 is two blank characters, which leaves pixel (2, 2) on the
				// background grey.
				host.LD1.Value = (ushort)0x2020;
				Assert.Equal(Color.FromArgb(background, background, background).ToArgb(), ((Bitmap)Picture(panel).Image).GetPixel(2, 2).ToArgb());
			}
		}

		[Fact]
		public void DatasetBeforeTheModelIdLinksNothing()
		{
			ExampleHost host = new ExampleHost("ATV31");
			using (MonitoringPanel panel = new MonitoringPanel())
			{
				panel.UpdatePropertyValue("KERNEL", host.Kernel);
				// The dataset is given before the model id, the reverse of CreatePanel, and no
				// layout is built.
				panel.UpdatePropertyValue("DATA_SOURCE_DATASET", ExampleHost.DISPLAY_GROUP);
				host.SetModelId(panel);
				host.LD1.Value = (ushort)0x2038;
				Assert.Null(Picture(panel).Image);
			}
		}

		[Fact]
		public void LiveLD1AndLD2ValuesRedrawTheFront()
		{
			ExampleHost host = new ExampleHost("ATV31");
			MemoryParameter other = host.AddParameter("LD3");
			using (MonitoringPanel panel = host.CreatePanel())
			using (ATV31FacadePanel front = new ATV31FacadePanel())
			{
				host.LD1.Value = (ushort)0x2038;
				Bitmap picture = (Bitmap)Picture(panel).Image;
				// The picture has the size of a plain ATV31FacadePanel, so the front's width marks
				// the last third, where LD2's high byte is drawn.
				Assert.Equal(front.Size, picture.Size);
				int lastCharacter = FrontPanelTests.LitPixels(picture, front.Width * 2 / 3, front.Width);

				host.LD2.Value = (ushort)0x3820;
				picture = (Bitmap)Picture(panel).Image;
				Assert.True(FrontPanelTests.LitPixels(picture, front.Width * 2 / 3, front.Width) > lastCharacter);

				// LD3 is in the display group too, yet changing it leaves the same Image object in
				// place.
				other.Value = (ushort)0x3838;
				Assert.Same(picture, Picture(panel).Image);
			}
		}

		[Fact]
		public void ZoomScalesThePictureAndResizingCentresIt()
		{
			ExampleHost host = new ExampleHost("ATV31");
			using (MonitoringPanel panel = host.CreatePanel())
			using (ATV31FacadePanel front = new ATV31FacadePanel())
			{
				TrackBar zoom = (TrackBar)panel.Controls.Find("tbZoom", true)[0];
				PictureBox picture = Picture(panel);
				zoom.Value = 50;
				// Setting Value raises ValueChanged but not Scroll, which WinForms raises only on
				// user moves, so OnScroll is invoked by reflection.
				typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(zoom, new object[] { EventArgs.Empty });
				Assert.Equal(new Size(front.Width / 2, front.Height / 2), picture.ClientSize);
				// At zoom 50 a front 400 wide gives a picture 200 wide, centred at parent width /
				// 2 - 100.
				Assert.Equal(picture.Parent.Width / 2 - front.Width / 4, picture.Left);

				// After the panel widens, the picture must stay centred in its new parent width.
				panel.Width += 200;
				Assert.Equal(picture.Parent.Width / 2 - front.Width / 4, picture.Left);
			}
		}
	}
}
