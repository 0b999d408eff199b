/*
 * Holds a fire resistance rating as three whole-number parts, with value equality, text of the
 * form "a/b/c", and ordering. The comparison operators treat one rating as lower only when none of
 * its parts is higher, so two ratings can be neither lower nor higher. CompareTo tries that
 * partial order first and then falls back to comparing the parts left to right, which never
 * contradicts the operators.
 */
using System;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public class FireResistanceLevel : IComparable<FireResistanceLevel>, IComparable
    {
        public FireResistanceLevel(int structuralAdequacy, int integrity, int insulation)
        {
            StructuralAdequacy = structuralAdequacy;
            Integrity = integrity;
            Insulation = insulation;
        }

        public int StructuralAdequacy { get; set; }

        public int Integrity { get; set; }

        public int Insulation { get; set; }

        public override string ToString()
        {
            return $"{ToString(StructuralAdequacy)}/" +
                   $"{ToString(Integrity)}/" +
                   $"{ToString(Insulation)}";
        }

        /// <summary>
        /// Zero prints as a dash, so (0, 60, 30) becomes "-/60/30".
        /// </summary>
        private string ToString(int value)
        {
            return value != 0 ? value.ToString() : "-";
        }

        public override bool Equals(object obj)
        {
            var other = obj as FireResistanceLevel;
            return other != null && Equals(other);
        }

        private bool Equals(FireResistanceLevel other)
        {
            return StructuralAdequacy.Equals(other.StructuralAdequacy) &&
                   Integrity.Equals(other.Integrity) &&
                   Insulation.Equals(other.Insulation);
        }

        /// <summary>
        /// Equal ratings always produce the same text, so equal values hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public int CompareTo(object obj)
        {
            var other = obj as FireResistanceLevel;
            // A null or non-rating argument makes this instance sort higher (returns 1), whereas
            // the typed overload throws on null.
            return other != null ? CompareTo(other) : 1;
        }

        /// <summary>
        /// For (90, 60, 30) against (60, 90, 30) neither rating dominates, so the tuple comparison
        /// decides on the first part, 90 against 60, and this instance sorts higher. A null
        /// argument fails every test below and reaches the exception.
        /// </summary>
        public int CompareTo(FireResistanceLevel other)
        {
            if (this == other)
            {
                return 0;
            }
            else if (this < other)
            {
                return -1;
            }
            else if (this > other)
            {
                return 1;
            }
            else if (other != null)
            {
                // Neither rating is higher in every part, so the parts are compared in turn.
                return (StructuralAdequacy, Integrity, Insulation).CompareTo((other.StructuralAdequacy, other.Integrity, other.Insulation));
            }
            else
            {
                throw new ArgumentException("The fire resistance levels cannot be compared.", nameof(other));
            }
        }

        public static bool operator ==(FireResistanceLevel frl1, FireResistanceLevel frl2)
        {
            // Uses object.Equals, so two nulls are equal, a single null is unequal, and otherwise
            // the component-wise Equals override decides.
            return Equals(frl1, frl2);
        }

        public static bool operator !=(FireResistanceLevel frl1, FireResistanceLevel frl2)
        {
            return !(frl1 == frl2);
        }

        public static bool operator <(FireResistanceLevel frl1, FireResistanceLevel frl2)
        {
            // A null on either side makes every ordering operator false, so null <= null is false
            // even though null == null is true.
            if (frl1 == null || frl2 == null)
            {
                return false;
            }
            // Holds only when no component is higher and the ratings differ.
            return frl1.StructuralAdequacy <= frl2.StructuralAdequacy &&
                   frl1.Integrity <= frl2.Integrity &&
                   frl1.Insulation <= frl2.Insulation &&
                   frl1 != frl2;
        }

        public static bool operator <=(FireResistanceLevel frl1, FireResistanceLevel frl2)
        {
            if (frl1 == null || frl2 == null)
            {
                return false;
            }
            return frl1 < frl2 || frl1 == frl2;
        }

        public static bool operator >(FireResistanceLevel frl1, FireResistanceLevel frl2)
        {
            if (frl1 == null || frl2 == null)
            {
                return false;
            }
            // Mirror of <, so (60, 60, 30) > (60, 30, 30) holds, but (60, 60, 0) > (30, 30, 30)
            // does not because its insulation is lower.
            return frl1.StructuralAdequacy >= frl2.StructuralAdequacy &&
                   frl1.Integrity >= frl2.Integrity &&
                   frl1.Insulation >= frl2.Insulation &&
                   frl1 != frl2;
        }

        public static bool operator >=(FireResistanceLevel frl1, FireResistanceLevel frl2)
        {
            if (frl1 == null || frl2 == null)
            {
                return false;
            }
            return frl1 > frl2 || frl1 == frl2;
        }
    }
}
