// Data classes of the web service (namespace http://site.ru/), in the xsd-generated style of References.cs.
namespace Client.AS {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class UserCredential {
        private int uIDField;
        private string loginField;
        private string passwordField;
        private string hWKeyField;

        public int UID {
            get {
                return uIDField;
            }
            set {
                uIDField = value;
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

        public string HWKey {
            get {
                return hWKeyField;
            }
            set {
                hWKeyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class UserStatus {
        private bool connectedField;
        private string errorMessageField;
        private int uIDField;

        public bool Connected {
            get {
                return connectedField;
            }
            set {
                connectedField = value;
            }
        }

        public string ErrorMessage {
            get {
                return errorMessageField;
            }
            set {
                errorMessageField = value;
            }
        }

        public int UID {
            get {
                return uIDField;
            }
            set {
                uIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class SearchQuery {
        private string nameField;
        private string oNameField;
        private string txtField;
        private string oTxtField;
        private int[] partField;
        private string docNumberField;
        private int[] docTypeField;
        private System.DateTime dateAccept1Field;
        private System.DateTime dateAccept2Field;
        private System.DateTime dateEntry1Field;
        private System.DateTime dateEntry2Field;
        private int[] statusField;
        private int organizationField;
        private int orgRegulatorField;
        private int pressField;
        private int[] typesField;
        private int[] langField;
        private int idField;
        private int visibleField;
        private int maxResultNumberField;
        private SortBy sortByField;
        private bool sortAscendField;

        public string Name {
            get {
                return nameField;
            }
            set {
                nameField = value;
            }
        }

        public string OName {
            get {
                return oNameField;
            }
            set {
                oNameField = value;
            }
        }

        public string Txt {
            get {
                return txtField;
            }
            set {
                txtField = value;
            }
        }

        public string OTxt {
            get {
                return oTxtField;
            }
            set {
                oTxtField = value;
            }
        }

        public int[] Part {
            get {
                return partField;
            }
            set {
                partField = value;
            }
        }

        public string DocNumber {
            get {
                return docNumberField;
            }
            set {
                docNumberField = value;
            }
        }

        public int[] DocType {
            get {
                return docTypeField;
            }
            set {
                docTypeField = value;
            }
        }

        public System.DateTime DateAccept1 {
            get {
                return dateAccept1Field;
            }
            set {
                dateAccept1Field = value;
            }
        }

        public System.DateTime DateAccept2 {
            get {
                return dateAccept2Field;
            }
            set {
                dateAccept2Field = value;
            }
        }

        public System.DateTime DateEntry1 {
            get {
                return dateEntry1Field;
            }
            set {
                dateEntry1Field = value;
            }
        }

        public System.DateTime DateEntry2 {
            get {
                return dateEntry2Field;
            }
            set {
                dateEntry2Field = value;
            }
        }

        public int[] Status {
            get {
                return statusField;
            }
            set {
                statusField = value;
            }
        }

        public int Organization {
            get {
                return organizationField;
            }
            set {
                organizationField = value;
            }
        }

        public int OrgRegulator {
            get {
                return orgRegulatorField;
            }
            set {
                orgRegulatorField = value;
            }
        }

        public int Press {
            get {
                return pressField;
            }
            set {
                pressField = value;
            }
        }

        public int[] Types {
            get {
                return typesField;
            }
            set {
                typesField = value;
            }
        }

        public int[] Lang {
            get {
                return langField;
            }
            set {
                langField = value;
            }
        }

        public int Id {
            get {
                return idField;
            }
            set {
                idField = value;
            }
        }

        public int Visible {
            get {
                return visibleField;
            }
            set {
                visibleField = value;
            }
        }

        public int MaxResultNumber {
            get {
                return maxResultNumberField;
            }
            set {
                maxResultNumberField = value;
            }
        }

        public SortBy SortBy {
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
    public class SearchResult {
        private UserStatus userStatusField;
        private SearchResultItem[] itemsField;
        private int totalDocsField;

        public UserStatus UserStatus {
            get {
                return userStatusField;
            }
            set {
                userStatusField = value;
            }
        }

        public SearchResultItem[] Items {
            get {
                return itemsField;
            }
            set {
                itemsField = value;
            }
        }

        public int TotalDocs {
            get {
                return totalDocsField;
            }
            set {
                totalDocsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class SearchResultItem {
        private int idField;
        private string nameField;
        private string oNameField;
        private System.DateTime dateAcceptField;
        private System.DateTime dateCreateField;
        private System.DateTime dateEntryField;
        private System.DateTime revisionField;
        private string docNumberField;
        private int docTypeField;
        private int langField;
        private int oSizeField;
        private int sizeField;
        private int partField;
        private int statusField;
        private int orgField;
        private int pressField;
        private int orgRegField;
        private int[] thematicsField;
        private int visibleField;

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

        public string OName {
            get {
                return oNameField;
            }
            set {
                oNameField = value;
            }
        }

        public System.DateTime DateAccept {
            get {
                return dateAcceptField;
            }
            set {
                dateAcceptField = value;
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

        public System.DateTime DateEntry {
            get {
                return dateEntryField;
            }
            set {
                dateEntryField = value;
            }
        }

        public System.DateTime Revision {
            get {
                return revisionField;
            }
            set {
                revisionField = value;
            }
        }

        public string DocNumber {
            get {
                return docNumberField;
            }
            set {
                docNumberField = value;
            }
        }

        public int DocType {
            get {
                return docTypeField;
            }
            set {
                docTypeField = value;
            }
        }

        public int Lang {
            get {
                return langField;
            }
            set {
                langField = value;
            }
        }

        public int OSize {
            get {
                return oSizeField;
            }
            set {
                oSizeField = value;
            }
        }

        public int Size {
            get {
                return sizeField;
            }
            set {
                sizeField = value;
            }
        }

        public int Part {
            get {
                return partField;
            }
            set {
                partField = value;
            }
        }

        public int Status {
            get {
                return statusField;
            }
            set {
                statusField = value;
            }
        }

        public int Org {
            get {
                return orgField;
            }
            set {
                orgField = value;
            }
        }

        public int Press {
            get {
                return pressField;
            }
            set {
                pressField = value;
            }
        }

        public int OrgReg {
            get {
                return orgRegField;
            }
            set {
                orgRegField = value;
            }
        }

        public int[] Thematics {
            get {
                return thematicsField;
            }
            set {
                thematicsField = value;
            }
        }

        public int Visible {
            get {
                return visibleField;
            }
            set {
                visibleField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class DocEntry {
        private UserStatus userStatusField;
        private DocItem docItemField;

        public UserStatus UserStatus {
            get {
                return userStatusField;
            }
            set {
                userStatusField = value;
            }
        }

        public DocItem DocItem {
            get {
                return docItemField;
            }
            set {
                docItemField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class DocItem {
        private int idField;
        private string nameField;
        private string oNameField;
        private System.DateTime dateAcceptField;
        private System.DateTime dateCreateField;
        private System.DateTime dateEntryField;
        private System.DateTime revisionField;
        private string docNumberField;
        private int docTypeField;
        private int langField;
        private int oSizeField;
        private int sizeField;
        private int partField;
        private int statusField;
        private int orgField;
        private int pressField;
        private int orgRegField;
        private int[] thematicsField;
        private int visibleField;
        private byte[] contentField;
        private byte[] oContentField;
        private byte[] oglField;
        private byte[] oOglField;
        private DocLinkItem[] linkToField;
        private DocLinkItem[] linkFromField;
        private CommentItem[] commentsField;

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

        public string OName {
            get {
                return oNameField;
            }
            set {
                oNameField = value;
            }
        }

        public System.DateTime DateAccept {
            get {
                return dateAcceptField;
            }
            set {
                dateAcceptField = value;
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

        public System.DateTime DateEntry {
            get {
                return dateEntryField;
            }
            set {
                dateEntryField = value;
            }
        }

        public System.DateTime Revision {
            get {
                return revisionField;
            }
            set {
                revisionField = value;
            }
        }

        public string DocNumber {
            get {
                return docNumberField;
            }
            set {
                docNumberField = value;
            }
        }

        public int DocType {
            get {
                return docTypeField;
            }
            set {
                docTypeField = value;
            }
        }

        public int Lang {
            get {
                return langField;
            }
            set {
                langField = value;
            }
        }

        public int OSize {
            get {
                return oSizeField;
            }
            set {
                oSizeField = value;
            }
        }

        public int Size {
            get {
                return sizeField;
            }
            set {
                sizeField = value;
            }
        }

        public int Part {
            get {
                return partField;
            }
            set {
                partField = value;
            }
        }

        public int Status {
            get {
                return statusField;
            }
            set {
                statusField = value;
            }
        }

        public int Org {
            get {
                return orgField;
            }
            set {
                orgField = value;
            }
        }

        public int Press {
            get {
                return pressField;
            }
            set {
                pressField = value;
            }
        }

        public int OrgReg {
            get {
                return orgRegField;
            }
            set {
                orgRegField = value;
            }
        }

        public int[] Thematics {
            get {
                return thematicsField;
            }
            set {
                thematicsField = value;
            }
        }

        public int Visible {
            get {
                return visibleField;
            }
            set {
                visibleField = value;
            }
        }

        public byte[] Content {
            get {
                return contentField;
            }
            set {
                contentField = value;
            }
        }

        public byte[] OContent {
            get {
                return oContentField;
            }
            set {
                oContentField = value;
            }
        }

        public byte[] Ogl {
            get {
                return oglField;
            }
            set {
                oglField = value;
            }
        }

        public byte[] OOgl {
            get {
                return oOglField;
            }
            set {
                oOglField = value;
            }
        }

        public DocLinkItem[] LinkTo {
            get {
                return linkToField;
            }
            set {
                linkToField = value;
            }
        }

        public DocLinkItem[] LinkFrom {
            get {
                return linkFromField;
            }
            set {
                linkFromField = value;
            }
        }

        public CommentItem[] Comments {
            get {
                return commentsField;
            }
            set {
                commentsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class CommentItem {
        private System.DateTime dateField;
        private string commentField;
        private string sourceField;

        public System.DateTime Date {
            get {
                return dateField;
            }
            set {
                dateField = value;
            }
        }

        public string Comment {
            get {
                return commentField;
            }
            set {
                commentField = value;
            }
        }

        public string Source {
            get {
                return sourceField;
            }
            set {
                sourceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class DocLinkItem {
        private int docIdField;
        private int linkTypeField;
        private string nameField;
        private string docNumberField;
        private System.DateTime dateAcceptField;
        private System.DateTime dateEntryField;
        private System.DateTime revisionField;
        private int docTypeField;
        private int partField;
        private int statusField;
        private int oSizeField;
        private int sizeField;

        public int DocId {
            get {
                return docIdField;
            }
            set {
                docIdField = value;
            }
        }

        public int LinkType {
            get {
                return linkTypeField;
            }
            set {
                linkTypeField = value;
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

        public string DocNumber {
            get {
                return docNumberField;
            }
            set {
                docNumberField = value;
            }
        }

        public System.DateTime DateAccept {
            get {
                return dateAcceptField;
            }
            set {
                dateAcceptField = value;
            }
        }

        public System.DateTime DateEntry {
            get {
                return dateEntryField;
            }
            set {
                dateEntryField = value;
            }
        }

        public System.DateTime Revision {
            get {
                return revisionField;
            }
            set {
                revisionField = value;
            }
        }

        public int DocType {
            get {
                return docTypeField;
            }
            set {
                docTypeField = value;
            }
        }

        public int Part {
            get {
                return partField;
            }
            set {
                partField = value;
            }
        }

        public int Status {
            get {
                return statusField;
            }
            set {
                statusField = value;
            }
        }

        public int OSize {
            get {
                return oSizeField;
            }
            set {
                oSizeField = value;
            }
        }

        public int Size {
            get {
                return sizeField;
            }
            set {
                sizeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class DocTypesItem {
        private int idField;
        private string nameField;
        private byte[] binaryField;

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

        public byte[] Binary {
            get {
                return binaryField;
            }
            set {
                binaryField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class PartsItem {
        private int idField;
        private string nameField;
        private byte[] binaryField;
        private string synonymField;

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

        public byte[] Binary {
            get {
                return binaryField;
            }
            set {
                binaryField = value;
            }
        }

        public string Synonym {
            get {
                return synonymField;
            }
            set {
                synonymField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class StatusItem {
        private int idField;
        private string nameField;
        private byte[] binaryField;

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

        public byte[] Binary {
            get {
                return binaryField;
            }
            set {
                binaryField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class OrgsItem {
        private int idField;
        private string nameField;
        private string oNameField;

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

        public string OName {
            get {
                return oNameField;
            }
            set {
                oNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class OrgsRegItem {
        private int idField;
        private string nameField;
        private string oNameField;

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

        public string OName {
            get {
                return oNameField;
            }
            set {
                oNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class PressItem {
        private int idField;
        private string nameField;
        private string oNameField;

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

        public string OName {
            get {
                return oNameField;
            }
            set {
                oNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class WordsItem {
        private int idField;
        private string originalField;
        private string translateField;
        private string descField;
        private int lang_IdField;

        public int Id {
            get {
                return idField;
            }
            set {
                idField = value;
            }
        }

        public string Original {
            get {
                return originalField;
            }
            set {
                originalField = value;
            }
        }

        public string Translate {
            get {
                return translateField;
            }
            set {
                translateField = value;
            }
        }

        public string Desc {
            get {
                return descField;
            }
            set {
                descField = value;
            }
        }

        public int Lang_Id {
            get {
                return lang_IdField;
            }
            set {
                lang_IdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class RazdelItem {
        private int idField;
        private string nameField;
        private int parentIdField;
        private int levelField;
        private bool isSystemField;
        private int orderField;
        private bool hideField;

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

        public int ParentId {
            get {
                return parentIdField;
            }
            set {
                parentIdField = value;
            }
        }

        public int Level {
            get {
                return levelField;
            }
            set {
                levelField = value;
            }
        }

        public bool IsSystem {
            get {
                return isSystemField;
            }
            set {
                isSystemField = value;
            }
        }

        public int Order {
            get {
                return orderField;
            }
            set {
                orderField = value;
            }
        }

        public bool Hide {
            get {
                return hideField;
            }
            set {
                hideField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class LangItem {
        private int idField;
        private string nameField;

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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://site.ru/")]
    public class LinkTypeItem {
        private int idField;
        private string nameField;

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
    }

}
