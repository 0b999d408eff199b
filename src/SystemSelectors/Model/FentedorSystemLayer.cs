namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// A system layer.
    /// </summary>
    public class FentedorSystemLayer : IFentedorSystemLayer
    {
        /// <inheritdoc />
        public int Quantity { get; set; }

        /// <inheritdoc />
        public double? Thickness { get; set; }

        /// <inheritdoc />
        public string? Material { get; set; }

        /// <inheritdoc />
        public bool IsDouble { get; set; }

        /// <inheritdoc />
        public int? AirGap { get; set; }

        /// <inheritdoc />
        public string? Insulation { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Prefixes are applied innermost first, so the one added last appears first. Example:
            // Quantity 2, Thickness 13, IsDouble true, AirGap 20, Material Board gives "2 x 13mm Double Board
            // with 20mm air gap". A null Material is not guarded here.
            return Material!
                .PrefixWhen(IsDouble,"Double ")
                .PrefixWhen(Thickness.HasValue, $"{Thickness}mm ")
                .PrefixWhen(Quantity > 1, $"{Quantity} x ")
                .AppendWhen(AirGap.HasValue, $" with {AirGap}mm air gap")
                .AppendWhen(Insulation != null, " and " + Insulation + " insulation");
        }
    }
}
