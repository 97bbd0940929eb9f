namespace Client.AS {
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class OnLogin {
        
        private UserStatus userStatusField;
        
        private UserLicence userLicenceField;
        
        private string onlineURLField;
        
        private string supportURLField;
        
        private string updateURLField;
        
        private int words_VerField;
        
        private int orgs_VerField;
        
        private int press_VerField;
        
        private int status_VerField;
        
        private int part_VerField;
        
        private int docType_VerField;
        
        private int orgsReg_VerField;      

        public UserStatus UserStatus
        {
            get
            {
                return userStatusField;
            }
            set
            {
                userStatusField = value;
            }
        }

        public UserLicence UserLicence
        {
            get
            {
                return userLicenceField;
            }
            set
            {
                userLicenceField = value;
            }
        }

        public string OnlineURL
        {
            get
            {
                return onlineURLField;
            }
            set
            {
                onlineURLField = value;
            }
        }

        public string SupportURL
        {
            get
            {
                return supportURLField;
            }
            set
            {
                supportURLField = value;
            }
        }

        public string UpdateURL
        {
            get
            {
                return updateURLField;
            }
            set
            {
                updateURLField = value;
            }
        }

        public int Words_Ver
        {
            get
            {
                return words_VerField;
            }
            set
            {
                words_VerField = value;
            }
        }

        public int Orgs_Ver
        {
            get
            {
                return orgs_VerField;
            }
            set
            {
                orgs_VerField = value;
            }
        }

        public int Press_Ver
        {
            get
            {
                return press_VerField;
            }
            set
            {
                press_VerField = value;
            }
        }

        public int Status_Ver
        {
            get
            {
                return status_VerField;
            }
            set
            {
                status_VerField = value;
            }
        }

        public int Part_Ver
        {
            get
            {
                return part_VerField;
            }
            set
            {
                part_VerField = value;
            }
        }

        public int DocType_Ver
        {
            get
            {
                return docType_VerField;
            }
            set
            {
                docType_VerField = value;
            }
        }

        public int OrgsReg_Ver
        {
            get
            {
                return orgsReg_VerField;
            }
            set
            {
                orgsReg_VerField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class UserLicence {
        private System.DateTime dataExpirationField;
        private int[] partListField;
        private int[] typeListField;
        private int maxSessionField;
        private int maxOpenDocField;
        private bool allowPrintField;
        private bool allowCopyField;
        private bool allowAllOriginalPartsField;
        private bool allowAllOriginalTypesField;
        private bool allowCopyAsRTFField;
        private int maxDocsPrintInMonthField;
        private int maxParagraphCopyInMonthField;

        public System.DateTime DataExpiration {
            get {
                return dataExpirationField;
            }
            set {
                dataExpirationField = value;
            }
        }
        
        public int[] PartList {
            get {
                return partListField;
            }
            set {
                partListField = value;
            }
        }
        
        public int[] TypeList {
            get {
                return typeListField;
            }
            set {
                typeListField = value;
            }
        }
        
        public int MaxSession {
            get {
                return maxSessionField;
            }
            set {
                maxSessionField = value;
            }
        }
        
        public int MaxOpenDoc {
            get {
                return maxOpenDocField;
            }
            set {
                maxOpenDocField = value;
            }
        }
        
        public bool AllowPrint {
            get {
                return allowPrintField;
            }
            set {
                allowPrintField = value;
            }
        }
        
        public bool AllowCopy {
            get {
                return allowCopyField;
            }
            set {
                allowCopyField = value;
            }
        }
        
        public bool AllowAllOriginalParts {
            get {
                return allowAllOriginalPartsField;
            }
            set {
                allowAllOriginalPartsField = value;
            }
        }
        
        public bool AllowAllOriginalTypes {
            get {
                return allowAllOriginalTypesField;
            }
            set {
                allowAllOriginalTypesField = value;
            }
        }
        
        public bool AllowCopyAsRTF {
            get {
                return allowCopyAsRTFField;
            }
            set {
                allowCopyAsRTFField = value;
            }
        }
        
        public int MaxDocsPrintInMonth {
            get {
                return maxDocsPrintInMonthField;
            }
            set {
                maxDocsPrintInMonthField = value;
            }
        }
        
        public int MaxParagraphCopyInMonth {
            get {
                return maxParagraphCopyInMonthField;
            }
            set {
                maxParagraphCopyInMonthField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class UserInfo
    {
        private UserStatus userStatusField;
        
        private UserLicence userLicenceField;
        
        private string ipField;
        
        private System.DateTime dateConnectedField;
        
        private int inactiveCounterField;
        
        private CheckUserResult accountStateField;
        
        private UserItem userItemField;
        
        private string hWKeyField;
        
        private string hashNameField;
        
        private bool isDisconnectOlderUserField;
        
        private PermissionItem permissionField;
        
        private int adoField;

        public UserStatus UserStatus
        {
            get
            {
                return userStatusField;
            }
            set
            {
                userStatusField = value;
            }
        }

        public UserLicence UserLicence
        {
            get
            {
                return userLicenceField;
            }
            set
            {
                userLicenceField = value;
            }
        }

        public string IP
        {
            get
            {
                return ipField;
            }
            set
            {
                ipField = value;
            }
        }

        public System.DateTime DateConnected
        {
            get
            {
                return dateConnectedField;
            }
            set
            {
                dateConnectedField = value;
            }
        }

        public int InactiveCounter
        {
            get
            {
                return inactiveCounterField;
            }
            set
            {
                inactiveCounterField = value;
            }
        }

        public CheckUserResult AccountState
        {
            get
            {
                return accountStateField;
            }
            set
            {
                accountStateField = value;
            }
        }

        public UserItem UserItem
        {
            get
            {
                return userItemField;
            }
            set
            {
                userItemField = value;
            }
        }

        public string HWKey
        {
            get
            {
                return hWKeyField;
            }
            set
            {
                hWKeyField = value;
            }
        }

        public string HashName
        {
            get
            {
                return hashNameField;
            }
            set
            {
                hashNameField = value;
            }
        }

        public bool IsDisconnectOlderUser
        {
            get
            {
                return isDisconnectOlderUserField;
            }
            set
            {
                isDisconnectOlderUserField = value;
            }
        }

        public PermissionItem Permission
        {
            get
            {
                return permissionField;
            }
            set
            {
                permissionField = value;
            }
        }

        public int ado
        {
            get
            {
                return adoField;
            }
            set
            {
                adoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class LogQuery {
        
        private System.DateTime date1Field;
        
        private System.DateTime date2Field;
        
        private int[] userIdListField;
        
        private string[] ipListField;
        
        private LogTypes[] logTypeListField;
        
        private int[] docIdListField;
        
        private string valueField;
        
        private bool exactValueField;
        
        private SortLogBy sortByField;
        
        private bool sortAscendField;
        
        public System.DateTime Date1 {
            get {
                return date1Field;
            }
            set {
                date1Field = value;
            }
        }
        
        public System.DateTime Date2 {
            get {
                return date2Field;
            }
            set {
                date2Field = value;
            }
        }
        
        public int[] UserIdList {
            get {
                return userIdListField;
            }
            set {
                userIdListField = value;
            }
        }
        
        public string[] IpList {
            get {
                return ipListField;
            }
            set {
                ipListField = value;
            }
        }
        
        public LogTypes[] LogTypeList {
            get {
                return logTypeListField;
            }
            set {
                logTypeListField = value;
            }
        }
        
        public int[] DocIdList {
            get {
                return docIdListField;
            }
            set {
                docIdListField = value;
            }
        }
        
        public string Value {
            get {
                return valueField;
            }
            set {
                valueField = value;
            }
        }
        
        public bool ExactValue {
            get {
                return exactValueField;
            }
            set {
                exactValueField = value;
            }
        }
        
        public SortLogBy SortBy {
            get {
                return sortByField;
            }
            set {
                sortByField = value;
            }
        }
        
        public bool SortAscend {
            get {
                return sortAscendField;
            }
            set {
                sortAscendField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class PermissionItem {
        
        private int idField;
        
        private string nameField;
        
        private bool allowAllField;
        
        public int Id {
            get {
                return idField;
            }
            set {
                idField = value;
            }
        }
        
        public string Name {
            get {
                return nameField;
            }
            set {
                nameField = value;
            }
        }
        
        public bool AllowAll {
            get {
                return allowAllField;
            }
            set {
                allowAllField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class UserKey {
        
        private int idField;
        
        private int userIdField;
        
        private string keyField;
        
        public int Id {
            get {
                return idField;
            }
            set {
                idField = value;
            }
        }
        
        public int UserId {
            get {
                return userIdField;
            }
            set {
                userIdField = value;
            }
        }
        
        public string Key {
            get {
                return keyField;
            }
            set {
                keyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class UserItem {
        
        private int idField;
        
        private string nameField;
        
        private string eMailField;
        
        private string loginField;
        
        private string passwordField;
        
        private string phoneField;
        
        private string orgNameField;
        
        private System.DateTime dateCreateField;
        
        private System.DateTime dateFinishField;
        
        private UserKey[] keysField;
        
        private string partsField;
        
        private string typesField;
        
        private bool allowAllOriginalPartsField;
        
        private bool allowAllOriginalTypesField;
        
        private int roleIdField;
        
        private int maxKeysField;
        
        private int maxSessionField;
        
        private bool allowPrintField;
        
        private bool allowCopyField;
        
        private bool allowCopyAsRTFField;
        
        private int maxDocsPrintInMonthField;
        
        private int maxParagraphCopyInMonthField;
        
        private int docsPrintRemainField;
        
        private int paragraphCopyRemainField;

        public int Id {
            get {
                return idField;
            }
            set {
                idField = value;
            }
        }
        
        public string Name {
            get {
                return nameField;
            }
            set {
                nameField = value;
            }
        }
        
        public string EMail {
            get {
                return eMailField;
            }
            set {
                eMailField = value;
            }
        }
        
        public string Login {
            get {
                return loginField;
            }
            set {
                loginField = value;
            }
        }
        
        public string Password {
            get {
                return passwordField;
            }
            set {
                passwordField = value;
            }
        }
        
        public string Phone {
            get {
                return phoneField;
            }
            set {
                phoneField = value;
            }
        }
        
        public string OrgName {
            get {
                return orgNameField;
            }
            set {
                orgNameField = value;
            }
        }
        
        public System.DateTime DateCreate {
            get {
                return dateCreateField;
            }
            set {
                dateCreateField = value;
            }
        }
        
        public System.DateTime DateFinish {
            get {
                return dateFinishField;
            }
            set {
                dateFinishField = value;
            }
        }
        
        public UserKey[] Keys {
            get {
                return keysField;
            }
            set {
                keysField = value;
            }
        }
        
        public string Parts {
            get {
                return partsField;
            }
            set {
                partsField = value;
            }
        }
        
        public string Types {
            get {
                return typesField;
            }
            set {
                typesField = value;
            }
        }
        
        public bool AllowAllOriginalParts {
            get {
                return allowAllOriginalPartsField;
            }
            set {
                allowAllOriginalPartsField = value;
            }
        }
        
        public bool AllowAllOriginalTypes {
            get {
                return allowAllOriginalTypesField;
            }
            set {
                allowAllOriginalTypesField = value;
            }
        }
        
        public int RoleId {
            get {
                return roleIdField;
            }
            set {
                roleIdField = value;
            }
        }
        
        public int MaxKeys {
            get {
                return maxKeysField;
            }
            set {
                maxKeysField = value;
            }
        }
        
        public int MaxSession {
            get {
                return maxSessionField;
            }
            set {
                maxSessionField = value;
            }
        }
        
        public bool AllowPrint {
            get {
                return allowPrintField;
            }
            set {
                allowPrintField = value;
            }
        }
        
        public bool AllowCopy {
            get {
                return allowCopyField;
            }
            set {
                allowCopyField = value;
            }
        }
        
        public bool AllowCopyAsRTF {
            get {
                return allowCopyAsRTFField;
            }
            set {
                allowCopyAsRTFField = value;
            }
        }
        
        public int MaxDocsPrintInMonth {
            get {
                return maxDocsPrintInMonthField;
            }
            set {
                maxDocsPrintInMonthField = value;
            }
        }
        
        public int MaxParagraphCopyInMonth {
            get {
                return maxParagraphCopyInMonthField;
            }
            set {
                maxParagraphCopyInMonthField = value;
            }
        }
        
        public int DocsPrintRemain {
            get {
                return docsPrintRemainField;
            }
            set {
                docsPrintRemainField = value;
            }
        }
        
        public int ParagraphCopyRemain {
            get {
                return paragraphCopyRemainField;
            }
            set {
                paragraphCopyRemainField = value;
            }
        }
    }

}
