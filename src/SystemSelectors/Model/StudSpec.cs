namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Stud Specification
    /// </summary>
    public class StudSpec : IStudSpec
    {
        /// <summary>
        /// Width of the stud.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// BMT of the stud.
        /// </summary>
        public double BMT { get; set; }

        /// <summary>
        /// Type of the stud.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Converts this instance to it's string representation.
        /// </summary>
        /// <returns>
        /// String representation of this instance.
        /// </returns>
        public override string ToString()
        {
            // Values are interpolated with the current culture, so a width of 92 and BMT of 0.75
            // give "92mm x 0.75mm" plus the type; a null Type leaves a trailing space.
            return $"{Width}mm x {BMT}mm {Type}";
        }
    }
}
