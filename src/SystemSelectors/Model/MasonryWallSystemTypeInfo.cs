namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Masonry Wall System Info.
    /// </summary>
    public class MasonryWallSystemTypeInfo : FentedorSystemTypeInfo, Fentedor.Revit.SystemSelectors.Model.IMasonryWallSystemTypeInfo, IFentedorSystemTypeInfo
    {
        /// <summary>
        /// Masonry wall system framing code filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo FramingCodeField { get; set; }
        /// <summary>
        /// Masonry wall system fire protection filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo FireProtectionField { get; set; }
        /// <summary>
        /// Masonry wall system fire resistance level filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo FrlField { get; set; }
        /// <summary>
        /// Masonry wall system masonry side fire resistance level filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo MasonrySideFrlField { get; set; }
        /// <summary>
        /// Masonry wall system sheeted side filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo SheetedSideFrlField { get; set; }
        /// <summary>
        /// Masonry wall system impact sound resistant filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo ImpactSoundResistantField { get; set; }
        /// <summary>
        /// Masonry wall system total r value filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo TotalRValueField { get; set; }
        /// <summary>
        /// Masonry wall system side 1 linings layer 1 filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo Side1Layer1Field { get; set; }
        /// <summary>
        /// Masonry wall system side 1 linings layer 2 filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo Side1Layer2Field { get; set; }
        /// <summary>
        /// Masonry wall system masonry filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo CentreLayerField { get; set; }
        /// <summary>
        /// Masonry wall system side 2 linings layer 1 filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo Side2Layer1Field { get; set; }
        /// <summary>
        /// Masonry wall system side 2 linings layer 2 filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo Side2Layer2Field { get; set; }
        /// <summary>
        /// Masonry wall system side 1 cavity size filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo Side1CavitySizeField { get; set; }
        /// <summary>
        /// Masonry wall system side 1 cavity framing size filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo Side1CavityFramingSizeField { get; set; }
        /// <summary>
        /// Masonry wall system side 1 cavity insulation type filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo Side1CavityInsulationTypeField { get; set; }
        /// <summary>
        /// Masonry wall system side 2 cavity size filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo Side2CavitySizeField { get; set; }
        /// <summary>
        /// Masonry wall system side 2 cavity framing size filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo Side2CavityFramingSizeField { get; set; }
        /// <summary>
        /// Masonry wall system side 2 cavity insulation type filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo Side2CavityInsulationTypeField { get; set; }
    }
}
