// Stands in for the host framework: fills the parameters manager, creates the monitoring panel in a
// form, gives it its properties and its layout, then sets LD1 and LD2.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using Kernel;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using MonitoringPanel = DeviceView.TabsPanel.MonitoringPanel.SubPanels.MonitoringDeviceHmiPanel;

namespace Example
{
	/// <summary>
	/// The host's data: a model with the active monitoring group and a display group holding LD1 and
	/// LD2, the drive's topology attribute, and the kernel that gives the port's brick.
	/// </summary>
	public class ExampleHost
	{
		public const string MODEL = "DriveModel";
		public const string DISPLAY_GROUP = "HmiDisplay";

		public readonly KernelCore Kernel = new KernelCore();
		public readonly MemoryParametersManagerPort Port = new MemoryParametersManagerPort();
		public readonly MemoryModel Model = new MemoryModel();
		public readonly MemoryGroup DisplayGroup;
		public readonly MemoryParameter LD1;
		public readonly MemoryParameter LD2;

		public ExampleHost(string drive)
		{
			Model.AddGroup("ActiveMonitoringParameterList");
			DisplayGroup = Model.AddGroup(DISPLAY_GROUP);
			Port.AddModel(MODEL, Model);
			LD1 = AddParameter("LD1");
			LD2 = AddParameter("LD2");
			Port.SetAttribute("MDL#Topology|CFG#System_Current|CFG#DriveAtv31_Current|ATB#DeviceModuleToLoad", drive == "ATV312" ? "{}" : drive);
			Kernel.ElementsProvider.Register("ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel", new ParametersManagerBrick(Port));
		}

		/// <summary>
		/// A parameter of the drive's RAM, in the display group.
		/// </summary>
		public MemoryParameter AddParameter(string id)
		{
			MemoryParameter parameter = new MemoryParameter(id, "DrivePM", "MDL#DeviceParameters|CFG#RAM|PRM#" + id);
			Port.SetElement(parameter.Path, parameter);
			DisplayGroup.AddParameter(parameter, id);
			return parameter;
		}

		public void SetModelId(MonitoringPanel panel)
		{
			panel.UpdatePropertyValue("DATA_SOURCE_PMPORT_MODELID", new KeyValuePair<IParametersManagerPort, string>(Port, MODEL));
		}

		/// <summary>
		/// A panel given the kernel and the model id, laid out, then given the display group.
		/// </summary>
		public MonitoringPanel CreatePanel()
		{
			MonitoringPanel panel = new MonitoringPanel();
			panel.UpdatePropertyValue("KERNEL", Kernel);
			SetModelId(panel);
			panel.BuildLayout("Monitoring");
			panel.UpdatePropertyValue("DATA_SOURCE_DATASET", DISPLAY_GROUP);
			return panel;
		}
	}

	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			if (args.Length != 3 || (args[0] != "ATV31" && args[0] != "ATV312"))
			{
				Console.Error.WriteLine("usage: Example.exe ATV31|ATV312 LD1 LD2   (numbers, decimal or 0x hex)");
				Environment.Exit(2);
			}
			ushort ld1 = ParseNumber(args[1]), ld2 = ParseNumber(args[2]);

			ExampleHost host = new ExampleHost(args[0]);
			MonitoringPanel panel = host.CreatePanel();
			Form form = new Form();
			form.Text = args[0] + " front panel";
			form.ClientSize = panel.Size;
			panel.Dock = DockStyle.Fill;
			form.Controls.Add(panel);
			form.Shown += delegate
			{
				host.LD1.Value = ld1;
				host.LD2.Value = ld2;
			};
			form.FormClosed += delegate
			{
				panel.DestroyLayout();
				panel.Unload();
			};
			Application.Run(form);
		}

		static ushort ParseNumber(string text)
		{
			return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
				? ushort.Parse(text.Substring(2), NumberStyles.HexNumber)
				: ushort.Parse(text);
		}
	}
}
