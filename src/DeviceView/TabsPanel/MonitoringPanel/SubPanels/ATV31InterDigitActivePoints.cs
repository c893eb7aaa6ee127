/*
 * Bit flags for which of three points are active; All is 1+2+4 = 7.
 */
namespace DeviceView.TabsPanel.MonitoringPanel.SubPanels
{
	public enum ATV31InterDigitActivePoints
	{
		None = 0,
		TopPoint = 1,
		MiddlePoint = 2,
		BottomPoint = 4,
		All = TopPoint + MiddlePoint + BottomPoint
	}
}
