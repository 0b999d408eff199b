// Stand-in for the Revit API (RevitAPI.dll): the enumerations the add-in's callers use, plus the
// values the model needs. The numbers are the stand-in's own.
namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Built-in parameters. Negative and distinct, so new ElementId(bip) never collides with an
    /// element id. The last three are used by the model for walls and levels.
    /// </summary>
    public enum BuiltInParameter
    {
        INVALID = -1,
        FIRE_RATING = -1000001,
        FUNCTION_PARAM = -1000002,
        WRAPPING_AT_INSERTS_PARAM = -1000003,
        STRUCTURAL_ANALYTICAL_MODEL = -1000004,
        SYMBOL_FAMILY_NAME_PARAM = -1000005,
        ALL_MODEL_MODEL = -1000006,
        ALL_MODEL_MANUFACTURER = -1000007,
        ALL_MODEL_URL = -1000008,
        ALL_MODEL_DESCRIPTION = -1000009,
        ALL_MODEL_TYPE_COMMENTS = -1000010,
        UNIFORMAT_CODE = -1000011,
        WALL_USER_HEIGHT_PARAM = -1000012,
        WALL_BASE_OFFSET = -1000013,
        LEVEL_ELEV = -1000014,
    }

    public enum BuiltInParameterGroup
    {
        INVALID = -1,
        PG_IDENTITY_DATA = -5000001,
        PG_GEOMETRY = -5000002,
    }

    /// <summary>
    /// Categories of the model. The category's name is the value's name without "OST_".
    /// </summary>
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Walls = -2000001,
        OST_Ceilings = -2000002,
        OST_Levels = -2000003,
        OST_Materials = -2000004,
        OST_Views = -2000005,
    }

    public enum StorageType
    {
        None,
        Integer,
        Double,
        String,
        ElementId,
    }

    public enum WallKind
    {
        Unknown = -1,
        Basic = 0,
        Curtain = 1,
        Stacked = 2,
    }

    public enum ShellLayerType
    {
        Exterior,
        Interior,
    }

    public enum MaterialFunctionAssignment
    {
        None = 0,
        Structure = 1,
        Substrate = 2,
        Insulation = 3,
        Finish1 = 4,
        Finish2 = 5,
        Membrane = 100,
        StructuralDeck = 200,
    }

    public enum StructDeckEmbeddingType
    {
        Invalid = -1,
        Standalone = 0,
        Embedded = 1,
    }

    /// <summary>
    /// Exactly the 18 values the add-in describes; CompoundStructure.IsValid produces only some.
    /// </summary>
    public enum CompoundStructureError
    {
        LayerPriorityOrder,
        CoreZeroThickness,
        NotMembraneLayer,
        NotCoreLayer,
        ShellLayerOutOfRange,
        FaceLayerZeroThickness,
        FaceZeroThickness,
        SameRowLayerPositioningError,
        MultipleExteriorCoreBoundary,
        MultipleInteriorCoreBoundary,
        MultipleMembraneLayer,
        NoAboveStructuralLayer,
        NoBelowStructuralLayer,
        VariableLayerZeroThickness,
        InvalidMaterialId,
        TopExtensionLayerNotAdjacent,
        BottomExtensionLayerNotAdjacent,
        InvalidDeckProfileId,
    }

    public enum TransactionStatus
    {
        Uninitialized,
        Started,
        RolledBack,
        Committed,
        Pending,
        Error,
    }
}
