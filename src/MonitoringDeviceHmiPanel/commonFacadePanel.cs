using System;
using System.Drawing;
using System.Windows.Forms;

namespace MonitoringDeviceHmiPanel
{
	class commonFacadePanel
	{
		/// <summary>
		/// Very basic interface for a "Facade Panel" which is able to draw on an arbitrary bitmap
		/// Inspired by the Facade design pattern
		/// </summary>
		public interface IFacadePanel
		{
			int GetWidth();
			int GetHeight();

			/// <summary>
			/// Raw 16-bit values of the LD1 and LD2 parameters, set before each redraw.
			/// </summary>
			void SetLD1(UInt16 value);
			void SetLD2(UInt16 value);

			UInt16 GetLD1();
			UInt16 GetLD2();

			Rectangle GetBounds();

			void _DrawToBitmap(Bitmap bitmap, Rectangle rectangle);
		} // interface IFacadePanel

		/// <summary>
		/// Draws control into rectangle of bitmap, then each child at its place, back to front and
		/// recursively: under Mono, Control.DrawToBitmap paints the control alone.
		/// </summary>
		public static void DrawWithChildren(Control control, Bitmap bitmap, Rectangle rectangle)
		{
			control.DrawToBitmap(bitmap, rectangle);
			for (int i = control.Controls.Count - 1; i >= 0; i--)
			{
				Control child = control.Controls[i];
				DrawWithChildren(child, bitmap, new Rectangle(rectangle.X + child.Left, rectangle.Y + child.Top, child.Width, child.Height));
			}
		}
	}
}
