/*
 * Reports a compound structure that failed validation, carrying two caller-supplied maps, one from
 * int keys to Revit CompoundStructureError values and one between int pairs; the message is always
 * "Invalid structure".
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Fentedor.Revit.SystemSelectors {
    [Serializable]
    public class InvalidStructureException : Exception {
        public InvalidStructureException(IDictionary<int, CompoundStructureError> errMap, IDictionary<int, int> twoLayerErrorsMap)
            : base("Invalid structure") {
            // Both maps are kept as the same references the caller passed, so later changes to
            // them show through these properties.
            ErrMap = errMap;
            TwoLayerErrorsMap = twoLayerErrorsMap;
        }

        protected InvalidStructureException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        public IDictionary<int, CompoundStructureError> ErrMap { get; }
        public IDictionary<int, int> TwoLayerErrorsMap { get; }
    }
}
