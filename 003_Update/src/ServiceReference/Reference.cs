// The web service's data types that Update's WebServiceSoap.cs names, as a service reference
// (XmlSerializer) generates them. Update reads LastVersion only; the others are named only.
namespace Update.ServiceReference {
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class LastVersion {
        /// <summary>
        /// The XmlSerializer fills these fields through the public properties below. A field stays
        /// null when the response lacks its element.
        /// </summary>
        private string versionField;
        private string pathField;
        /// <summary>
        /// With no XmlElement attribute, the element names are the property names as written,
        /// version and path, in the namespace that XmlType sets on the class. Renaming a property
        /// would stop it from matching the service's XML.
        /// </summary>
        public string version { get { return this.versionField; } set { this.versionField = value; } }
        public string path { get { return this.pathField; } set { this.pathField = value; } }
    }

    [Serializable] [XmlType(Namespace = "http://tempuri.org/")] public partial class ExtResult { }
    [Serializable] [XmlType(Namespace = "http://tempuri.org/")] public partial class User { }
    [Serializable] [XmlType(Namespace = "http://tempuri.org/")] public partial class InfoType { }
    [Serializable] [XmlType(Namespace = "http://tempuri.org/")] public partial class Project { }
    [Serializable] [XmlType(Namespace = "http://tempuri.org/")] public partial class ProjectUser { }
    [Serializable] [XmlType(Namespace = "http://tempuri.org/")] public partial class ProjectUserMapping { }
    [Serializable] [XmlType(Namespace = "http://tempuri.org/")] public partial class GridDataResultOfPriceInfo { }
    [Serializable] [XmlType(Namespace = "http://tempuri.org/")] public partial class GridDataResultOfAttachmentCategory { }
    [Serializable] [XmlType(Namespace = "http://tempuri.org/")] public partial class TempRegion { }
    [Serializable] [XmlType(Namespace = "http://tempuri.org/")] public partial class GridDataResultOfUser_Product_Mapping { }
}
