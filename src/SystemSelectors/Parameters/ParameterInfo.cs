/*
 * Describes one shared parameter: GUID, name, data type, group, visibility and units, filled in by
 * ParameterInfoService.
 */
using System;

namespace Fentedor.Revit.SystemSelectors.Parameters
{
    internal class ParameterInfo
    {
        public RevitParameterGroup Group { get; set; }

        public Guid Guid { get; set; }

        public bool IsVisible { get; set; }

        public string Name { get; set; }

        public RevitParameterType Type { get; set; }

        public string Units { get; set; }
    }
}
