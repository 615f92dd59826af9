#pragma warning disable 1591

namespace COLSWSG.LS {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LicencesSoap", Namespace="http://www.dalnerix.pl/cdn/")]
    public partial class Licences : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetLicencesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHASPLicencesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHASPLicencesLangOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeviceLicencesLangOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHASPLicencesLangVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHASPLicencesLangVersionEmailOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeviceLicencesLangVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeviceLicencesLangVersionEmailOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteHASPLicencesOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public Licences() {
            this.Url = global::COLSWSG.Properties.Settings.Default.COLSWSG_LS_OptimaLicences;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GetLicencesCompletedEventHandler GetLicencesCompleted;
        
        /// <remarks/>
        public event GetHASPLicencesCompletedEventHandler GetHASPLicencesCompleted;
        
        /// <remarks/>
        public event GetHASPLicencesLangCompletedEventHandler GetHASPLicencesLangCompleted;
        
        /// <remarks/>
        public event GetDeviceLicencesLangCompletedEventHandler GetDeviceLicencesLangCompleted;
        
        /// <remarks/>
        public event GetHASPLicencesLangVersionCompletedEventHandler GetHASPLicencesLangVersionCompleted;
        
        /// <remarks/>
        public event GetHASPLicencesLangVersionEmailOptionsCompletedEventHandler GetHASPLicencesLangVersionEmailOptionsCompleted;
        
        /// <remarks/>
        public event GetDeviceLicencesLangVersionCompletedEventHandler GetDeviceLicencesLangVersionCompleted;
        
        /// <remarks/>
        public event GetDeviceLicencesLangVersionEmailOptionsCompletedEventHandler GetDeviceLicencesLangVersionEmailOptionsCompleted;
        
        /// <remarks/>
        public event DeleteHASPLicencesCompletedEventHandler DeleteHASPLicencesCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dalnerix.pl/cdn/GetLicences", RequestNamespace="http://www.dalnerix.pl/cdn/", ResponseNamespace="http://www.dalnerix.pl/cdn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLicences(int idKlienta, int pin, string nrSerKlucza, string hashMD5, string guid) {
            object[] results = this.Invoke("GetLicences", new object[] {
                        idKlienta,
                        pin,
                        nrSerKlucza,
                        hashMD5,
                        guid});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetLicencesAsync(int idKlienta, int pin, string nrSerKlucza, string hashMD5, string guid) {
            this.GetLicencesAsync(idKlienta, pin, nrSerKlucza, hashMD5, guid, null);
        }
        
        /// <remarks/>
        public void GetLicencesAsync(int idKlienta, int pin, string nrSerKlucza, string hashMD5, string guid, object userState) {
            if ((this.GetLicencesOperationCompleted == null)) {
                this.GetLicencesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLicencesOperationCompleted);
            }
            this.InvokeAsync("GetLicences", new object[] {
                        idKlienta,
                        pin,
                        nrSerKlucza,
                        hashMD5,
                        guid}, this.GetLicencesOperationCompleted, userState);
        }
        
        private void OnGetLicencesOperationCompleted(object arg) {
            if ((this.GetLicencesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLicencesCompleted(this, new GetLicencesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dalnerix.pl/cdn/GetHASPLicences", RequestNamespace="http://www.dalnerix.pl/cdn/", ResponseNamespace="http://www.dalnerix.pl/cdn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetHASPLicences(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid) {
            object[] results = this.Invoke("GetHASPLicences", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetHASPLicencesAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid) {
            this.GetHASPLicencesAsync(klientID, klientPIN, nrSeryjnyKlucza, token, tokenNazwaStacji, guid, null);
        }
        
        /// <remarks/>
        public void GetHASPLicencesAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, object userState) {
            if ((this.GetHASPLicencesOperationCompleted == null)) {
                this.GetHASPLicencesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHASPLicencesOperationCompleted);
            }
            this.InvokeAsync("GetHASPLicences", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid}, this.GetHASPLicencesOperationCompleted, userState);
        }
        
        private void OnGetHASPLicencesOperationCompleted(object arg) {
            if ((this.GetHASPLicencesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHASPLicencesCompleted(this, new GetHASPLicencesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dalnerix.pl/cdn/GetHASPLicencesLang", RequestNamespace="http://www.dalnerix.pl/cdn/", ResponseNamespace="http://www.dalnerix.pl/cdn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetHASPLicencesLang(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string jezyk) {
            object[] results = this.Invoke("GetHASPLicencesLang", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid,
                        jezyk});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetHASPLicencesLangAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string jezyk) {
            this.GetHASPLicencesLangAsync(klientID, klientPIN, nrSeryjnyKlucza, token, tokenNazwaStacji, guid, jezyk, null);
        }
        
        /// <remarks/>
        public void GetHASPLicencesLangAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string jezyk, object userState) {
            if ((this.GetHASPLicencesLangOperationCompleted == null)) {
                this.GetHASPLicencesLangOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHASPLicencesLangOperationCompleted);
            }
            this.InvokeAsync("GetHASPLicencesLang", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid,
                        jezyk}, this.GetHASPLicencesLangOperationCompleted, userState);
        }
        
        private void OnGetHASPLicencesLangOperationCompleted(object arg) {
            if ((this.GetHASPLicencesLangCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHASPLicencesLangCompleted(this, new GetHASPLicencesLangCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dalnerix.pl/cdn/GetDeviceLicencesLang", RequestNamespace="http://www.dalnerix.pl/cdn/", ResponseNamespace="http://www.dalnerix.pl/cdn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDeviceLicencesLang(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string modul, string urzadzenie, string jezyk) {
            object[] results = this.Invoke("GetDeviceLicencesLang", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid,
                        modul,
                        urzadzenie,
                        jezyk});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDeviceLicencesLangAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string modul, string urzadzenie, string jezyk) {
            this.GetDeviceLicencesLangAsync(klientID, klientPIN, nrSeryjnyKlucza, token, tokenNazwaStacji, guid, modul, urzadzenie, jezyk, null);
        }
        
        /// <remarks/>
        public void GetDeviceLicencesLangAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string modul, string urzadzenie, string jezyk, object userState) {
            if ((this.GetDeviceLicencesLangOperationCompleted == null)) {
                this.GetDeviceLicencesLangOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeviceLicencesLangOperationCompleted);
            }
            this.InvokeAsync("GetDeviceLicencesLang", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid,
                        modul,
                        urzadzenie,
                        jezyk}, this.GetDeviceLicencesLangOperationCompleted, userState);
        }
        
        private void OnGetDeviceLicencesLangOperationCompleted(object arg) {
            if ((this.GetDeviceLicencesLangCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeviceLicencesLangCompleted(this, new GetDeviceLicencesLangCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dalnerix.pl/cdn/GetHASPLicencesLangVersion", RequestNamespace="http://www.dalnerix.pl/cdn/", ResponseNamespace="http://www.dalnerix.pl/cdn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetHASPLicencesLangVersion(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string jezyk, string wersja) {
            object[] results = this.Invoke("GetHASPLicencesLangVersion", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid,
                        jezyk,
                        wersja});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetHASPLicencesLangVersionAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string jezyk, string wersja) {
            this.GetHASPLicencesLangVersionAsync(klientID, klientPIN, nrSeryjnyKlucza, token, tokenNazwaStacji, guid, jezyk, wersja, null);
        }
        
        /// <remarks/>
        public void GetHASPLicencesLangVersionAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string jezyk, string wersja, object userState) {
            if ((this.GetHASPLicencesLangVersionOperationCompleted == null)) {
                this.GetHASPLicencesLangVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHASPLicencesLangVersionOperationCompleted);
            }
            this.InvokeAsync("GetHASPLicencesLangVersion", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid,
                        jezyk,
                        wersja}, this.GetHASPLicencesLangVersionOperationCompleted, userState);
        }
        
        private void OnGetHASPLicencesLangVersionOperationCompleted(object arg) {
            if ((this.GetHASPLicencesLangVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHASPLicencesLangVersionCompleted(this, new GetHASPLicencesLangVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dalnerix.pl/cdn/GetHASPLicencesLangVersionEmailOptions", RequestNamespace="http://www.dalnerix.pl/cdn/", ResponseNamespace="http://www.dalnerix.pl/cdn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetHASPLicencesLangVersionEmailOptions(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string jezyk, string wersja, string email, int opcje) {
            object[] results = this.Invoke("GetHASPLicencesLangVersionEmailOptions", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid,
                        jezyk,
                        wersja,
                        email,
                        opcje});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetHASPLicencesLangVersionEmailOptionsAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string jezyk, string wersja, string email, int opcje) {
            this.GetHASPLicencesLangVersionEmailOptionsAsync(klientID, klientPIN, nrSeryjnyKlucza, token, tokenNazwaStacji, guid, jezyk, wersja, email, opcje, null);
        }
        
        /// <remarks/>
        public void GetHASPLicencesLangVersionEmailOptionsAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string jezyk, string wersja, string email, int opcje, object userState) {
            if ((this.GetHASPLicencesLangVersionEmailOptionsOperationCompleted == null)) {
                this.GetHASPLicencesLangVersionEmailOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHASPLicencesLangVersionEmailOptionsOperationCompleted);
            }
            this.InvokeAsync("GetHASPLicencesLangVersionEmailOptions", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid,
                        jezyk,
                        wersja,
                        email,
                        opcje}, this.GetHASPLicencesLangVersionEmailOptionsOperationCompleted, userState);
        }
        
        private void OnGetHASPLicencesLangVersionEmailOptionsOperationCompleted(object arg) {
            if ((this.GetHASPLicencesLangVersionEmailOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHASPLicencesLangVersionEmailOptionsCompleted(this, new GetHASPLicencesLangVersionEmailOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dalnerix.pl/cdn/GetDeviceLicencesLangVersion", RequestNamespace="http://www.dalnerix.pl/cdn/", ResponseNamespace="http://www.dalnerix.pl/cdn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDeviceLicencesLangVersion(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string modul, string urzadzenie, string jezyk, string wersja) {
            object[] results = this.Invoke("GetDeviceLicencesLangVersion", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid,
                        modul,
                        urzadzenie,
                        jezyk,
                        wersja});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDeviceLicencesLangVersionAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string modul, string urzadzenie, string jezyk, string wersja) {
            this.GetDeviceLicencesLangVersionAsync(klientID, klientPIN, nrSeryjnyKlucza, token, tokenNazwaStacji, guid, modul, urzadzenie, jezyk, wersja, null);
        }
        
        /// <remarks/>
        public void GetDeviceLicencesLangVersionAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string modul, string urzadzenie, string jezyk, string wersja, object userState) {
            if ((this.GetDeviceLicencesLangVersionOperationCompleted == null)) {
                this.GetDeviceLicencesLangVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeviceLicencesLangVersionOperationCompleted);
            }
            this.InvokeAsync("GetDeviceLicencesLangVersion", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid,
                        modul,
                        urzadzenie,
                        jezyk,
                        wersja}, this.GetDeviceLicencesLangVersionOperationCompleted, userState);
        }
        
        private void OnGetDeviceLicencesLangVersionOperationCompleted(object arg) {
            if ((this.GetDeviceLicencesLangVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeviceLicencesLangVersionCompleted(this, new GetDeviceLicencesLangVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dalnerix.pl/cdn/GetDeviceLicencesLangVersionEmailOptions", RequestNamespace="http://www.dalnerix.pl/cdn/", ResponseNamespace="http://www.dalnerix.pl/cdn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDeviceLicencesLangVersionEmailOptions(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string modul, string urzadzenie, string jezyk, string wersja, string email, int opcje) {
            object[] results = this.Invoke("GetDeviceLicencesLangVersionEmailOptions", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid,
                        modul,
                        urzadzenie,
                        jezyk,
                        wersja,
                        email,
                        opcje});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDeviceLicencesLangVersionEmailOptionsAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string modul, string urzadzenie, string jezyk, string wersja, string email, int opcje) {
            this.GetDeviceLicencesLangVersionEmailOptionsAsync(klientID, klientPIN, nrSeryjnyKlucza, token, tokenNazwaStacji, guid, modul, urzadzenie, jezyk, wersja, email, opcje, null);
        }
        
        /// <remarks/>
        public void GetDeviceLicencesLangVersionEmailOptionsAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, string modul, string urzadzenie, string jezyk, string wersja, string email, int opcje, object userState) {
            if ((this.GetDeviceLicencesLangVersionEmailOptionsOperationCompleted == null)) {
                this.GetDeviceLicencesLangVersionEmailOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeviceLicencesLangVersionEmailOptionsOperationCompleted);
            }
            this.InvokeAsync("GetDeviceLicencesLangVersionEmailOptions", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid,
                        modul,
                        urzadzenie,
                        jezyk,
                        wersja,
                        email,
                        opcje}, this.GetDeviceLicencesLangVersionEmailOptionsOperationCompleted, userState);
        }
        
        private void OnGetDeviceLicencesLangVersionEmailOptionsOperationCompleted(object arg) {
            if ((this.GetDeviceLicencesLangVersionEmailOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeviceLicencesLangVersionEmailOptionsCompleted(this, new GetDeviceLicencesLangVersionEmailOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dalnerix.pl/cdn/DeleteHASPLicences", RequestNamespace="http://www.dalnerix.pl/cdn/", ResponseNamespace="http://www.dalnerix.pl/cdn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteHASPLicences(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid) {
            object[] results = this.Invoke("DeleteHASPLicences", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteHASPLicencesAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid) {
            this.DeleteHASPLicencesAsync(klientID, klientPIN, nrSeryjnyKlucza, token, tokenNazwaStacji, guid, null);
        }
        
        /// <remarks/>
        public void DeleteHASPLicencesAsync(int klientID, int klientPIN, string nrSeryjnyKlucza, string token, string tokenNazwaStacji, string guid, object userState) {
            if ((this.DeleteHASPLicencesOperationCompleted == null)) {
                this.DeleteHASPLicencesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteHASPLicencesOperationCompleted);
            }
            this.InvokeAsync("DeleteHASPLicences", new object[] {
                        klientID,
                        klientPIN,
                        nrSeryjnyKlucza,
                        token,
                        tokenNazwaStacji,
                        guid}, this.DeleteHASPLicencesOperationCompleted, userState);
        }
        
        private void OnDeleteHASPLicencesOperationCompleted(object arg) {
            if ((this.DeleteHASPLicencesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteHASPLicencesCompleted(this, new DeleteHASPLicencesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetLicencesCompletedEventHandler(object sender, GetLicencesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetLicencesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLicencesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetHASPLicencesCompletedEventHandler(object sender, GetHASPLicencesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetHASPLicencesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetHASPLicencesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetHASPLicencesLangCompletedEventHandler(object sender, GetHASPLicencesLangCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetHASPLicencesLangCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetHASPLicencesLangCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetDeviceLicencesLangCompletedEventHandler(object sender, GetDeviceLicencesLangCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDeviceLicencesLangCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDeviceLicencesLangCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetHASPLicencesLangVersionCompletedEventHandler(object sender, GetHASPLicencesLangVersionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetHASPLicencesLangVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetHASPLicencesLangVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetHASPLicencesLangVersionEmailOptionsCompletedEventHandler(object sender, GetHASPLicencesLangVersionEmailOptionsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetHASPLicencesLangVersionEmailOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetHASPLicencesLangVersionEmailOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetDeviceLicencesLangVersionCompletedEventHandler(object sender, GetDeviceLicencesLangVersionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDeviceLicencesLangVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDeviceLicencesLangVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetDeviceLicencesLangVersionEmailOptionsCompletedEventHandler(object sender, GetDeviceLicencesLangVersionEmailOptionsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDeviceLicencesLangVersionEmailOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDeviceLicencesLangVersionEmailOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DeleteHASPLicencesCompletedEventHandler(object sender, DeleteHASPLicencesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeleteHASPLicencesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteHASPLicencesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
