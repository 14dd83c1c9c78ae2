// The web service's data types, as a service reference (XmlSerializer) generates them: the
// members that the programs and the stand-in in stubs/WebService read and write.
namespace CostAssistant.ServiceReference {
    using System;
    using System.Xml.Serialization;

    [XmlInclude(typeof(User))]
    [XmlInclude(typeof(ProjectData))]
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class ExtResult {
        /// <summary>
        /// success is the flag callers branch on: the login window shows msg when it is false and
        /// reads obj only when it is true.
        /// </summary>
        private bool successField;
        private string msgField;
        /// <summary>
        /// obj is declared object, so XmlSerializer can read it as a User or a ProjectData only
        /// because the class's XmlInclude attributes name those two types; callers cast it back, as
        /// LoginWindow does with as User.
        /// </summary>
        private object objField;
        /// <summary>
        /// XmlSerializer maps each public read-write property to an element of the same
        /// case-sensitive name, so lower-case names such as success must stay as they are to match
        /// the service's XML.
        /// </summary>
        public bool success { get { return this.successField; } set { this.successField = value; } }
        public string msg { get { return this.msgField; } set { this.msgField = value; } }
        public object obj { get { return this.objField; } set { this.objField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class User {
        /// <summary>
        /// Value-type members such as ID, Point and the two DateTime fields keep 0 or
        /// DateTime.MinValue when the XML lacks their element.
        /// </summary>
        private int idField;
        private string phoneField;
        private string pwdField;
        /// <summary>
        /// Nick is the text the main window puts into nick_label when it opens.
        /// </summary>
        private string nickField;
        private DateTime createTimeField;
        private DateTime lastLoginTimeField;
        private int pointField;
        private string userLevelField;
        private string headImgField;
        private string emailField;
        private string markField;
        private string genderField;
        private string tokenField;
        private string inviteCodeField;
        /// <summary>
        /// Image, not HeadImg, is what MainWindow.SetHeaderImg appends to Config.UrlAddress for the
        /// header picture.
        /// </summary>
        private string imageField;
        public int ID { get { return this.idField; } set { this.idField = value; } }
        public string Phone { get { return this.phoneField; } set { this.phoneField = value; } }
        /// <summary>
        /// Pwd holds whatever text the service sends; nothing in this type encodes or decodes it.
        /// </summary>
        public string Pwd { get { return this.pwdField; } set { this.pwdField = value; } }
        public string Nick { get { return this.nickField; } set { this.nickField = value; } }
        public DateTime CreateTime { get { return this.createTimeField; } set { this.createTimeField = value; } }
        public DateTime LastLoginTime { get { return this.lastLoginTimeField; } set { this.lastLoginTimeField = value; } }
        public int Point { get { return this.pointField; } set { this.pointField = value; } }
        public string UserLevel { get { return this.userLevelField; } set { this.userLevelField = value; } }
        public string HeadImg { get { return this.headImgField; } set { this.headImgField = value; } }
        public string Email { get { return this.emailField; } set { this.emailField = value; } }
        public string Mark { get { return this.markField; } set { this.markField = value; } }
        public string Gender { get { return this.genderField; } set { this.genderField = value; } }
        /// <summary>
        /// token keeps its lower-case name for the same element-name reason as success.
        /// </summary>
        public string token { get { return this.tokenField; } set { this.tokenField = value; } }
        public string InviteCode { get { return this.inviteCodeField; } set { this.inviteCodeField = value; } }
        public string Image { get { return this.imageField; } set { this.imageField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class InfoType {
        /// <summary>
        /// InfoType and ProjectUser have the same three members, but XmlSerializer treats them as
        /// separate types, so one cannot be read where the other is expected.
        /// </summary>
        private string nameField;
        /// <summary>
        /// UUID is kept as a string, so no Guid format is checked on reading.
        /// </summary>
        private string uuidField;
        /// <summary>
        /// Del is a plain bool that stays false when its element is absent.
        /// </summary>
        private bool delField;
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
        public string UUID { get { return this.uuidField; } set { this.uuidField = value; } }
        public bool Del { get { return this.delField; } set { this.delField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class ProjectUser {
        private string nameField;
        private string uuidField;
        private bool delField;
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
        public string UUID { get { return this.uuidField; } set { this.uuidField = value; } }
        public bool Del { get { return this.delField; } set { this.delField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class Project {
        private string nameField;
        private string consignerField;
        private string unitField;
        /// <summary>
        /// CommitDate and CreateTime are non-nullable DateTime, so a project without them reads as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime commitDateField;
        private string textField;
        private string progressStateField;
        /// <summary>
        /// ContractAmount and Payment are float, which holds about seven significant digits:
        /// 12345678.9 read from the XML becomes 12345679.
        /// </summary>
        private float contractAmountField;
        private string cashBackField;
        private string markField;
        /// <summary>
        /// DataType is a nested InfoType object, while SubjectsType is kept as a plain string.
        /// </summary>
        private InfoType dataTypeField;
        private string subjectsTypeField;
        private string miniatureField;
        private DateTime createTimeField;
        private float paymentField;
        private string uuidField;
        private bool delField;
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
        public string Consigner { get { return this.consignerField; } set { this.consignerField = value; } }
        public string Unit { get { return this.unitField; } set { this.unitField = value; } }
        public DateTime CommitDate { get { return this.commitDateField; } set { this.commitDateField = value; } }
        public string Text { get { return this.textField; } set { this.textField = value; } }
        public string ProgressState { get { return this.progressStateField; } set { this.progressStateField = value; } }
        public float ContractAmount { get { return this.contractAmountField; } set { this.contractAmountField = value; } }
        public string CashBack { get { return this.cashBackField; } set { this.cashBackField = value; } }
        public string Mark { get { return this.markField; } set { this.markField = value; } }
        public InfoType DataType { get { return this.dataTypeField; } set { this.dataTypeField = value; } }
        public string SubjectsType { get { return this.subjectsTypeField; } set { this.subjectsTypeField = value; } }
        public string Miniature { get { return this.miniatureField; } set { this.miniatureField = value; } }
        public DateTime CreateTime { get { return this.createTimeField; } set { this.createTimeField = value; } }
        public float Payment { get { return this.paymentField; } set { this.paymentField = value; } }
        /// <summary>
        /// UUID and Del on Project follow the same string and bool rules as on InfoType.
        /// </summary>
        public string UUID { get { return this.uuidField; } set { this.uuidField = value; } }
        public bool Del { get { return this.delField; } set { this.delField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class ProjectUserMapping {
        /// <summary>
        /// A mapping holds whole Project and ProjectUser objects rather than their UUIDs, so
        /// deserializing gives each mapping its own Project and ProjectUser instances, separate
        /// from those in ProjectData.projects and users.
        /// </summary>
        private Project projectField;
        private ProjectUser projectUserField;
        private string typeField;
        private string flagField;
        /// <summary>
        /// Cost and Payment are float and have the same precision limit noted on Project.
        /// </summary>
        private float costField;
        private string stateField;
        private string uuidField;
        private float paymentField;
        private bool delField;
        public Project Project { get { return this.projectField; } set { this.projectField = value; } }
        public ProjectUser ProjectUser { get { return this.projectUserField; } set { this.projectUserField = value; } }
        public string Type { get { return this.typeField; } set { this.typeField = value; } }
        public string Flag { get { return this.flagField; } set { this.flagField = value; } }
        public float Cost { get { return this.costField; } set { this.costField = value; } }
        public string State { get { return this.stateField; } set { this.stateField = value; } }
        public string UUID { get { return this.uuidField; } set { this.uuidField = value; } }
        public float Payment { get { return this.paymentField; } set { this.paymentField = value; } }
        public bool Del { get { return this.delField; } set { this.delField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class ProjectData {
        /// <summary>
        /// ProjectData bundles four arrays in one response; an array whose element is absent stays
        /// null rather than empty, so readers must check before looping.
        /// </summary>
        private InfoType[] typesField;
        private Project[] projectsField;
        private ProjectUser[] usersField;
        /// <summary>
        /// mapping, like types, projects and users, keeps the lower-case element name.
        /// </summary>
        private ProjectUserMapping[] mappingField;
        public InfoType[] types { get { return this.typesField; } set { this.typesField = value; } }
        public Project[] projects { get { return this.projectsField; } set { this.projectsField = value; } }
        public ProjectUser[] users { get { return this.usersField; } set { this.usersField = value; } }
        public ProjectUserMapping[] mapping { get { return this.mappingField; } set { this.mappingField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class PriceInfo {
        private int idField;
        private string nameField;
        /// <summary>
        /// Specefication and Adress are spelled as the service's element names; changing the
        /// spelling would stop those values from being read.
        /// </summary>
        private string speceficationField;
        private string typeNameField;
        private string unitField;
        /// <summary>
        /// Price is a double, unlike the float amounts on Project, so it keeps about fifteen
        /// significant digits.
        /// </summary>
        private double priceField;
        private string adressField;
        private string brandField;
        private string businessField;
        private string priceListField;
        private string periodicalField;
        private string provinceField;
        private string cityField;
        private string countyField;
        /// <summary>
        /// StartTime and EndTime are plain DateTime values; nothing here checks that one precedes
        /// the other.
        /// </summary>
        private DateTime startTimeField;
        private DateTime endTimeField;
        /// <summary>
        /// ID stays 0 when its element is absent, so 0 cannot tell a missing ID from a real one.
        /// </summary>
        public int ID { get { return this.idField; } set { this.idField = value; } }
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
        public string Specefication { get { return this.speceficationField; } set { this.speceficationField = value; } }
        public string TypeName { get { return this.typeNameField; } set { this.typeNameField = value; } }
        public string Unit { get { return this.unitField; } set { this.unitField = value; } }
        public double Price { get { return this.priceField; } set { this.priceField = value; } }
        public string Adress { get { return this.adressField; } set { this.adressField = value; } }
        public string Brand { get { return this.brandField; } set { this.brandField = value; } }
        public string Business { get { return this.businessField; } set { this.businessField = value; } }
        public string PriceList { get { return this.priceListField; } set { this.priceListField = value; } }
        public string Periodical { get { return this.periodicalField; } set { this.periodicalField = value; } }
        public string Province { get { return this.provinceField; } set { this.provinceField = value; } }
        public string City { get { return this.cityField; } set { this.cityField = value; } }
        public string County { get { return this.countyField; } set { this.countyField = value; } }
        public DateTime StartTime { get { return this.startTimeField; } set { this.startTimeField = value; } }
        public DateTime EndTime { get { return this.endTimeField; } set { this.endTimeField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class GridDataResultOfPriceInfo {
        /// <summary>
        /// items holds the PriceInfo records of one reply, and total and totalPage are counts the
        /// service sends alongside them; nothing here recomputes them from items.
        /// </summary>
        private PriceInfo[] itemsField;
        private int totalField;
        private int totalPageField;
        public PriceInfo[] items { get { return this.itemsField; } set { this.itemsField = value; } }
        public int total { get { return this.totalField; } set { this.totalField = value; } }
        public int totalPage { get { return this.totalPageField; } set { this.totalPageField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class Attachment {
        private int idField;
        private string nameField;
        /// <summary>
        /// Path and Icon are plain strings; this type neither joins them with a base address nor
        /// checks them.
        /// </summary>
        private string pathField;
        private string iconField;
        private bool isTopField;
        /// <summary>
        /// IsTop is a bool and Sequence an int; this type applies no ordering by them.
        /// </summary>
        private int sequenceField;
        public int ID { get { return this.idField; } set { this.idField = value; } }
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
        public string Path { get { return this.pathField; } set { this.pathField = value; } }
        public string Icon { get { return this.iconField; } set { this.iconField = value; } }
        public bool IsTop { get { return this.isTopField; } set { this.isTopField = value; } }
        public int Sequence { get { return this.sequenceField; } set { this.sequenceField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AttachmentCategory {
        private int idField;
        private string nameField;
        /// <summary>
        /// Each category nests its own attachments array, which is null when the XML has no
        /// attachments element.
        /// </summary>
        private Attachment[] attachmentsField;
        public int ID { get { return this.idField; } set { this.idField = value; } }
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
        public Attachment[] attachments { get { return this.attachmentsField; } set { this.attachmentsField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class GridDataResultOfAttachmentCategory {
        /// <summary>
        /// Unlike the price result, this wrapper has only items and no totals.
        /// </summary>
        private AttachmentCategory[] itemsField;
        public AttachmentCategory[] items { get { return this.itemsField; } set { this.itemsField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class TempRegion {
        private int idField;
        private string nameField;
        /// <summary>
        /// PID is a plain int alongside ID; this type does not resolve it to another TempRegion.
        /// </summary>
        private int pidField;
        public int ID { get { return this.idField; } set { this.idField = value; } }
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
        public int PID { get { return this.pidField; } set { this.pidField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class Product {
        private int idField;
        private string nameField;
        /// <summary>
        /// ID and Name are the only members of Product.
        /// </summary>
        public int ID { get { return this.idField; } set { this.idField = value; } }
        public string Name { get { return this.nameField; } set { this.nameField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class User_Product_Mapping {
        /// <summary>
        /// Product is nested whole, so each mapping carries its product's ID and Name.
        /// </summary>
        private Product productField;
        private DateTime createTimeField;
        /// <summary>
        /// LimitTime is DateTime.MinValue when absent, the same as CreateTime.
        /// </summary>
        private DateTime limitTimeField;
        public Product Product { get { return this.productField; } set { this.productField = value; } }
        public DateTime CreateTime { get { return this.createTimeField; } set { this.createTimeField = value; } }
        public DateTime LimitTime { get { return this.limitTimeField; } set { this.limitTimeField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class GridDataResultOfUser_Product_Mapping {
        private User_Product_Mapping[] itemsField;
        public User_Product_Mapping[] items { get { return this.itemsField; } set { this.itemsField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class LastVersion {
        /// <summary>
        /// version is a string, so compared as text 1.10 sorts before 1.9; a numeric comparison
        /// needs parsing first.
        /// </summary>
        private string versionField;
        /// <summary>
        /// path is kept as sent; this type does not check it.
        /// </summary>
        private string pathField;
        public string version { get { return this.versionField; } set { this.versionField = value; } }
        public string path { get { return this.pathField; } set { this.pathField = value; } }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class FinancialBalance {
    }
}
