// Stand-in for the maker's digital-display control library (GUILibrary): a display of NbDigit digit
// zones with separator zones between them, each zone painted by the drawer that it is given.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GUILibrary.Controls.Monitoring.DigitalDisplay.Context;
using GUILibrary.Controls.Monitoring.DigitalDisplay.Strategy;
using GUILibraryInterfaces.Common.PropertyModel;

namespace GUILibrary.Controls.Monitoring.DigitalDisplay.Strategy
{
	public enum DrawDigitMode
	{
		NoSpace,
		MODE_7
	}

	/// <summary>
	/// Draws the content of one zone; drawingZone is the zone that took it as its DrawerObject.
	/// </summary>
	public abstract class Drawer
	{
		protected internal DrawingZone drawingZone;

		public abstract Bitmap GetBitmap();
	}

	/// <summary>
	/// A seven-segment digit filling its zone: A top, B top right, C bottom right, D bottom, E bottom
	/// left, F top left, G middle. The named segments are lit, the others dimmed to inactiveAlpha.
	/// </summary>
	public class DigitSegmentDrawer : Drawer
	{
		private readonly IList<string> segments;
		private readonly int thickness;
		private readonly int inactiveAlpha;
		private readonly int spaceWidth;
		private readonly Color color;

		public DigitSegmentDrawer(IList<string> segments, int thickness, int inactiveAlpha, int spaceWidth, DrawDigitMode mode, Color color)
		{
			this.segments = segments;
			this.thickness = thickness;
			this.inactiveAlpha = inactiveAlpha;
			this.spaceWidth = mode == DrawDigitMode.NoSpace ? 0 : spaceWidth;
			this.color = color;
		}

		public override Bitmap GetBitmap()
		{
			int width = drawingZone.Width, height = drawingZone.Height, half = height / 2;
			int t = thickness, s = spaceWidth, length = width - 2 * (t + s), upright = half - 2 * s;
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Brush active = new SolidBrush(color))
			using (Brush inactive = new SolidBrush(Color.FromArgb(inactiveAlpha, color)))
			{
				Rectangle[] bounds = {
					new Rectangle(t + s, 0, length, t),
					new Rectangle(width - t, s, t, upright),
					new Rectangle(width - t, half + s, t, upright),
					new Rectangle(t + s, height - t, length, t),
					new Rectangle(0, half + s, t, upright),
					new Rectangle(0, s, t, upright),
					new Rectangle(t + s, half - t / 2, length, t) };
				for (int i = 0; i < bounds.Length; i++)
					g.FillRectangle(segments.Contains(((char)('A' + i)).ToString()) ? active : inactive, bounds[i]);
			}
			return bitmap;
		}
	}
}

namespace GUILibrary.Controls.Monitoring.DigitalDisplay.Context
{
	/// <summary>
	/// A zone that paints the bitmap of its DrawerObject.
	/// </summary>
	public class DrawingZone : Control
	{
		private Drawer drawerObject;

		public Drawer DrawerObject
		{
			get { return drawerObject; }
			set
			{
				drawerObject = value;
				if (value != null)
					value.drawingZone = this;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (drawerObject != null && Width > 0 && Height > 0)
			{
				using (Bitmap bitmap = drawerObject.GetBitmap())
					e.Graphics.DrawImage(bitmap, 0, 0);
			}
		}
	}
}

namespace GUILibrary.Controls.Monitoring
{
	/// <summary>
	/// One row of 2 x NbDigit + 1 zones: digits in the odd columns, InterZoneWidth-wide separators in
	/// the even ones, TopZoneHeight above and BottomZoneHeight below. PaintNestedZone runs each time the
	/// display paints, before its zones paint.
	/// </summary>
	public class PSDigitalDisplay : UserControl
	{
		private readonly TableLayoutPanel dyamicNestedZone = new TableLayoutPanel();
		private byte nbDigit = 1;
		private int interZoneWidth;

		public PSDigitalDisplay()
		{
			PSUnitCaption = new PropertySetting();
			PSValue = new PropertySetting();
			dyamicNestedZone.Dock = DockStyle.Fill;
			dyamicNestedZone.Margin = Padding.Empty;
			dyamicNestedZone.RowCount = 1;
			dyamicNestedZone.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			Controls.Add(dyamicNestedZone);
			BuildZones();
		}

		public byte NbDigit
		{
			get { return nbDigit; }
			set { nbDigit = value; BuildZones(); }
		}

		public int InterZoneWidth
		{
			get { return interZoneWidth; }
			set { interZoneWidth = value; BuildZones(); }
		}

		public int TopZoneHeight
		{
			get { return Padding.Top; }
			set { Padding = new Padding(0, value, 0, Padding.Bottom); }
		}

		public int BottomZoneHeight
		{
			get { return Padding.Bottom; }
			set { Padding = new Padding(0, Padding.Top, 0, value); }
		}

		public Color SegmentColor { get; set; }
		public DrawDigitMode SegmentDrawMode { get; set; }
		public int SegmentInactiveAlpha { get; set; }
		public int SegmentSpaceWidth { get; set; }
		public int SegmentThickness { get; set; }
		public string CaptionUnit { get; set; }
		public string Value { get; set; }
		public object PropertyObjectType { get; set; }
		public PropertySetting PSUnitCaption { get; private set; }
		public PropertySetting PSValue { get; private set; }

		protected TableLayoutPanel DyamicNestedZone
		{
			get { return dyamicNestedZone; }
		}

		/// <summary>
		/// Gives the zones their drawers; a display that shows something overrides it.
		/// </summary>
		protected virtual void PaintNestedZone()
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			PaintNestedZone();
			base.OnPaint(e);
		}

		private void BuildZones()
		{
			dyamicNestedZone.SuspendLayout();
			while (dyamicNestedZone.Controls.Count > 0)
				dyamicNestedZone.Controls[0].Dispose();
			dyamicNestedZone.ColumnStyles.Clear();
			dyamicNestedZone.ColumnCount = 2 * nbDigit + 1;
			for (int column = 0; column < dyamicNestedZone.ColumnCount; column++)
			{
				dyamicNestedZone.ColumnStyles.Add(column % 2 == 0
					? new ColumnStyle(SizeType.Absolute, interZoneWidth)
					: new ColumnStyle(SizeType.Percent, 100f / nbDigit));
				DrawingZone zone = new DrawingZone();
				zone.Dock = DockStyle.Fill;
				zone.Margin = Padding.Empty;
				dyamicNestedZone.Controls.Add(zone, column, 0);
			}
			dyamicNestedZone.ResumeLayout();
		}
	}
}
