/*
 * Lists the system families the web API serves, grouped as five walls, four ceilings and two more.
 * Members take values 0 to 10 in order, so reordering them changes stored or compared values.
 */
namespace Fentedor.Revit.Web
{
    public enum SystemType
    {
        InternalSteelStudPartitionWall,
        PlasterboardWithMasonryWall,
        ExternalSteelStudWall,
        ExternalSteelGirtWall,
        ShaftWall,

        CeilingUnderSlab,
        CeilingUnderJoist,
        CeilingUnderRoof,
        CeilingAttenuationClass,

        SteelStudCeiling,
        ShaftWallCeiling
    }
}
