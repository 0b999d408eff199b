/*
 * Fixed GUIDs naming the add-in's shared parameters; ParameterInfoService assigns them to its
 * definitions, and Revit identifies a shared parameter by GUID rather than by name.
 */
using System;

namespace Fentedor.Revit.SystemSelectors.Parameters
{
    public static class ParameterIds
    {
        public static Guid FireRating { get; } = new Guid("876c98f8-7c5e-45f1-b39a-408802ea9549");

        public static Guid CreatedBy { get; } = new Guid("fbed11cf-7186-4a1f-9570-e33895984d48");

        public static Guid CreatedByUrl { get; } = new Guid("346b98ef-5e53-4de5-9bef-5bf67eecc7ff");

        public static Guid AcousticRating { get; } = new Guid("878ef614-3eaa-4103-83b4-de08051507da");

        public static Guid MaxWallHeight { get; } = new Guid("ccee88d3-7c3c-4d94-abe1-220c4b8ba9b5");

        public static Guid GreenTagCertification { get; } = new Guid("8e68a730-4377-4e36-814c-dec00c259b06");
    }
}
