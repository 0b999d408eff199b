/*
 * Describes how a system is built up: up to three cavities (Cavity1, Cavity2 and a centre one) and
 * the lining layers on side 1 and side 2.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ISelectSystemComposition
    {
        ICavity Cavity1 { get; }
        ICavity Cavity2 { get; }
        ICavity CavityCentre { get; }
        IReadOnlyList<ISelectLining> Side1 { get; }
        IReadOnlyList<ISelectLining> Side2 { get; }
    }

    public class SelectSystemComposition : ISelectSystemComposition
    {
        /// <summary>
        /// Both side lists exist from construction and cannot be replaced; the three cavities start
        /// null and stay null until set.
        /// </summary>
        public SelectSystemComposition()
        {
            Side1 = new List<ISelectLining>();
            Side2 = new List<ISelectLining>();
        }

        public ICavity Cavity1 { get; set; }

        public ICavity Cavity2 { get; set; }

        public ICavity CavityCentre { get; set; }

        public List<ISelectLining> Side1 { get; }

        public List<ISelectLining> Side2 { get; }

        /// <summary>
        /// Read-only views over the same two lists, hidden in the debugger so each shows once.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<ISelectLining> ISelectSystemComposition.Side1 => Side1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<ISelectLining> ISelectSystemComposition.Side2 => Side2;
    }
}
