/*
 * Converts the web API's layer function enum into Revit's MaterialFunctionAssignment, mapping each
 * value to the Revit value of the same name.
 */
using System;
using Autodesk.Revit.DB;

namespace Fentedor.Revit.SystemSelectors.Data
{
    internal static class LayerFunctionExtensions
    {
        public static MaterialFunctionAssignment ToMaterialFunctionAssignment(this Web.Data.LayerFunction function)
        {
            switch (function)
            {
                case Web.Data.LayerFunction.None:
                    return MaterialFunctionAssignment.None;

                case Web.Data.LayerFunction.Structure:
                    return MaterialFunctionAssignment.Structure;

                case Web.Data.LayerFunction.Substrate:
                    return MaterialFunctionAssignment.Substrate;

                case Web.Data.LayerFunction.Insulation:
                    return MaterialFunctionAssignment.Insulation;

                case Web.Data.LayerFunction.Finish1:
                    return MaterialFunctionAssignment.Finish1;

                case Web.Data.LayerFunction.Finish2:
                    return MaterialFunctionAssignment.Finish2;

                case Web.Data.LayerFunction.Membrane:
                    return MaterialFunctionAssignment.Membrane;

                case Web.Data.LayerFunction.StructuralDeck:
                    return MaterialFunctionAssignment.StructuralDeck;

                // Any value outside the eight named cases, such as a newer web value or an
                // undefined cast integer, throws ArgumentOutOfRangeException carrying that value
                // rather than falling back to None.
                default:
                    throw new ArgumentOutOfRangeException(nameof(function), function, null);
            }
        }
    }
}
