namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Fentedor System Type Info.
    /// </summary>
    public abstract class FentedorSystemTypeInfo : Fentedor.Revit.SystemSelectors.Model.IFentedorSystemTypeInfo
    {
        /// <summary>
        /// System type filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo TypeField { get; set; }
        /// <summary>
        /// System sub type filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo SubTypeField { get; set; }
        /// <summary>
        /// System code filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo CodeField { get; set; }
        /// <summary>
        /// System thickness filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo ThicknessField { get; set; }
        /// <summary>
        /// System weight filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo WeightField { get; set; }
        /// <summary>
        /// System installed cost filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo InstalledCostField { get; set; }
        /// <summary>
        /// System unique id filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo UniqueIdField { get; set; }
        /// <summary>
        /// System composition id filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo CompositionIdField { get; set; }
        /// <summary>
        /// System Rw filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo RwField { get; set; }
        /// <summary>
        /// System Rw CTR filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo RwCtrField { get; set; }
    }
}
