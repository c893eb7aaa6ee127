using System;
using System.Drawing;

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
	}
}
