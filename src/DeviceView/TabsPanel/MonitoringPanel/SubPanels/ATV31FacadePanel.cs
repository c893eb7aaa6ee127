/*
 * Works the same way as the ATV312 panel, but its designer sets no background image, so the
 * four-digit display sits on the plain silver back color.
 */
using System.Drawing;
using System.Windows.Forms;
using static MonitoringDeviceHmiPanel.commonFacadePanel;

namespace DeviceView.TabsPanel.MonitoringPanel.SubPanels
{
    public partial class ATV31FacadePanel : UserControl, IFacadePanel
    {
        public ATV31FacadePanel()
        {
            // Builds the display field that the LD1/LD2 get and set methods use.
            InitializeComponent();
        }

        public int GetWidth()
        {
            return this.Width;
        }
        public int GetHeight()
        {
            return this.Height;
        }
        public void SetLD1(ushort value)
        {
            aTV31DigitalDisplay1.LD1=value;
        }
        public void SetLD2(ushort value)
        {
            aTV31DigitalDisplay1.LD2=value;
        }
        public ushort GetLD1()
        {
            return aTV31DigitalDisplay1.LD1;
        }
        public ushort GetLD2()
        {
            return aTV31DigitalDisplay1.LD2;
        }

        public Rectangle GetBounds()
        {
            // Bounds gives the location relative to the parent container as well as the size,
            // unlike GetWidth and GetHeight.
            return this.Bounds;
        }

        public void _DrawToBitmap(Bitmap bitmap, Rectangle rectangle)
        {
            DrawWithChildren(this, bitmap, rectangle);
        }
    }
}
