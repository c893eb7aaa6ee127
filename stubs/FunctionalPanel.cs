// Stand-in for the host framework's FunctionalPanel: the base of the panels that the host loads. It
// holds the properties that the host gives, the kernel among them, and the panel's Linker.
using System.Collections.Generic;
using System.Windows.Forms;

using GUILibraryInterfaces.Common.PropertyModel;
using Kernel;

namespace GUILibraryInterfaces.FunctionalPanel
{
	public class FunctionalPanel : UserControl
	{
		const string KERNEL = "KERNEL";

		private readonly IDictionary<string, object> properties = new Dictionary<string, object>();

		public FunctionalPanel()
		{
			PSBackColor = new PropertySetting();
			PSVisible = new PropertySetting();
			PSWidgetIdentifer = new PropertySetting();
			// The panel that implements ILinkerOwner hears of the data it links.
			Linker = new global::Linker.DataLinker(this as global::Linker.ILinkerOwner);
			SetPropertyValue(KERNEL, null);
		}

		public PropertySetting PSBackColor { get; private set; }
		public PropertySetting PSVisible { get; private set; }
		public PropertySetting PSWidgetIdentifer { get; private set; }

		protected global::Linker.DataLinker Linker { get; private set; }

		protected KernelCore kernel
		{
			get { return GetPropertyValue(KERNEL) as KernelCore; }
		}

		/// <summary>
		/// Declares the property and sets its value.
		/// </summary>
		protected void SetPropertyValue(string propertyName, object propertyValue)
		{
			properties[propertyName] = propertyValue;
		}

		/// <summary>
		/// The value of the property, null when it is unset.
		/// </summary>
		public object GetPropertyValue(string propertyName)
		{
			object propertyValue;
			return properties.TryGetValue(propertyName, out propertyValue) ? propertyValue : null;
		}

		/// <summary>
		/// Sets a declared property and answers true; an undeclared one is left alone and answers false.
		/// </summary>
		public virtual bool UpdatePropertyValue(string propertyName, object propertyValue)
		{
			if (!properties.ContainsKey(propertyName))
				return false;
			properties[propertyName] = propertyValue;
			return true;
		}

		public virtual void BuildLayout(string context)
		{
		}

		public virtual void DestroyLayout()
		{
		}

		public virtual void Unload()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Linker.Dispose();
			base.Dispose(disposing);
		}
	}
}
