using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Common catalogue values shared by every system type. Thickness, weight and installed cost are
/// doubles, so the XML serializer rejects a non numeric value there, while the other values are
/// kept as text.
/// </summary>
public abstract class SystemData : ISystemData
{

	// Type Attribute
	[XmlElement("SystemType")]
	public string SystemType { get; set; }

	// Title Attribute
	[XmlElement("Title")]
	public string Title { get; set; }

	// SystemCode Attribute
	[XmlElement("SystemCode")]
	public string SystemCode { get; set; }

	// SystemThickness Attribute
	[XmlElement("SystemThickness")]
	public double SystemThickness { get; set; }

	// SystemWeight Attribute
	[XmlElement("SystemWeight")]
	public double SystemWeight { get; set; }

	// SystemInstalledCost Attribute
	[XmlElement("SystemInstalledCost")]
	public double SystemInstalledCost { get; set; }

	// SystemID Attribute
	[XmlElement("SystemID")]
	public string SystemId { get; set; }

	// CompositionID Attribute
	[XmlElement("CompositionID")]
	public string CompositionId { get; set; }

	// AirborneRw Attribute
	[XmlElement("AirborneRw")]
	public string AirborneRw { get; set; }

	// AirborneRwCtr Attribute
	[XmlElement("AirborneRwCtr")]
	public string AirborneRwCtr { get; set; }
}
