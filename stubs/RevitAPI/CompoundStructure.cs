// Stand-in for the Revit API (RevitAPI.dll): CompoundStructure and CompoundStructureLayer, written
// from the add-in's adapter. IsValid checks a documented subset of rules (see IsValid).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A layer of a compound structure. Width is in feet and defaults to 0; MaterialId defaults to
    /// InvalidElementId.
    /// </summary>
    public class CompoundStructureLayer
    {
        public MaterialFunctionAssignment Function { get; set; }

        public StructDeckEmbeddingType DeckEmbeddingType { get; set; } = StructDeckEmbeddingType.Invalid;

        public bool LayerCapFlag { get; set; }

        public double Width { get; set; }

        public ElementId MaterialId { get; set; } = ElementId.InvalidElementId;

        internal CompoundStructureLayer Clone() => (CompoundStructureLayer)this.MemberwiseClone();
    }

    /// <summary>
    /// Layers run from the exterior face to the interior face. The first ExteriorShell layers and
    /// the last InteriorShell layers are shell layers; the ones between are the core.
    /// </summary>
    public class CompoundStructure
    {
        private List<CompoundStructureLayer> layers = new List<CompoundStructureLayer>();
        private int exteriorShellLayers;
        private int interiorShellLayers;
        private int structuralMaterialIndex = -1;

        internal CompoundStructure()
        {
        }

        public int LayerCount => this.layers.Count;

        /// <summary>
        /// Index of the structural layer, or -1. Throws ArgumentOutOfRangeException outside [-1, LayerCount).
        /// </summary>
        public int StructuralMaterialIndex
        {
            get => this.structuralMaterialIndex;
            set => this.structuralMaterialIndex = value >= -1 && value < this.LayerCount ? value : throw new ArgumentOutOfRangeException(nameof(value));
        }

        /// <summary>
        /// A structure of these layers with no shell layers (all core).
        /// </summary>
        public static CompoundStructure CreateSimpleCompoundStructure(IList<CompoundStructureLayer> layers)
        {
            var structure = new CompoundStructure();
            structure.SetLayers(layers);
            return structure;
        }

        public IList<CompoundStructureLayer> GetLayers() => this.layers.Select(x => x.Clone()).ToList();

        /// <summary>
        /// Replaces the layers with copies and resets both shell counts to 0 and the structural
        /// index to -1.
        /// </summary>
        public void SetLayers(IList<CompoundStructureLayer> layers)
        {
            if (layers == null || layers.Contains(null))
            {
                throw new ArgumentNullException(nameof(layers));
            }

            this.layers = layers.Select(x => x.Clone()).ToList();
            this.exteriorShellLayers = 0;
            this.interiorShellLayers = 0;
            this.structuralMaterialIndex = -1;
        }

        public int GetNumberOfShellLayers(ShellLayerType shellLayerType) => shellLayerType == ShellLayerType.Exterior ? this.exteriorShellLayers : this.interiorShellLayers;

        /// <summary>
        /// Accepts any count in [0, LayerCount] on its own, even when both together exceed the
        /// layer count (IsValid reports that).
        /// </summary>
        public void SetNumberOfShellLayers(ShellLayerType shellLayerType, int numLayers)
        {
            if (numLayers < 0 || numLayers > this.LayerCount)
            {
                throw new ArgumentOutOfRangeException(nameof(numLayers));
            }

            if (shellLayerType == ShellLayerType.Exterior)
            {
                this.exteriorShellLayers = numLayers;
            }
            else
            {
                this.interiorShellLayers = numLayers;
            }
        }

        /// <summary>
        /// The rules checked (key -1 is the whole structure, other keys are layer indices; one error
        /// per key, first rule wins):
        /// exterior + interior shell layers &gt; layer count: -1 ShellLayerOutOfRange;
        /// otherwise an empty core, a core with no width or a core holding a Membrane: -1 CoreZeroThickness;
        /// a Membrane wider than 0: NotMembraneLayer; any other layer 0 wide: FaceZeroThickness;
        /// a MaterialId that is set but not a Material of doc: InvalidMaterialId;
        /// within a shell, walking outward from the core, the function priority (Structure 1,
        /// Substrate 2, Insulation 3, Finish1 4, Finish2 5; others skipped) must not decrease:
        /// LayerPriorityOrder on the outer layer, and twoLayerErrorsMap maps it to the inner one.
        /// Both maps are always returned; the result is true when both are empty.
        /// </summary>
        public bool IsValid(Document doc, out IDictionary<int, CompoundStructureError> errMap, out IDictionary<int, int> twoLayerErrorsMap)
        {
            var errors = new Dictionary<int, CompoundStructureError>();
            var pairs = new Dictionary<int, int>();
            var count = this.LayerCount;

            for (var i = 0; i < count; i++)
            {
                var layer = this.layers[i];
                var isMembrane = layer.Function == MaterialFunctionAssignment.Membrane;

                if (isMembrane && layer.Width > 0)
                {
                    errors[i] = CompoundStructureError.NotMembraneLayer;
                }
                else if (!isMembrane && layer.Width <= 0)
                {
                    errors[i] = CompoundStructureError.FaceZeroThickness;
                }
                else if (layer.MaterialId != null && layer.MaterialId != ElementId.InvalidElementId && !(doc?.GetElement(layer.MaterialId) is Material))
                {
                    errors[i] = CompoundStructureError.InvalidMaterialId;
                }
            }

            if (this.exteriorShellLayers + this.interiorShellLayers > count)
            {
                errors[-1] = CompoundStructureError.ShellLayerOutOfRange;
            }
            else
            {
                var core = this.layers.Skip(this.exteriorShellLayers).Take(count - this.exteriorShellLayers - this.interiorShellLayers).ToList();

                if (core.Count == 0 || core.All(x => x.Width <= 0) || core.Any(x => x.Function == MaterialFunctionAssignment.Membrane))
                {
                    errors[-1] = CompoundStructureError.CoreZeroThickness;
                }

                this.CheckPriorities(Enumerable.Range(0, this.exteriorShellLayers).Reverse(), errors, pairs);
                this.CheckPriorities(Enumerable.Range(count - this.interiorShellLayers, this.interiorShellLayers), errors, pairs);
            }

            errMap = errors;
            twoLayerErrorsMap = pairs;
            return errors.Count == 0 && pairs.Count == 0;
        }

        internal CompoundStructure Clone()
        {
            var copy = (CompoundStructure)this.MemberwiseClone();
            copy.layers = this.layers.Select(x => x.Clone()).ToList();
            return copy;
        }

        internal void Restore(IEnumerable<CompoundStructureLayer> layers, int exterior, int interior, int structuralIndex)
        {
            this.layers = layers.ToList();
            this.exteriorShellLayers = exterior;
            this.interiorShellLayers = interior;
            this.structuralMaterialIndex = structuralIndex;
        }

        internal void ForgetMaterials(ICollection<long> deleted)
        {
            foreach (var layer in this.layers.Where(x => x.MaterialId != null && deleted.Contains(x.MaterialId.Value)))
            {
                layer.MaterialId = ElementId.InvalidElementId;
            }
        }

        private void CheckPriorities(IEnumerable<int> outward, Dictionary<int, CompoundStructureError> errors, Dictionary<int, int> pairs)
        {
            var inner = -1;

            foreach (var index in outward)
            {
                var priority = Priority(this.layers[index].Function);

                if (priority == 0)
                {
                    continue;
                }

                if (inner >= 0 && priority < Priority(this.layers[inner].Function) && !errors.ContainsKey(index))
                {
                    errors[index] = CompoundStructureError.LayerPriorityOrder;
                    pairs[index] = inner;
                }

                inner = index;
            }
        }

        private static int Priority(MaterialFunctionAssignment function)
        {
            return function >= MaterialFunctionAssignment.Structure && function <= MaterialFunctionAssignment.Finish2 ? (int)function : 0;
        }
    }
}
