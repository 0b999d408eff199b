/*
 * Holds one system's details as raw string values keyed by field name, along with field metadata
 * and notes, and derives typed properties from those values. String properties look a key up
 * directly, while numeric ones go through ParseDouble or ParseInt, where "NA" counts as absent.
 * Key names such as SystemCode, SystemID and AirborneRw match the element names bound in
 * SystemMetaData. The public collections are mutable so they can be filled, and the interface
 * exposes them read-only.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

namespace Fentedor.Revit.Web.Data
{
    [DebuggerDisplay("{Code} - {SystemId}")]
    public class SystemDetailsData : ISystemDetailsData
    {
        /// <summary>
        /// All three collections start empty and are never replaced, so callers fill them in place
        /// and the getters never return null collections.
        /// </summary>
        public SystemDetailsData()
        {
            Fields = new List<FieldMetaData>();
            Values = new Dictionary<string, string>();
            Notes = new Dictionary<string, string>();
        }

        public List<FieldMetaData> Fields { get; }

        /// <summary>
        /// The explicit interface members return the same instances as read-only views and are
        /// hidden in the debugger, so each collection is not shown twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<IFieldMetaData> ISystemDetailsData.Fields => Fields;

        public Dictionary<string, string> Values { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyDictionary<string, string> ISystemDetailsData.Values => Values;

        public Dictionary<string, string> Notes { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyDictionary<string, string> ISystemDetailsData.Notes => Notes;

        /// <summary>
        /// Returns null when SystemType is absent; otherwise returns the stored text unchanged.
        /// </summary>
        public string SystemType => Values.GetValueOrDefault("SystemType");

        public string Code => Values.GetValueOrDefault("SystemCode");

        public string SystemId => Values.GetValueOrDefault("SystemID");

        public double SystemThickness
        {
            get
            {
                // A missing key and "NA" both yield 0 here, unlike the cavity sizes below, which
                // yield null; any other non-numeric text throws FormatException.
                if (Values.TryGetValue("SystemThickness", out var value))
                {
                    return ParseDouble(value) ?? 0;
                }

                return 0;
            }
        }

        public int? Rw
        {
            get
            {
                // Although the type is int?, Rw yields 0 rather than null for a missing key or
                // "NA"; e.g. "52" gives 52. RwCtr below follows the same rule with AirborneRwCtr.
                if (Values.TryGetValue("AirborneRw", out var value))
                {
                    return ParseInt(value) ?? 0;
                }

                return 0;
            }
        }

        public int? RwCtr
        {
            get
            {
                if (Values.TryGetValue("AirborneRwCtr", out var value))
                {
                    return ParseInt(value) ?? 0;
                }

                return 0;
            }
        }

        /// <summary>
        /// FramingCode and the string properties down to Cavity2InsulCoverage use the same lookup,
        /// which returns null when the key is absent.
        /// </summary>
        public string FramingCode => Values.GetValueOrDefault("FramingCode");

        public string FireFrl1 => Values.GetValueOrDefault("FireFRL1");

        public string FireFrl2 => Values.GetValueOrDefault("FireFRL2");

        public string FireSide1Frl1 => Values.GetValueOrDefault("FireSide1FRL1");

        public string FireSide2Frl1 => Values.GetValueOrDefault("FireSide2FRL1");

        public string Lining1Type1 => Values.GetValueOrDefault("Lining1Type1");

        public string Lining1Type2 => Values.GetValueOrDefault("Lining1Type2");

        public string Centre1Type1 => Values.GetValueOrDefault("Centre1Type1");

        public string Centre2Type1 => Values.GetValueOrDefault("Centre2Type1");

        public string Lining2Type1 => Values.GetValueOrDefault("Lining2Type1");

        public string Lining2Type2 => Values.GetValueOrDefault("Lining2Type2");

        public string FramingDes1 => Values.GetValueOrDefault("FramingDes1");

        public string FramingDes2 => Values.GetValueOrDefault("FramingDes2");

        public double? Cavity1Size
        {
            get
            {
                // Cavity sizes return null for a missing key or "NA", so callers can tell an
                // absent value from a zero size; e.g. "92" gives 92.0. The other three cavity size
                // properties use the same pattern.
                if (Values.TryGetValue("Cavity1Size", out var value))
                {
                    return ParseDouble(value);
                }

                return null;
            }
        }

        public double? Cavity1FramingSize
        {
            get
            {
                if (Values.TryGetValue("Cavity1FramingSize", out var value))
                {
                    return ParseDouble(value);
                }

                return null;
            }
        }

        public string Cavity1InsulType => Values.GetValueOrDefault("Cavity1InsulType");

        public double? Cavity2Size
        {
            get
            {
                if (Values.TryGetValue("Cavity2Size", out var value))
                {
                    return ParseDouble(value);
                }

                return null;
            }
        }

        public double? Cavity2FramingSize
        {
            get
            {
                if (Values.TryGetValue("Cavity2FramingSize", out var value))
                {
                    return ParseDouble(value);
                }

                return null;
            }
        }

        public string Cavity2InsulType => Values.GetValueOrDefault("Cavity2InsulType");

        public string Cavity2InsulCoverage => Values.GetValueOrDefault("Cavity2InsulCoverage");

        /// <summary>
        /// "NA" is the only non-numeric marker treated as absent; any other non-numeric text makes
        /// double.Parse throw FormatException, and it parses with the invariant culture.
        /// </summary>
        private double? ParseDouble(string value)
        {
            if (value == null || value == "NA")
            {
                return null;
            }

            return double.Parse(value, CultureInfo.InvariantCulture);
        }

        private int? ParseInt(string value)
        {
            if (value == null || value == "NA")
            {
                return null;
            }

            // Unlike ParseDouble, this uses the current culture's number rules. It throws
            // FormatException for decimals such as "52.5" and for other non-integer text, and
            // OverflowException beyond the Int32 range.
            return int.Parse(value);
        }
    }
}
