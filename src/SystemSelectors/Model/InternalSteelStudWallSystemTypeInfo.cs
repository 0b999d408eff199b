namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Internal Steel Stud Wall System Type Info.
    /// </summary>
    public class InternalSteelStudWallSystemTypeInfo : FentedorSystemTypeInfo, Fentedor.Revit.SystemSelectors.Model.IInternalSteelStudWallSystemTypeInfo, IFentedorSystemTypeInfo
    {
        /// <summary>
        /// Internal step stud wall system framing code filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo FramingCodeField { get; set; }
        /// <summary>
        /// Internal step stud wall system fire protection filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo FireProtectionField { get; set; }
        /// <summary>
        /// Internal step stud wall system non load bearing frl filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo NonLoadBearingFrlField { get; set; }
        /// <summary>
        /// Internal step stud wall system load bearing frl filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo LoadBearingFrlField { get; set; }
        /// <summary>
        /// Internal step stud wall system impact sound resistant filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo ImpactSoundResistantField { get; set; }
        /// <summary>
        /// Internal step stud wall system total r value filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo TotalRValueField { get; set; }
        /// <summary>
        /// Internal step stud wall system side 1 linings lining 1 filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo Side1Layer1Field { get; set; }
        /// <summary>
        /// Internal step stud wall system side 1 linings lining 2 filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo Side1Layer2Field { get; set; }
        /// <summary>
        /// Internal step stud wall system side 2 linings lining 1 filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo Side2Layer1Field { get; set; }
        /// <summary>
        /// Internal step stud wall system side 2 linings lining 2 filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo Side2Layer2Field { get; set; }
        /// <summary>
        /// Internal step stud wall system cavity size filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo CavitySizeField { get; set; }
        /// <summary>
        /// Internal step stud wall system cavity stud size filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo CavityFramingSizeField { get; set; }
        /// <summary>
        /// Internal step stud wall system insulation type filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo CavityInsulationTypeField { get; set; }
    }
}
