namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Suspended Ceiling Framing System Type Info.
    /// </summary>
    public class SuspendedCeilingFramingSystemTypeInfo : FentedorFramingSystemTypeInfo, Fentedor.Revit.SystemSelectors.Model.ISuspendedCeilingFramingSystemTypeInfo, IFentedorFramingSystemTypeInfo
    {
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
