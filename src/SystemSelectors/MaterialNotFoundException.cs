/*
 * Signals that a required material could not be found; it adds no data of its own and only passes
 * the message and inner exception to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Fentedor.Revit.SystemSelectors {
    [Serializable]
    public class MaterialNotFoundException : Exception {
        public MaterialNotFoundException() {
        }

        public MaterialNotFoundException(string message) : base(message) {
        }

        public MaterialNotFoundException(string message, Exception inner) : base(message, inner) {
        }

        protected MaterialNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
    }
}
