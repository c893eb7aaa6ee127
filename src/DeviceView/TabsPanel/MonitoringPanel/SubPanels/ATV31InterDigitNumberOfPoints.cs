/*
 * Counts one to three points as zero-based values 0 to 2.
 */
namespace DeviceView.TabsPanel.MonitoringPanel.SubPanels
{
	public enum ATV31InterDigitNumberOfPoints
	{
		OnePoint = 0,
		TwoPoints = 1,
		ThreePoints = 2
	}
}
