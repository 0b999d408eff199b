namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Shaft Wall System Type Info.
    /// </summary>
    public class ShaftWallSystemTypeInfo : FentedorSystemTypeInfo, IShaftWallSystemTypeInfo, IFentedorSystemTypeInfo
    {
        /// <summary>
        /// Shaft wall system framing code filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo FramingCodeField { get; set; }
        /// <summary>
        /// Shaft wall system fire protection filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo FireProtectionField { get; set; }
        /// <summary>
        /// Shaft wall system non load bearing frl filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo NonLoadBearingFrlField { get; set; }
        /// <summary>
        /// Shaft wall system load bearing frl filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo LoadBearingFrlField { get; set; }
        /// <summary>
        /// Shaft wall system impact sound resistant filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo ImpactSoundResistantField { get; set; }
        /// <summary>
        /// Shaft wall system total r value filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo TotalRValueField { get; set; }
        /// <summary>
        /// Shaft wall system shaft side linings layer 1 filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo ShaftSideLayer1Field { get; set; }
        /// <summary>
        /// Shaft wall system shaft side linings layer 2 filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo ShaftSideLayer2Field { get; set; }
        /// <summary>
        /// Shaft wall system room side linings layer 1 filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo RoomSideLayer1Field { get; set; }
        /// <summary>
        /// Shaft wall system room side linings layer 2 filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo RoomSideLayer2Field { get; set; }
        /// <summary>
        /// Shaft wall system cavity size filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo CavitySizeField { get; set; }
        /// <summary>
        /// Shaft wall system cavity framing size filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo CavityFramingSizeField { get; set; }
        /// <summary>
        /// Shaft wall system cavity insulation type filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo CavityInsulationTypeField { get; set; }
    }
}
