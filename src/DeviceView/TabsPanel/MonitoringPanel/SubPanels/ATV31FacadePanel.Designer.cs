namespace DeviceView.TabsPanel.MonitoringPanel.SubPanels
{
    partial class ATV31FacadePanel
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ATV31FacadePanel));
            this.aTV31DigitalDisplay1 = new GUILibrary.Controls.Monitoring.DigitalDisplay.ATV31DigitalDisplay();
            this.SuspendLayout();
            // 
            // aTV31DigitalDisplay1
            // 
            this.aTV31DigitalDisplay1.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.aTV31DigitalDisplay1.BottomZoneHeight = 15;
            this.aTV31DigitalDisplay1.CaptionUnit = "";
            this.aTV31DigitalDisplay1.InterZoneWidth = 15;
            resources.ApplyResources(this.aTV31DigitalDisplay1, "aTV31DigitalDisplay1");
            this.aTV31DigitalDisplay1.Name = "aTV31DigitalDisplay1";
            this.aTV31DigitalDisplay1.NbDigit = ((byte)(4));
            this.aTV31DigitalDisplay1.PropertyObjectType = null;
            this.aTV31DigitalDisplay1.PSUnitCaption.AttributeName = "";
            this.aTV31DigitalDisplay1.PSUnitCaption.AttributeType = "";
            this.aTV31DigitalDisplay1.PSUnitCaption.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Append;
            this.aTV31DigitalDisplay1.PSValue.AttributeName = "";
            this.aTV31DigitalDisplay1.PSValue.AttributeType = "";
            this.aTV31DigitalDisplay1.PSValue.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Append;
            this.aTV31DigitalDisplay1.SegmentColor = global::System.Drawing.Color.Red;
            this.aTV31DigitalDisplay1.SegmentDrawMode = GUILibrary.Controls.Monitoring.DigitalDisplay.Strategy.DrawDigitMode.NoSpace;
            this.aTV31DigitalDisplay1.SegmentInactiveAlpha = 20;
            this.aTV31DigitalDisplay1.SegmentSpaceWidth = 0;
            this.aTV31DigitalDisplay1.SegmentThickness = 4;
            this.aTV31DigitalDisplay1.TopZoneHeight = 10;
            this.aTV31DigitalDisplay1.Value = "0F";
            // 
            // ATV31FacadePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.Silver;
            this.Controls.Add(this.aTV31DigitalDisplay1);
            this.Name = "ATV31FacadePanel";
            this.ResumeLayout(false);

        }

        #endregion

        private GUILibrary.Controls.Monitoring.DigitalDisplay.ATV31DigitalDisplay aTV31DigitalDisplay1;


    }
}
