using System.Drawing;

using DeviceView.TabsPanel.MonitoringPanel.SubPanels;
using Xunit;
using static MonitoringDeviceHmiPanel.commonFacadePanel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MonitoringDeviceHmiPanel.Tests
{
	public class FrontPanelTests
	{
		/// <summary>
		/// Pixels of the segment colour in the columns fromX to toX of the picture.
		/// </summary>
		internal static int LitPixels(Bitmap picture, int fromX, int toX)
		{
			int lit = 0;
			for (int x = fromX; x < toX; x++)
				for (int y = 0; y < picture.Height; y++)
				{
					Color pixel = picture.GetPixel(x, y);
					if (pixel.R > 200 && pixel.G < 80 && pixel.B < 80)
						lit++;
				}
			return lit;
		}

		static int LitPixels(IFacadePanel front, ushort ld1, ushort ld2, int fromThird = 0, int toThird = 3)
		{
			front.SetLD1(ld1);
			front.SetLD2(ld2);
			using (Bitmap picture = new Bitmap(front.GetWidth(), front.GetHeight()))
			{
				front._DrawToBitmap(picture, front.GetBounds());
				return LitPixels(picture, front.GetWidth() * fromThird / 3, front.GetWidth() * toThird / 3);
			}
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void DisplayShowsLD1AndLD2AsSevenSegmentCharacters(bool atv312)
		{
			IFacadePanel front = atv312 ? (IFacadePanel)new ATV312FacadePanel() : new ATV31FacadePanel();
			int blank = LitPixels(front, 0x2020, 0x2020);

			Assert.True(LitPixels(front, 0x2031, 0x2020) > blank, "'1' lights segments");
			Assert.True(LitPixels(front, 0x2038, 0x2020) > LitPixels(front, 0x2031, 0x2020), "'8' lights more than '1'");
			Assert.Equal(blank, LitPixels(front, 0x207E, 0x2020));

			// LD1's low byte is the first character, LD2's high byte the last.
			Assert.True(LitPixels(front, 0x2038, 0x2020, 0, 1) > LitPixels(front, 0x2020, 0x2020, 0, 1));
			Assert.Equal(LitPixels(front, 0x2020, 0x2020, 2, 3), LitPixels(front, 0x2038, 0x2020, 2, 3));
			Assert.True(LitPixels(front, 0x2020, 0x3820, 2, 3) > LitPixels(front, 0x2020, 0x2020, 2, 3));

			// Bit 7 of LD1's high byte and of LD2's low byte each light a separator dot.
			Assert.True(LitPixels(front, 0xA020, 0x2020) > blank, "LD1 high byte dot");
			Assert.True(LitPixels(front, 0x2020, 0x20A0) > blank, "LD2 low byte dot");
			Assert.Equal(blank, LitPixels(front, 0x2020, 0xA020));
		}
	}
}
