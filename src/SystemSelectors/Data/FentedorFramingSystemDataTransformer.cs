/*
 * Fills the properties shared by every framing system model from an IFramingSystemData record.
 * Each value passes through ParseString, so all of them stay strings.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public abstract class FentedorFramingSystemDataTransformer<TData, TSystem> : FentedorDataTransformer<TData, TSystem> where TData : IFramingSystemData where TSystem : FentedorFramingSystem, new()
    {
        /// <summary>
        /// Subclasses call this first through base.UpdateSystem and then set their own properties.
        /// Title lands in SubType, FramingId in UniqueId, and the Frame prefix is dropped from the
        /// weight and cost targets.
        /// </summary>
        protected override void UpdateSystem(TSystem system, TData data)
        {
            system.Type = ParseString(data.SystemType);
            system.SubType = ParseString(data.Title);
            system.Code = ParseString(data.FramingCode);
            system.UniqueId = ParseString(data.FramingId);
            system.Weight = ParseString(data.FrameWeight);
            system.InstalledCost = ParseString(data.FrameInstalledCost);
            system.LoadWu = ParseString(data.LoadWu);
            system.LoadWs = ParseString(data.LoadWs);
            system.DesignDeflection = ParseString(data.DesignDeflection);
        }
    }
}
