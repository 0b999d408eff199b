namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Suspended Ceiling Framing System With Top Cross Rail Type Info.
    /// </summary>
    public class SuspendedCeilingFramingSystemWithTopCrossRailTypeInfo : FentedorFramingSystemTypeInfo, Fentedor.Revit.SystemSelectors.Model.ISuspendedCeilingFramingSystemWithTopCrossRailTypeInfo, IFentedorFramingSystemTypeInfo
    {
        /// <summary>
        /// Suspended ceiling framing system furring top cross rail span filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo TopCrossRailSpanField { get; set; }
        /// <summary>
        /// Suspended ceiling framing system furring top cross rail span type filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo TopCrossRailSpanTypeField { get; set; }
        /// <summary>
        /// Suspended ceiling framing system furring top cross rail type filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo TopCrossRailTypeField { get; set; }
        /// <summary>
        /// Suspended ceiling framing system furring channel type filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo FurringChannelTypeField { get; set; }
        /// <summary>
        /// Suspended ceiling framing system furring channel spacing filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo FurringChannelSpacingField { get; set; }
        /// <summary>
        /// Suspended ceiling framing system furring channel span filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo FurringChannelSpanField { get; set; }
        /// <summary>
        /// Suspended ceiling framing system furring channel span type filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo FurringChannelSpanTypeField { get; set; }
        /// <summary>
        /// Suspended ceiling framing system anchor and clip demand filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo AnchorAndClipDemandField { get; set; }
    }
}
