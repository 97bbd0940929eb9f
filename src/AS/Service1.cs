// Web-service proxy of the document server, in the style wsdl.exe generates (SOAP 1.1,
// document/literal, namespace http://site.ru/).
namespace Client.AS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Service1Soap", Namespace="http://site.ru/")]
    public partial class Service1 : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private System.Threading.SendOrPostCallback GetStatusOperationCompleted;

        public Service1() {
            this.Url = "http://localhost/service1.asmx";
        }

        public event GetStatusCompletedEventHandler GetStatusCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/Login", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OnLogin Login(UserCredential credential, string hashName, string clientVersion) {
            object[] results = this.Invoke("Login", new object[] {
                        credential, hashName, clientVersion});
            return ((OnLogin)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/Logout", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Logout(UserCredential credential) {
            this.Invoke("Logout", new object[] {
                        credential});
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/FindDocuments", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchResult FindDocuments(UserCredential credential, SearchQuery query) {
            object[] results = this.Invoke("FindDocuments", new object[] {
                        credential, query});
            return ((SearchResult)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/GetDocument", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DocEntry GetDocument(UserCredential credential, int docId, bool withContent) {
            object[] results = this.Invoke("GetDocument", new object[] {
                        credential, docId, withContent});
            return ((DocEntry)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/Print", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Print(UserCredential credential, int docId, string printName, bool orig) {
            object[] results = this.Invoke("Print", new object[] {
                        credential, docId, printName, orig});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/Copy", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Copy(UserCredential credential, int docId, int paragraphsCount, bool orig) {
            object[] results = this.Invoke("Copy", new object[] {
                        credential, docId, paragraphsCount, orig});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/GetSpravDocTypes", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DocTypesItem[] GetSpravDocTypes(UserCredential credential) {
            object[] results = this.Invoke("GetSpravDocTypes", new object[] {
                        credential});
            return ((DocTypesItem[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/GetSpravParts", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PartsItem[] GetSpravParts(UserCredential credential) {
            object[] results = this.Invoke("GetSpravParts", new object[] {
                        credential});
            return ((PartsItem[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/GetSpravStatus", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StatusItem[] GetSpravStatus(UserCredential credential) {
            object[] results = this.Invoke("GetSpravStatus", new object[] {
                        credential});
            return ((StatusItem[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/GetSpravOrgs", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrgsItem[] GetSpravOrgs(UserCredential credential) {
            object[] results = this.Invoke("GetSpravOrgs", new object[] {
                        credential});
            return ((OrgsItem[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/GetSpravOrgsReg", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrgsRegItem[] GetSpravOrgsReg(UserCredential credential) {
            object[] results = this.Invoke("GetSpravOrgsReg", new object[] {
                        credential});
            return ((OrgsRegItem[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/GetSpravPress", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PressItem[] GetSpravPress(UserCredential credential) {
            object[] results = this.Invoke("GetSpravPress", new object[] {
                        credential});
            return ((PressItem[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/GetSpravWords", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WordsItem[] GetSpravWords(UserCredential credential) {
            object[] results = this.Invoke("GetSpravWords", new object[] {
                        credential});
            return ((WordsItem[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/GetSpravRazdel", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RazdelItem[] GetSpravRazdel(UserCredential credential) {
            object[] results = this.Invoke("GetSpravRazdel", new object[] {
                        credential});
            return ((RazdelItem[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/GetSpravLangs", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LangItem[] GetSpravLangs(UserCredential credential) {
            object[] results = this.Invoke("GetSpravLangs", new object[] {
                        credential});
            return ((LangItem[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/GetSpravLinkType", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LinkTypeItem[] GetSpravLinkType(UserCredential credential) {
            object[] results = this.Invoke("GetSpravLinkType", new object[] {
                        credential});
            return ((LinkTypeItem[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://site.ru/GetStatus", RequestNamespace="http://site.ru/", ResponseNamespace="http://site.ru/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserStatus GetStatus(UserCredential credential) {
            object[] results = this.Invoke("GetStatus", new object[] {
                        credential});
            return ((UserStatus)(results[0]));
        }

        public void GetStatusAsync(UserCredential credential) {
            this.GetStatusAsync(credential, null);
        }

        public void GetStatusAsync(UserCredential credential, object userState) {
            if ((this.GetStatusOperationCompleted == null)) {
                this.GetStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStatusOperationCompleted);
            }
            this.InvokeAsync("GetStatus", new object[] {
                        credential}, this.GetStatusOperationCompleted, userState);
        }

        private void OnGetStatusOperationCompleted(object arg) {
            if ((this.GetStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStatusCompleted(this, new GetStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    public delegate void GetStatusCompletedEventHandler(object sender, GetStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public UserStatus Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((UserStatus)(this.results[0]));
            }
        }
    }
}
