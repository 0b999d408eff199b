/*
 * Describes the common fields of a system record for XML deserialisation. Each public property
 * holds a FieldMetaData read from the element named in its XmlElement attribute. A matching
 * explicit interface member exposes the same object as IFieldMetaData. The class is abstract, so
 * XmlSerializer can fill it only through a derived type.
 */
namespace Fentedor.Revit.Web.Data
{
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;

    public abstract class SystemMetaData : ISystemMetaData
	{
		/// <summary>
		/// An element missing from the XML leaves its property null, and the interface member then
		/// returns null too. The same names, such as SystemType and SystemID, are used as keys in
		/// SystemDetailsData.Values.
		/// </summary>
		[XmlElement("SystemType")]
		public FieldMetaData SystemTypeField { get; set; }

		/// <summary>
		/// Hidden from the debugger because it only repeats SystemTypeField; each pair below
		/// follows this pattern.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IFieldMetaData ISystemMetaData.SystemTypeField => this.SystemTypeField;

		[XmlElement("Title")]
		public FieldMetaData TitleField { get; set; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IFieldMetaData ISystemMetaData.TitleField => this.TitleField;

		[XmlElement("SystemCode")]
		public FieldMetaData SystemCodeField { get; set; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IFieldMetaData ISystemMetaData.SystemCodeField => this.SystemCodeField;

		[XmlElement("SystemThickness")]
		public FieldMetaData SystemThicknessField { get; set; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IFieldMetaData ISystemMetaData.SystemThicknessField => this.SystemThicknessField;

		[XmlElement("SystemWeight")]
		public FieldMetaData SystemWeightField { get; set; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IFieldMetaData ISystemMetaData.SystemWeightField => this.SystemWeightField;

		[XmlElement("SystemInstalledCost")]
		public FieldMetaData SystemInstalledCostField { get; set; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IFieldMetaData ISystemMetaData.SystemInstalledCostField => this.SystemInstalledCostField;

		[XmlElement("SystemID")]
		public FieldMetaData SystemIdField { get; set; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IFieldMetaData ISystemMetaData.SystemIdField => this.SystemIdField;

		/// <summary>
		/// CompositionID, SystemWeight, SystemInstalledCost and Title have metadata here but no
		/// typed getter in SystemDetailsData.
		/// </summary>
		[XmlElement("CompositionID")]
		public FieldMetaData CompositionIdField { get; set; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IFieldMetaData ISystemMetaData.CompositionIdField => this.CompositionIdField;

		[XmlElement("AirborneRw")]
		public FieldMetaData AirborneRwField { get; set; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IFieldMetaData ISystemMetaData.AirborneRwField => this.AirborneRwField;

		[XmlElement("AirborneRwCtr")]
		public FieldMetaData AirborneRwCtrField { get; set; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IFieldMetaData ISystemMetaData.AirborneRwCtrField => this.AirborneRwCtrField;
	}
}
