/*
 * Turns an InvalidStructureException into log content. GetDescription(ex) gives a fixed headline,
 * and GetDetails emits up to two log details: one for the compound structure error map and one for
 * the two-layer error map. GetErrorInfos turns the error map into info records. It puts the entry
 * keyed -1, which applies to the whole structure, first, and tags every other entry with its key
 * as a layer index. Each record gets its text from the private switch that maps enum values to
 * descriptions.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;
using Serilog;
using Serilog.Events;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Fentedor.Revit.SystemSelectors
{
    class InvalidStructureErrorDescriptionProvider : ErrorDescriptionProvider<InvalidStructureException>
    {
        /// <summary>
        /// Returns the same text whatever the exception holds; the specific errors are carried only
        /// by the details that GetDetails produces.
        /// </summary>
        protected override string GetDescription(InvalidStructureException ex)
        {
            return "The structure is not valid";
        }

        /// <summary>
        /// Maps each CompoundStructureError value to a readable sentence. A value with no case
        /// throws ArgumentOutOfRangeException, and that throw happens when the sequence from
        /// GetErrorInfos is enumerated, not when it is created.
        /// </summary>
        private string GetDescription(CompoundStructureError error)
        {
            // Note: Can't seem to find an exact definition of values beyond the ones in URL below:
            // https://forums.autodesk.com/t5/revit-api-forum/what-does-this-quot-compoundstructureinvaliderror-quot-mean/td-p/9149071

            switch (error)
            {
                case CompoundStructureError.LayerPriorityOrder:
                    return "Layer Function Priorities ascend from the Core Boundary to the Finish Face";
                case CompoundStructureError.CoreZeroThickness:
                    return "Core contain a membrane layer or thickness of core is zero";
                case CompoundStructureError.NotMembraneLayer:
                    return "Thickness of membrane layer is more than zero";
                case CompoundStructureError.NotCoreLayer:
                    return "Thickness of non-membrane layer is too thin";
                case CompoundStructureError.ShellLayerOutOfRange:
                    return "The number of shell layers is larger than the total number of layers";
                case CompoundStructureError.FaceLayerZeroThickness:
                    return "Thickness of face layer is too thin";
                case CompoundStructureError.FaceZeroThickness:
                    return "A layer is not membrane layer and the Thickness of layer is zero";
                case CompoundStructureError.SameRowLayerPositioningError:
                    return "Layers assigned to the same Row are not on the same side of the Core Boundary";
                case CompoundStructureError.MultipleExteriorCoreBoundary:
                    return "Exterior core boundary have more than one face at any height";
                case CompoundStructureError.MultipleInteriorCoreBoundary:
                    return "Interior core boundary have more than one face at any height";
                case CompoundStructureError.MultipleMembraneLayer:
                    return "Membrane Layer have more than one face at any height";
                case CompoundStructureError.NoAboveStructuralLayer:
                    return "There is no layer above Structural deck or it is too thin";
                case CompoundStructureError.NoBelowStructuralLayer:
                    return "There is no layer below Structural deck or it is too thin";
                case CompoundStructureError.VariableLayerZeroThickness:
                    return "Variable thickness layer have zero thickness";
                case CompoundStructureError.InvalidMaterialId:
                    return "Element id used as material id does not correspond to an actual MaterialElem";
                case CompoundStructureError.TopExtensionLayerNotAdjacent:
                    return "Extension Layers at the top of the wall must be adjacent";
                case CompoundStructureError.BottomExtensionLayerNotAdjacent:
                    return "Extension Layers at the bottom of the wall must be adjacent";
                case CompoundStructureError.InvalidDeckProfileId:
                    return "Element id used as profile id does not correspond to a valid deck profile";
                default:
                    throw new ArgumentOutOfRangeException(nameof(error), error, null);
            }
        }

        /// <summary>
        /// This is an iterator, so no detail is built until the caller enumerates. An empty map
        /// produces no detail for it, and when both maps are empty the sequence is empty.
        /// </summary>
        protected override IEnumerable<ILogMessageDetail> GetDetails(InvalidStructureException ex)
        {
            if (ex.ErrMap.Count > 0)
            {
                // Destructure is set only on this detail, whose value is a sequence of info
                // objects with Error, Description and LayerIndex properties; the two-layer map
                // below is passed as it is.
                yield return new LogMessageDetail("ValidationErrors", this.GetErrorInfos(ex.ErrMap))
                {
                    DisplayName = "Validation Errors",
                    Destructure = true,
                };
            }

            if (ex.TwoLayerErrorsMap.Count > 0)
            {
                yield return new LogMessageDetail("TwoLayerValidationErrors", ex.TwoLayerErrorsMap)
                {
                    DisplayName = "Two Layer Validation Errors",
                };
            }
        }

        /// <summary>
        /// Yields lazily, so descriptions are computed during enumeration. For example, the map
        /// {-1: CoreZeroThickness, 2: NotCoreLayer} yields a CompoundStructureErrorInfo for
        /// CoreZeroThickness, then a CompoundStructureLayerErrorInfo with LayerIndex 2 for
        /// NotCoreLayer, whatever order the dictionary holds them in.
        /// </summary>
        private IEnumerable<CompoundStructureErrorInfo> GetErrorInfos(IDictionary<int, CompoundStructureError> errMap)
        {
            if (errMap.TryGetValue(-1, out CompoundStructureError error))
            {
                yield return new CompoundStructureErrorInfo(error, this.GetDescription(error));
            }

            foreach (var kvp in errMap)
            {
                // Skips the -1 entry already emitted above so it is not reported twice; the
                // remaining entries follow the dictionary's own enumeration order.
                if (kvp.Key != -1)
                {
                    yield return new CompoundStructureLayerErrorInfo(kvp.Key, kvp.Value, this.GetDescription(kvp.Value));
                }
            }
        }
    }

    /// <summary>
    /// Read-only pair of an error value and its description, used for the entry that applies to the
    /// structure as a whole.
    /// </summary>
    class CompoundStructureErrorInfo
    {
        public CompoundStructureErrorInfo(CompoundStructureError error, string description)
        {
            this.Error = error;
            this.Description = description;
        }

        public string Description { get; }
        public CompoundStructureError Error { get; }
    }

    /// <summary>
    /// Adds the error map key as LayerIndex for entries that apply to a single layer.
    /// </summary>
    class CompoundStructureLayerErrorInfo : CompoundStructureErrorInfo
    {
        public CompoundStructureLayerErrorInfo(int layerIndex, CompoundStructureError error, string description)
            : base(error, description)
        {
            this.LayerIndex = layerIndex;
        }

        public int LayerIndex { get; }
    }
}
