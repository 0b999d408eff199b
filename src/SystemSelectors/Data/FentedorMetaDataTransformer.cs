/*
 * Builds a type-info object that describes a system's fields from metadata. The public Transform
 * creates an empty TTypeInfo and lets the subclass fill it in UpdateSystemTypeInfo. Subclasses
 * convert single fields through the protected Transform overload, which forwards to the injected
 * IFieldMetaDataTransformer.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public abstract class FentedorMetaDataTransformer<TMetaData, TTypeInfo> : IFentedorMetaDataTransformer<TMetaData, TTypeInfo> where TTypeInfo : new()
    {
        /// <summary>
        /// Required at construction, where a null argument throws ArgumentNullException, so the
        /// protected Transform uses it without further checks.
        /// </summary>
        private readonly IFieldMetaDataTransformer fieldTransformer;
        protected abstract void UpdateSystemTypeInfo(TTypeInfo typeInfo, TMetaData metaData);

        protected FentedorMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer)
        {
            this.fieldTransformer = fieldTransformer ?? throw new ArgumentNullException(nameof(fieldTransformer));
        }

        public TTypeInfo Transform(TMetaData metaData)
        {
            var typeInfo = new TTypeInfo();
            UpdateSystemTypeInfo(typeInfo, metaData);
            return typeInfo;
        }

        protected FentedorSystemFieldInfo Transform(IFieldMetaData metaData)
        {
            return fieldTransformer.Transform(metaData);
        }
    }
}
