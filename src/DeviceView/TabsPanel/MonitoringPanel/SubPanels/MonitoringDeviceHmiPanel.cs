/*
 * Shows a drive's front-panel image and redraws it as the LD1 and LD2 values change. BuildLayout
 * resolves the model from the model-id property and enrolls LD1 and LD2 in the active monitoring
 * group; DestroyLayout withdraws them. Setting the dataset property chooses an image provider by
 * drive type, links every parameter of the named group through Linker on its Value attribute, then
 * sizes and centres the picture. Linker change notifications for LD1 and LD2 reach RefreshPicture,
 * which relies on that dataset step having already set imageProvider.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

using GUILibraryInterfaces.FunctionalPanel;
using Linker;

namespace DeviceView.TabsPanel.MonitoringPanel.SubPanels
{
	public partial class MonitoringDeviceHmiPanel : FunctionalPanel, ILinkerOwner
	{
		#region Delegate and Event Methods
		delegate void ResizePictureDelegate();
		delegate void RefreshPictureDelegate(string paramID, ushort paramValue);
		#endregion

		#region Constants
		const string ACTIVE_MONITORING_GROUP = "ActiveMonitoringParameterList";

		const string DATA_SOURCE_DATASET = "DATA_SOURCE_DATASET";

		const string DATA_SOURCE_PMPORT_MODELID = "DATA_SOURCE_PMPORT_MODELID";

		const string DRIVE_ATV31 = "DriveAtv31";

		const string DRIVE_ATV312 = "DriveAtv312";

		/// <summary>
		/// Attribute read by GetDriveType; the value "{}" selects ATV312, and any other value
		/// selects ATV31.
		/// </summary>
		const string ATV31_DEVICE_MODULE_TO_LOAD = "MDL#Topology|CFG#System_Current|CFG#DriveAtv31_Current|ATB#DeviceModuleToLoad";

		const string TOPOLOGY_PROVIDER_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
		#endregion

		#region Fields
		private global::MonitoringDeviceHmiPanel.commonFacadePanel.IFacadePanel imageProvider  = null;
		/// <summary>
		/// Reassigned on every add or remove to the shared dictionary of the group being changed,
		/// so it does not hold counts for this panel alone.
		/// </summary>
		private IDictionary<string, int> parameterReferencesCounter = null;
		// Every panel on the same active monitoring group shares that group's counts.
		private static readonly IDictionary<IGroup, IDictionary<string, int>> groupReferencesCounters = new Dictionary<IGroup, IDictionary<string, int>>();

		const string PARAM_LD1 = "LD1";
		const string PARAM_LD2 = "LD2";
		private IParameter ld1Parameter = null;
		private IParameter ld2Parameter = null;
		/// <summary>
		/// Set by BuildLayout and cleared by DestroyLayout and Unload; when it is null,
		/// DestroyLayout skips withdrawing LD1 and LD2.
		/// </summary>
		private IModel model = null;
		#endregion

		#region Constructor
		public MonitoringDeviceHmiPanel()
			: base()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// Runs after InitializeComponent because it uses pnScrollable and the property store.
			InitializeComponent2();
		}
		#endregion

		#region Public Methods
		public override bool UpdatePropertyValue(string propertyName, object propertyValue)
		{
			bool ret = base.UpdatePropertyValue(propertyName, propertyValue);

			// Acts only when the base class accepted the value.
			if (ret)
			{
				if (string.Compare(propertyName, DATA_SOURCE_DATASET, true) == 0)
				{
					object modelId = GetPropertyValue(DATA_SOURCE_PMPORT_MODELID);
					object monitoringGroupName = propertyValue;

					// Both properties must be set; InitializeComponent2 starts them at null, so an
					// early dataset value does nothing.
					if (modelId != null && monitoringGroupName != null)
					{
						KeyValuePair<IParametersManagerPort, string> current = (KeyValuePair<IParametersManagerPort, string>)modelId;
						IModel monitoringModel = current.Key.GetModel(current.Value);
						// GetDriveType returns one of the two constants, so imageProvider is
						// always replaced here.
						string driveType = this.GetDriveType();
						if (driveType == DRIVE_ATV31)
						{
							imageProvider = new ATV31FacadePanel();
						}
						else if (driveType == DRIVE_ATV312)
						{
							imageProvider = new ATV312FacadePanel();
						}

						//-- RETRIEVE DISPLAYED PARAMETERS
						IGroup actualDataGroup = monitoringModel.GetGroup(((string)monitoringGroupName));
						IEnumerator<IParameter> actualDataParameters = actualDataGroup.GetParameters().GetEnumerator();
						while (actualDataParameters.MoveNext())
						{
							// Links each parameter on its Value attribute; PMId "P" with Path "Q"
							// gives "P|Q|ATB#Value".
							Linker.RegisterLink(actualDataParameters.Current, BuildCompletePath(actualDataParameters.Current, "Value"));
						}

						//-- HMi affichages
						this.ResizePicture();
						this.ReLocatePicture();
					}
				}
			}

			return ret;
		}

		public override void BuildLayout(string context)
		{
			base.BuildLayout(context);

			object modelCouple = GetPropertyValue(DATA_SOURCE_PMPORT_MODELID);

			// The type check makes any other value skip enrollment silently.
			if (modelCouple != null && modelCouple is KeyValuePair<IParametersManagerPort, string>)
			{
				KeyValuePair<IParametersManagerPort, string> current = (KeyValuePair<IParametersManagerPort, string>)modelCouple;
				IParametersManagerPort modelPort = current.Key;
				model = modelPort.GetModel(current.Value);

				//-- RETRIEVE DISPLAYED PARAMETERS
				ld1Parameter = modelPort.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#LD1") as IParameter;
				ld2Parameter = modelPort.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#LD2") as IParameter;

				// Each call raises that parameter's shared count for the group by one.
				AddActiveMonitoringParameter(ld1Parameter);
				AddActiveMonitoringParameter(ld2Parameter);

			}
		}

		public override void DestroyLayout()
		{
			base.DestroyLayout();

			if (model != null)
			{
				RemoveActiveMonitoringParameter(ld1Parameter);
				RemoveActiveMonitoringParameter(ld2Parameter);
			}

			model = null;
		}

		public override void Unload()
		{
			base.Unload();
			// Clears the model, so a later DestroyLayout does not withdraw the parameters.
			model = null;

		}

		/// <summary>
		/// Only LD1 and LD2 refresh the picture, and other parameters are ignored; Convert.ToUInt16
		/// throws if the value is outside 0 to 65535.
		/// </summary>
		void ILinkerOwner.NotificationLinkedDataHasChanged(object objectId, object newValue)
		{
			IParameter parameter = objectId as IParameter;
			if (parameter != null)
			{
				switch (parameter.Id)
				{
					case PARAM_LD1:
						{
							RefreshPicture(PARAM_LD1, System.Convert.ToUInt16(newValue));
							break;
						}
					case PARAM_LD2:
						{
							RefreshPicture(PARAM_LD2, System.Convert.ToUInt16(newValue));
							break;
						}
				}
			}
		}
		#endregion
	}
}
