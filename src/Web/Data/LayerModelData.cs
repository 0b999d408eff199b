/*
 * Describes one layer of a system's build-up: its function, core and structural flags, material
 * names, a modified-date string, and its thickness in millimetres.
 */
using System.Diagnostics;

namespace Fentedor.Revit.Web.Data
{
    [DebuggerDisplay("{Thickness}mm {Material} | {Function}")]
    public class LayerModelData : ILayerModelData
    {
        public LayerFunction Function { get; set; }

        public bool IsCore { get; set; }

        public bool IsStructural { get; set; }

        public string Material { get; set; }

        public string MaterialFamily { get; set; }

        public string ModifiedDate { get; set; }

        public double Thickness { get; set; }   // mm
    }
}
