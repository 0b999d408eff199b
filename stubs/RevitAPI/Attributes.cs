// Stand-in for the Revit API (RevitAPI.dll): the attributes the add-in puts on its application and
// command classes. Hosts read them by reflection.
using System;

namespace Autodesk.Revit.Attributes
{
    public enum RegenerationOption
    {
        Manual,
    }

    public enum TransactionMode
    {
        Manual,
        ReadOnly,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option)
        {
            this.Option = option;
        }

        public RegenerationOption Option { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode)
        {
            this.Mode = mode;
        }

        public TransactionMode Mode { get; }
    }
}
