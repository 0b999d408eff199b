/*
 * Wraps an optional fire resistance rating for masonry, where having no rating is a valid state
 * that ranks below any rating. Equality and the ordering operators first check whether a rating is
 * present and then defer to the nested rating's own operators. CompareTo uses those operators and
 * falls back to the nested rating's CompareTo.
 */
using System;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public class MasonryFireResistanceLevel : IComparable<MasonryFireResistanceLevel>, IComparable
    {
        /// <summary>
        /// False when no rating is set; the equality and ordering code branches on this.
        /// </summary>
        public bool HasFireResistanceLevel => FireResistanceLevel != null;

        public FireResistanceLevel FireResistanceLevel { get; set; }

        public override string ToString()
        {
            return "Masonry FRL".AppendWhen(HasFireResistanceLevel, $" +({FireResistanceLevel})");
        }

        public override bool Equals(object obj)
        {
            var other = obj as MasonryFireResistanceLevel;
            return other != null && Equals(other);
        }

        /// <summary>
        /// Two unrated instances are equal, and the nested == also handles null, so no separate
        /// null check is needed here.
        /// </summary>
        private bool Equals(MasonryFireResistanceLevel other)
        {
            return HasFireResistanceLevel == other.HasFireResistanceLevel &&
                   FireResistanceLevel == other.FireResistanceLevel;
        }

        public override int GetHashCode()
        {
            // Equal instances produce the same text, since their nested ratings print alike.
            return ToString().GetHashCode();
        }

        public int CompareTo(object obj)
        {
            var other = obj as MasonryFireResistanceLevel;
            // Unlike the nested rating, a null or foreign argument throws ArgumentException here
            // instead of returning 1.
            return other != null ? CompareTo(other) : throw new ArgumentException("Object is not a masonry fire resistance level.", nameof(obj));
        }

        /// <summary>
        /// Unrated against unrated returns 0, and unrated against rated returns -1 through the
        /// operators. A null argument fails every test and throws.
        /// </summary>
        public int CompareTo(MasonryFireResistanceLevel other)
        {
            if(this == other)
            {
                return 0;
            }
            else if(this < other)
            {
                return -1;
            }
            else if(this > other)
            {
                return 1;
            }
            else if(other != null)
            {
                // Both are rated, and neither rating is higher in every part.
                return FireResistanceLevel.CompareTo(other.FireResistanceLevel);
            }
            else
            {
                throw new ArgumentException("The masonry fire resistance levels cannot be compared.", nameof(other));
            }
        }

        public static bool operator ==(MasonryFireResistanceLevel frl1, MasonryFireResistanceLevel frl2)
        {
            return Equals(frl1, frl2);
        }

        public static bool operator !=(MasonryFireResistanceLevel frl1, MasonryFireResistanceLevel frl2)
        {
            return !(frl1 == frl2);
        }

        public static bool operator <(MasonryFireResistanceLevel frl1, MasonryFireResistanceLevel frl2)
        {
            if (frl1 == null || frl2 == null)
            {
                return false;
            }

            // Requires the right side to be rated. Unrated < rated is true, while rated < unrated
            // and unrated < unrated are false. Two rated values use the nested dominance test.
            return frl2.HasFireResistanceLevel && (!frl1.HasFireResistanceLevel || frl1.FireResistanceLevel < frl2.FireResistanceLevel);
        }

        public static bool operator <=(MasonryFireResistanceLevel frl1, MasonryFireResistanceLevel frl2)
        {
            if (frl1 == null || frl2 == null)
            {
                return false;
            }

            return frl1 == frl2 || frl1 < frl2;
        }

        public static bool operator >(MasonryFireResistanceLevel frl1, MasonryFireResistanceLevel frl2)
        {
            if (frl1 == null || frl2 == null)
            {
                return false;
            }

            // Mirror of <, so a rated value is greater than an unrated one whatever its parts,
            // even (0, 0, 0).
            return frl1.HasFireResistanceLevel && (!frl2.HasFireResistanceLevel || frl1.FireResistanceLevel > frl2.FireResistanceLevel);
        }

        public static bool operator >=(MasonryFireResistanceLevel frl1, MasonryFireResistanceLevel frl2)
        {
            if (frl1 == null || frl2 == null)
            {
                return false;
            }

            return frl1 == frl2 || frl1 > frl2;
        }
    }
}
