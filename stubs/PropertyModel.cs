// Stand-in for the host framework's property model (GUILibraryInterfaces): how a widget property is
// bound to an attribute of the data model. The panels only set these bindings.
namespace GUILibraryInterfaces.Common.PropertyModel
{
	public enum OperationValue
	{
		Equal,
		Append
	}

	/// <summary>
	/// A widget property bound to an attribute: its name, its type and how its value is applied.
	/// </summary>
	public class PropertySetting
	{
		public string AttributeName { get; set; }
		public string AttributeType { get; set; }
		public OperationValue Operation { get; set; }
	}
}
