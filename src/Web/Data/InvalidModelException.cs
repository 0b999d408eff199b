using System;

namespace Fentedor.Revit.Web.Data
{
    /// <summary>
    /// Raised for a model that the service marks as not valid for modelling; the model carries
    /// the reasons.
    /// </summary>
    public class InvalidModelException : Exception
    {
        public InvalidModelException(ISystemModelData model)
            : base($"The system \"{model?.Name}\" is not valid for modeling")
        {
            Model = model;
        }

        public ISystemModelData Model { get; }
    }
}
