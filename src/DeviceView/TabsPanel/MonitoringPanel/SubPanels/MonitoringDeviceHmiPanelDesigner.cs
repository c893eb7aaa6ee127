/*
 * Builds the panel controls: a vertical zoom trackbar running from 50 to 100 (starting at 75) and
 * a scrolling panel that holds picImage. Zoom scrolls resize and recentre the picture; panel
 * resizes only recentre it. Every change to picImage goes through NotifyPicImageHaveToChange,
 * which applies a Bitmap, Size or Point. RefreshPicture sends an LD value to the image provider,
 * renders it into a new bitmap and swaps that bitmap in. A static count per group keeps a
 * parameter in the active monitoring group until the last panel that added it removes it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ParametersManager.Architecture;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;

using GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.FunctionalPanel;

namespace DeviceView.TabsPanel.MonitoringPanel.SubPanels
{
	partial class MonitoringDeviceHmiPanel : FunctionalPanel
	{
		#region Fields
		private PictureBox picImage;
		private Panel pnScrollable;
		private TrackBar tbZoom;
		private Panel zoomPanel;
		private ResizePictureDelegate resizePictureDelegate;
		private PictureBox picZoomOut;
		private PictureBox picZoomIn;
		private RefreshPictureDelegate refreshPictureDelegate;
		#endregion

		#region Methods
		/// <summary>
		/// A trackbar value of 75 out of a maximum of 100 starts the picture at three quarters of
		/// the provider's size.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitoringDeviceHmiPanel));
			this.zoomPanel = new System.Windows.Forms.Panel();
			this.picZoomOut = new System.Windows.Forms.PictureBox();
			this.picZoomIn = new System.Windows.Forms.PictureBox();
			this.tbZoom = new System.Windows.Forms.TrackBar();
			this.pnScrollable = new System.Windows.Forms.Panel();
			this.picImage = new System.Windows.Forms.PictureBox();
			this.zoomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picZoomOut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picZoomIn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbZoom)).BeginInit();
			this.pnScrollable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
			this.SuspendLayout();
			// 
			// zoomPanel
			// 
			this.zoomPanel.BackColor = System.Drawing.Color.Silver;
			this.zoomPanel.Controls.Add(this.picZoomOut);
			this.zoomPanel.Controls.Add(this.picZoomIn);
			this.zoomPanel.Controls.Add(this.tbZoom);
			resources.ApplyResources(this.zoomPanel, "zoomPanel");
			this.zoomPanel.Name = "zoomPanel";
			// 
			// picZoomOut
			// 
			this.picZoomOut.BackColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.picZoomOut, "picZoomOut");
			this.picZoomOut.Name = "picZoomOut";
			this.picZoomOut.TabStop = false;
			// 
			// picZoomIn
			// 
			this.picZoomIn.BackColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.picZoomIn, "picZoomIn");
			this.picZoomIn.Name = "picZoomIn";
			this.picZoomIn.TabStop = false;
			// 
			// tbZoom
			// 
			this.tbZoom.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tbZoom.Location = new System.Drawing.Point(3, 56);
			this.tbZoom.Maximum = 100;
			this.tbZoom.Minimum = 50;
			this.tbZoom.Name = "tbZoom";
			this.tbZoom.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.tbZoom.Size = new System.Drawing.Size(45, 136);
			this.tbZoom.TabIndex = 0;
			this.tbZoom.TickFrequency = 25;
			this.tbZoom.Value = 75;
			this.tbZoom.Scroll += new System.EventHandler(this.tbZoom_Scroll);
			// 
			// pnScrollable
			// 
			this.pnScrollable.AutoScroll = true;
			this.pnScrollable.Controls.Add(this.picImage);
			this.pnScrollable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnScrollable.Location = new System.Drawing.Point(0, 0);
			this.pnScrollable.Name = "pnScrollable";
			this.pnScrollable.Size = new System.Drawing.Size(725, 350);
			this.pnScrollable.TabIndex = 2;
			this.pnScrollable.SizeChanged += new System.EventHandler(this.pnScrollable_SizeChanged);
			// 
			// picImage
			// 
			this.picImage.BackColor = System.Drawing.Color.SlateGray;
			resources.ApplyResources(this.picImage, "picImage");
			this.picImage.Name = "picImage";
			this.picImage.TabStop = false;
			// 
			// MonitoringDeviceHmiPanel
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.Silver;
			this.Controls.Add(this.zoomPanel);
			this.Controls.Add(this.pnScrollable);
			this.Name = "MonitoringDeviceHmiPanel";
			this.PSBackColor.AttributeName = "";
			this.PSBackColor.AttributeType = "";
			this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.PSVisible.AttributeName = "";
			this.PSVisible.AttributeType = "";
			this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.PSWidgetIdentifer.AttributeName = "";
			this.PSWidgetIdentifer.AttributeType = "";
			this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
			this.zoomPanel.ResumeLayout(false);
			this.zoomPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picZoomOut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picZoomIn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbZoom)).EndInit();
			this.pnScrollable.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Clears both data source properties before any layout build uses them.
		/// </summary>
		void InitializeComponent2()
		{
			this.resizePictureDelegate = new ResizePictureDelegate(this.ResizePicture);
			this.refreshPictureDelegate = new RefreshPictureDelegate(this.RefreshPicture);

			SetPropertyValue(DATA_SOURCE_PMPORT_MODELID, null);
			SetPropertyValue(DATA_SOURCE_DATASET, null);

			this.pnScrollable.SuspendLayout();
			// ResumeLayout(true) forces one pending layout pass on the scrolling panel.
			this.pnScrollable.ResumeLayout(true);
		}

		private string GetDriveType()
		{
			// The brick at the topology path supplies the attribute that decides the drive type.
			ParametersManagerBrick parametersManagerBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MonitoringDeviceHmiPanel.TOPOLOGY_PROVIDER_PATH);
			string deviceModuleToLoad = parametersManagerBrick.parameterManagerPort.GetAttribute(MonitoringDeviceHmiPanel.ATV31_DEVICE_MODULE_TO_LOAD).AsString();
			if (deviceModuleToLoad == "{}")
			{
				return MonitoringDeviceHmiPanel.DRIVE_ATV312;
			}
			else
			{
				return MonitoringDeviceHmiPanel.DRIVE_ATV31;
			}
		}
		/// <summary>
		/// Scales the provider's size by Value/Maximum and truncates; for example, 400x300 at 75
		/// gives 300x225.
		/// </summary>
		private void ResizePicture()
		{
			// Width, Height
			float newWidth = (float)this.imageProvider.GetWidth() * this.tbZoom.Value / this.tbZoom.Maximum;
			float newHeight = (float)this.imageProvider.GetHeight() * this.tbZoom.Value / this.tbZoom.Maximum;
			NotifyPicImageHaveToChange(new Size((int)newWidth, (int)newHeight));
		}

		/// <summary>
		/// Centres horizontally and keeps Y; with a 725-wide panel and a 300-wide picture, 362.5 −
		/// 150 = 212.5, which truncates to 212. A picture wider than the panel gets a negative X.
		/// </summary>
		private void ReLocatePicture()
		{
			// Width is the only needed information here
			float screenWidth = this.pnScrollable.Width / 2.0f;
			float pictureBoxWidth = this.picImage.Width / 2.0f;
			float middleW = screenWidth - pictureBoxWidth;

			NotifyPicImageHaveToChange(new Point((int)middleW, this.picImage.Location.Y));
		}

		private void RefreshPicture(string paramID, ushort paramValue)
		{
			lock (paramID)
			{
				switch (paramID)
				{
					case MonitoringDeviceHmiPanel.PARAM_LD1:
						{
							imageProvider.SetLD1(paramValue);
							break;
						}
					case MonitoringDeviceHmiPanel.PARAM_LD2:
						{
							imageProvider.SetLD2(paramValue);
							break;
						}
				}

				// Each refresh renders at the provider's full size into a new bitmap, and picImage
				// takes ownership of it.
				Bitmap picture = new Bitmap(imageProvider.GetWidth(), imageProvider.GetHeight());
				imageProvider._DrawToBitmap(picture, imageProvider.GetBounds());
				NotifyPicImageHaveToChange(picture);
			}
		}
		#endregion

		#region Commands
		private void tbZoom_Scroll(object sender, System.EventArgs e)
		{
			// Suspending layout lets the resize and the relocation settle in one layout pass.
			this.pnScrollable.SuspendLayout();

			ResizePicture();
			ReLocatePicture();

			this.pnScrollable.ResumeLayout(true);
		}

		private void pnScrollable_SizeChanged(object sender, System.EventArgs e)
		{
			this.pnScrollable.SuspendLayout();
			ReLocatePicture();
			this.pnScrollable.ResumeLayout(true);
		}
		/// <summary>
		/// Dispatches on the runtime type of args, and any other type is ignored.
		/// </summary>
		private void NotifyPicImageHaveToChange(object args)
		{
			lock (args)
			{
				//-- VERIFIER SI LA CIBLE EST LE BON CONTROLE
				if (args is Bitmap)
				{
					Bitmap picture = args as Bitmap;

					//-- UTILISER L'IMAGE PROPRE DE LA PICTUREBOX
					if (this.picImage.Image != null)
					{
						// Disposes the previous image before the new one replaces it, so each
						// refresh releases the last bitmap.
						this.picImage.Image.Dispose();
						this.picImage.Image = null;
					}

					//-- RECEVOIR L'IMAGE
					this.picImage.Image = picture;
				}
				else if (args is Size)
				{
					this.picImage.ClientSize = (Size)args;
				}
				else if (args is Point)
				{
					this.picImage.Location = (Point)args;
				}
			}
		}
		#endregion

		#region Private Methods
		private string BuildCompletePath(IParameter parameter, string attributeID)
		{
			return parameter.PMId + "|" + parameter.Path + "|ATB#" + attributeID;
		}

		private void AddActiveMonitoringParameter(IParameter parameter)
		{
			AddOrRemoveActiveMonitoringParameter("ADD", parameter);
		}

		private void RemoveActiveMonitoringParameter(IParameter parameter)
		{
			AddOrRemoveActiveMonitoringParameter("REMOVE", parameter);
		}

		/// <summary>
		/// The first ADD puts the parameter in the group with count 1, and later ADDs raise the
		/// count. Each REMOVE lowers it, and at 0 the parameter leaves the group and its count
		/// entry is dropped. For example, two panels add LD1 (count 2), the first removal leaves 1
		/// and keeps it, and the second removal takes it out.
		/// </summary>
		private void AddOrRemoveActiveMonitoringParameter(string operation, IParameter parameter)
		{
			IGroup ActiveMonitoringGroup = model.GetGroup(MonitoringDeviceHmiPanel.ACTIVE_MONITORING_GROUP);
			string Id = parameter.Id;
			// Whether the dictionary is found or created, the field ends up pointing to the
			// dictionary shared by this group object.
			if (!groupReferencesCounters.TryGetValue(ActiveMonitoringGroup, out this.parameterReferencesCounter))
				groupReferencesCounters.Add(ActiveMonitoringGroup, this.parameterReferencesCounter = new Dictionary<string, int>());

			if (operation == "ADD")
			{
				if (ActiveMonitoringGroup.GetParameter(Id) == null)
				{
					ActiveMonitoringGroup.AddParameter(parameter, Id);
					this.parameterReferencesCounter.Add(Id, 1);
				}
				else
				{
					this.parameterReferencesCounter[Id] += 1;
				}
			}

			if (operation == "REMOVE")
			{
				this.parameterReferencesCounter[Id] -= 1;
				if (this.parameterReferencesCounter[Id] == 0)
				{
					ActiveMonitoringGroup.RemoveParameter(Id);
					this.parameterReferencesCounter.Remove(Id);
				}
			}
		}
		#endregion
	}
}
