/*
 * Base for system-data transformers that copies the fields every system record shares onto the
 * model; the masonry and shaft wall transformers call it before adding their own fields.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;
using System;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public abstract class FentedorSystemDataTransformer<TData, TSystem> : FentedorDataTransformer<TData, TSystem> 
        where TData : ISystemData
        where TSystem : FentedorSystem, new()
    {
        /// <summary>
        /// Title becomes SubType and SystemId becomes UniqueId. Thickness, weight and installed
        /// cost are assigned as they are, without the parsing helpers.
        /// </summary>
        protected override void UpdateSystem(TSystem system, TData data)
        {
            system.Type = ParseString(data.SystemType);
            system.SubType = ParseString(data.Title);
            system.Code = ParseString(data.SystemCode);
            system.Thickness = data.SystemThickness;
            system.Weight = data.SystemWeight;
            system.InstalledCost = data.SystemInstalledCost;
            system.UniqueId = ParseString(data.SystemId);
            system.CompositionId = ParseString(data.CompositionId);
            system.Rw = ParseNullableInt(data.AirborneRw);
            system.RwCtr = ParseNullableInt(data.AirborneRwCtr);
        }
    }
}
