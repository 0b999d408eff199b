using System;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Fentedor System.
    /// </summary>
    public abstract class FentedorSystem : IFentedorSystem
    {
        /// <summary>
        /// Type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Sub type.
        /// </summary>
        public string SubType { get; set; }

        /// <summary>
        /// Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Thickness in mm.
        /// </summary>
        public double Thickness { get; set; }

        /// <summary>
        /// Weight in kg/m2.
        /// </summary>
        public double Weight { get; set; }

        /// <summary>
        /// Installed cost in dollars/m2.
        /// </summary>
        public double InstalledCost { get; set; }

        /// <summary>
        /// Composition Unique Id.
        /// </summary>
        public string UniqueId { get; set; }

        /// <summary>
        /// Composition Id.
        /// </summary>
        public string CompositionId { get; set; }

        /// <summary>
        /// Separating Sound Transmission Class.
        /// </summary>
        public int? Rw { get; set; }

        /// <summary>
        /// Separating Sound Transmission Class with Floor Spectrum Adjusted (ctr).
        /// </summary>
        public int? RwCtr { get; set; }
    }
}
