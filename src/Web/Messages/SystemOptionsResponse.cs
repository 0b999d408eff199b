using Fentedor.Revit.Web.Data;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Messages
{
    /// <summary>
    /// Generic reply for the system options XML. The explicit interface members expose the same
    /// data through non-generic types.
    /// </summary>
    public class SystemOptionsResponse<TSystem, TMeta> :
        ISystemOptionsResponse<TSystem, TMeta>
        where TSystem : ISystemData
        where TMeta : ISystemMetaData
    {
        [XmlElement("SystemHeadings")]
        public TMeta MetaData { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ISystemMetaData ISystemOptionsResponse.MetaData => this.MetaData;

        [XmlElement("FentedorSystem")]
        public TSystem[] Systems { get; set; }

        /// <summary>
        /// Creates a new array on every access. Throws if Systems is null, for example when the XML
        /// contained no FentedorSystem elements.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ISystemData[] ISystemOptionsResponse.Systems =>
            this.Systems.Cast<ISystemData>().ToArray();
    }
}
