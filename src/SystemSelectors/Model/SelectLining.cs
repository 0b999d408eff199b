/*
 * Describes one lining layer of a system side and formats it as a single line of text.
 */
using System.Linq;
using System.Text;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ISelectLining
    {
        string Comments { get; set; }
        string ProductName { get; set; }
        int? Quantity { get; set; }
        double? Thickness { get; set; }
    }

    public class SelectLining : ISelectLining
    {
        public string Comments { get; set; }

        public string ProductName { get; set; }

        public int? Quantity { get; set; }

        public double? Thickness { get; set; }

        /// <summary>
        /// For example, Quantity 2, Thickness 13, ProductName "P" and Comments "c" give "2 x 13mm P
        /// (c)". Each missing part is skipped, so ProductName alone gives "P", and a null
        /// ProductName appends nothing. Thickness uses the current culture, so 12.5 may print as
        /// 12,5.
        /// </summary>
        public override string ToString()
        {
            var str = new StringBuilder();

            if (Quantity.HasValue)
            {
                str.Append($"{Quantity} x ");
            }

            if (Thickness.HasValue)
            {
                str.Append($"{Thickness}mm ");
            }

            str.Append(ProductName);

            if (!Comments.IsNullOrWhiteSpace())
            {
                str.Append(" (" + Comments + ")");
            }

            return str.ToString();
        }
    }
}
