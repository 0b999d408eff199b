namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines constants related to system data that may be used in multiple assemblies.
/// </summary>
public static class SystemDataConstants
{
    public const string ObvivelPlasterboardManufacturerName = "Obvivel Plasterboard";

    public const string FentedorManufacturerName = "Fentedor";

    /// <summary>
    /// The element and attribute names below must match the service XML exactly, since they are
    /// compared as case-sensitive strings.
    /// </summary>
    public const string SystemsRootElementName = "FentedorSystemInformation";

    public const string SystemHeadingsElementName = "SystemHeadings";

    public const string SystemElementName = "FentedorSystem";

    public const string CategoryAttributeName = "category";

    public const string CompositionCategoryName = "COMPOSITION";

    public const string DisplayAttributeName = "display";

    /// <summary>
    /// A field whose display attribute equals this value is treated as not shown.
    /// </summary>
    public const string DisplayOptionNone = "NONE";

    public const string FilterAttributeName = "filter";

    public const string NotesElementName = "SystemNotes";

    /// <summary>
    /// Defines node names.
    /// </summary>
    public static class SystemDetailsData
    {
        /// <summary>
        /// Field names keep the service spelling, for example SystemID and FireFRL1, even where the
        /// interface properties use different casing.
        /// </summary>
        public const string SystemTypeFieldName = "SystemType";

        public const string TitleFieldName = "Title";

        public const string SystemCodeFieldName = "SystemCode";

        /// <summary>
        /// Gets the name of the 'SystemThickness' node.
        /// </summary>
        public const string SystemThicknessFieldName = "SystemThickness";

        public const string SystemWeightFieldName = "SystemWeight";

        public const string SystemInstalledCostFieldName = "SystemInstalledCost";

        public const string SystemIDFieldName = "SystemID";

        public const string CompositionIDFieldName = "CompositionID";

        public const string FramingCodeFieldName = "FramingCode";

        public const string FireFPFieldName = "FireFP";

        public const string FireFRL1FieldName = "FireFRL1";

        public const string FireFRL2FieldName = "FireFRL2";

        public const string FireSide1FRL1FieldName = "FireSide1FRL1";

        public const string FireSide2FRL1FieldName = "FireSide2FRL1";

        public const string FireRISFFieldName = "FireRISF";

        public const string AirborneRwFieldName = "AirborneRw";

        public const string AirborneRwCtrFieldName = "AirborneRwCtr";

        public const string ImpactSoundResistantFieldName = "ImpactSoundResistant";

        public const string TotalRValueSFieldName = "TotalRValueS";

        public const string ImpactLnwFieldName = "ImpactLnw";

        public const string Lining1Type1FieldName = "Lining1Type1";

        public const string Lining1Type2FieldName = "Lining1Type2";

        public const string Centre1Type1FieldName = "Centre1Type1";

        public const string Centre2Type1FieldName = "Centre2Type1";

        public const string Wrapping1Type1FieldName = "Wrapping1Type1";

        public const string Lining2Type1FieldName = "Lining2Type1";

        public const string Lining2Type2FieldName = "Lining2Type2";

        public const string FramingDes1FieldName = "FramingDes1";

        public const string FramingDes2FieldName = "FramingDes2";

        public const string Cavity1SizeFieldName = "Cavity1Size";

        public const string Cavity1FramingSizeFieldName = "Cavity1FramingSize";

        public const string Cavity1InsulTypeFieldName = "Cavity1InsulType";

        public const string Cavity2SizeFieldName = "Cavity2Size";

        public const string Cavity2FramingSizeFieldName = "Cavity2FramingSize";

        public const string Cavity2InsulTypeFieldName = "Cavity2InsulType";

        public const string Cavity2InsulCoverageFieldName = "Cavity2InsulCoverage";
    }

    /// <summary>
    /// Defines names of systems.
    /// </summary>
    public static class SystemTypeNames
    {
        /// <summary>
        /// Gets the name of a normal framed stud wall.
        /// </summary>
        public const string InternalSteelStudWalls = "Internal Steel Stud Partition Walls";

        /// <summary>
        /// System type names are compared against text from the service, so the wording must not
        /// change.
        /// </summary>
        public const string MasonryWalls = "Plasterboard with Masonry Walls";

        public const string ExternalSteelWalls = "External Steel Stud Walls";

        public const string ExternalStructuralWalls = "External Steel Girt Walls";

        /// <summary>
        /// Gets the name of a shaft wall system.
        /// </summary>
        public const string ShaftWall = "Shaft Wall";

        /// <summary>
        /// Gets the name of a ceilings under slab system.
        /// </summary>
        public const string CeilingsUnderSlab = "Ceilings Under Slab";

        /// <summary>
        /// Gets the name of a ceilings under joist system.
        /// </summary>
        public const string CeilingsUnderJoist = "Ceilings Under Joist";

        /// <summary>
        /// Gets the name of a ceilings under roof system.
        /// </summary>
        public const string CeilingsUnderRoof = "Ceilings Under Roof";

        public const string CeilingAttenuationClassSystems = "Ceiling Attenuation Class Systems";

        /// <summary>
        /// Gets the name of a steel stud ceilings system.
        /// </summary>
        public const string HorizontalSteelStudCeilings = "Steel Stud Ceilings";

        public const string HorizontalShaftWalls = "Shaft Wall Ceilings";
    }

    /// <summary>
    /// Defines fixed assembly codes.
    /// </summary>
    public static class AssemblyCodes
    {
        /// <summary>
        /// Gets the fixed code for a steel stud assembly.
        /// </summary>
        public const string SteelStudAssemblyCode = "C1010155";

        /// <summary>
        /// Gets the fixed code for a concrete block assembly.
        /// </summary>
        public const string BlockAssemblyCode = "C1010120";

        /// <summary>
        /// Gets the fixed code for a brick assembly.
        /// </summary>
        public const string BrickAssemblyCode = "C1010110";

        /// <summary>
        /// Gets the fixed code for a suspended ceiling assembly.
        /// </summary>
        [System.Obsolete]
        public const string SuspendedCeilingAssemblyCode = "C3030230";

        /// <summary>
        /// Use this for ceilings in place of the obsolete suspended ceiling code.
        /// </summary>
        public const string CeilingAssemblyCode = "C3030130";
    }

    /// <summary>
    /// Defines fixed names of materials and layers.
    /// </summary>
    public static class MaterialNames
    {
        /// <summary>
        /// Gets the name of the steel stud framing.
        /// </summary>
        public const string SteelStud = "Steel Stud";

        /// <summary>
        /// Gets the name of the CH-stud framing.
        /// </summary>
        public const string CHStud = "CH-Stud";

        /// <summary>
        /// Material names are matched against layer material text, so keep the exact spelling and
        /// casing.
        /// </summary>
        public const string AirGap = "Air Gap";

        /// <summary>
        /// Gets the name of the furring channels.
        /// </summary>
        public const string FurringChannel = "Furring Channel";

        /// <summary>
        /// Gets the name of the breathable wall wrapping integrated into EWG systems.
        /// </summary>
        public const string BreathableWallWrap = "Breathable wall wrap";

        /// <summary>
        /// Gets the name of a connection to masonry where the type of material is not important.
        /// </summary>
        public const string AnyMasonry = "Any masonry";

        /// <summary>
        /// Gets the name of the 'insulation' for shaft walls and ceilings.
        /// </summary>
        public const string ShaftLiner = "ShaftLiner";
    }

    public const string SystemImage = "SystemImage";

    public const string SystemIllustrationH = "SystemIllustrationH";

    /// <summary>
    /// Value text the service uses when a field does not apply.
    /// </summary>
    public const string NA = "NA";

    /// <summary>
    /// Insulation text that means the cavity has no insulation layer.
    /// </summary>
    public const string NoInsulation = "No insulation";

    public const string Brick = "Brick";

    public const string SteelStuds = "Steel studs";

    public const string FurringChannels = "Furring channels";

    public const string FurringChannelsOrStuds = "Furring channels or steel studs";

    public const string TopHats = "Top hats";

    public const string VerticalOrHorizontalSteelFraming = "Vertical or horizontal steel framing";
}
