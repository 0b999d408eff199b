/*
 * Carries system metadata and an array of systems. The generic form re-declares both members with
 * specific types, hiding the base members.
 */
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.Web.Messages;

public interface ISystemOptionsResponse
{
    ISystemMetaData MetaData { get; }

    ISystemData[] Systems { get; }
}

public interface ISystemOptionsResponse<out TSystem, out TMeta> : ISystemOptionsResponse
    where TSystem : ISystemData
    where TMeta : ISystemMetaData
{
    new TMeta MetaData { get; }

    new TSystem[] Systems { get; }
}
