using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using String = System.String;


namespace Licensing
{
    internal partial class ActivationLicenseProvider : LicenseProvider
    {

        private partial class LicenseSession
        {
            internal static LicenseSession Instance;
            internal System.Threading.Timer timer;

            ulong licenseId;
            byte[] licenseData;
            int sequenceNumber;
            string machineName;
            DateTime createdAt;
            Guid installId;
            int gracePeriod;
            LicenseDecoder decoder;

            internal static void ApplyLicenseState(LicenseDecoder License)
            {
                if (License.o4xsacVQ1o)
                {
                    String text = License.xJPESKv2Cu;
                    if (License.erjseY4me6)
                    {
                        if (GhT1jRhGpL)
                        {
                            ExpiryCallbackHost.H6CMGWQiFZ = new System.Threading.Timer(new ExpiryCallbackHost().MN3MCAg5xL, null, NVd1NhQfNs, 30000);
                        }
                        try
                        {
                            l4WSzuOprw(Process.GetCurrentProcess().MainWindowHandle, false);
                        }
                        catch { }
                    }
                    ShowMessage(text);
                }
                if (License.erjseY4me6)
                {
                    try
                    {
                        syCoSkfMTG(cgqoob1CAq(), 1);
                    }
                    catch { }
                }
            }
            public LicenseSession(ulong licenseId, byte[] licenseData, Guid installId, int sequenceNumber, String machineName, int gracePeriod, LicenseDecoder License)
            {
                Bootstrap.Initializer.SLV0fFIsptsZtjvFft17();

                this.licenseId = licenseId;
                this.licenseData = licenseData;
                this.installId = installId;
                this.sequenceNumber = sequenceNumber;
                this.machineName = machineName;
                this.gracePeriod = gracePeriod;
                decoder = License;

                createdAt = DateTime.Now;
            }

            public void StopTimer()
            {
                if (timer != null)
                {
                    timer.Dispose();
                }

                LicenseSession.Instance = null;
            }
        }

        internal partial class LicenseDecoder
        {
            internal static bool AlwaysValid()
            {
                return true;
            }
            internal static bool AlwaysInvalid()
            {
                return false;
            }

            internal bool Decode(Byte[] data)
            {
                try
                {
                    var memoryStream = new MemoryStream(data);
                    var binaryReader = new BinaryReader(memoryStream);

                    memoryStream.Position = 0;
                    var signature = binaryReader.ReadBytes(binaryReader.ReadInt32());
                    var payload = binaryReader.ReadBytes((int)(memoryStream.Length - 4 - signature.Length));

                    binaryReader.Close();

                    String text = Encoding.Unicode.GetString(payload, 0, payload.Length);

                    tXqfWHLS6V.Clear();
                    ytoEMYMY7j.Clear();

                    String[] fields = text.Split('|');

                    for (Int32 index = 0; index < fields.Length / 2; index++)
                    {
                        String key = fields[index * 2];
                        String value = fields[index * 2 + 1];

                        if (key == Strings.StringTable.ULUGnLrtrt(10692)) kEysSA1UhL = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(10736)) ly0soBSC3C = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(10770)) kHRs1PTlC8 = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(10812)) KhWsffAMPQ = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(10840)) IBPssCrE1w = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(10860)) X3AfznHq9a = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(10882)) BGjsC6wJmB = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(10904)) XJDsGt31uQ = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(10930)) HwusEKi17f = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(10958)) HQvsMGruBW = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(10968)) DHOscrV1FB = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(10978)) L7bsuPAIu8 = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(10990)) aLGsiQ9Vos = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(10998)) fP5sLvwU2r = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11022)) dJysk3SJCf = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11048)) k5asqcJUbt = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11074)) d9TswVpNUq = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11084)) qVEsgZUD41 = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11106)) j6LsPkRF97 = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11134)) kZPspHTZI7 = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11154)) OgCsO0lEqj = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11184)) vxcs4u7lvf = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11218)) FV5sBYZFPo = ParseInt(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11252)) fdNsThuZ6s = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11276)) n3asdeDp3K = ParseInt(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11320)) mJTsIqnwnR = ParseInt(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11352)) c4IsDlO953 = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11390)) BvksmPvIfG = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11422)) xrJsjNTCIr = ParseInt(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11466)) gwNsNeJgDZ = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11498)) ekUslRWUyG = ParseDate(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11542)) hKUs85XLV2 = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11566)) ToRsXokQxA = ParseInt(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11602)) rN9sbkSPlU = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11620)) cM4sUu9DuR = ParseInt(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11650)) r8Ms6EumZe = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11674)) YnCsY3xJ3A = ParseInt(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11710)) JOSsvPcMTM = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11732)) wu1sH66RaE = ParseInt(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11766)) nu9s2yXLa1 = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11782)) rPEsZISfTx = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11830)) nK3syLxJbK = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11884)) DNQs0cek3G = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11910)) erjseY4me6 = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11944)) ziusrfsphJ = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(11992)) kamsQavgOB = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12018)) On6snt0o4L = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12044)) WbssJ5DYDl = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12082)) kbns5c7Wox = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12128)) O37sKtvSSa = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12164)) GPZs9seR45 = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12194)) ypVsRUQbc2 = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12218)) al1sV4GbSX = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12258)) Ppkst1FfGn = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12298)) o4xsacVQ1o = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12342)) UQ5s3jXV4B = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12374)) wOgsFZxyLu = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12412)) UPQs72TBxP = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12450)) i8IsxU44E5 = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12500)) OuqsAZJ1Kw = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12558)) dgosh2DtZA = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12606)) lLHsWVIV28 = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12648)) mcNEC5KUnw = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12684)) QHoEGjD6pc = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12736)) xJPESKv2Cu = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12792)) P3DEo2DLCB = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12844)) rxysz67e39 = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12888)) pPkE1ro8OR = ParseBool(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12918)) sn9EfpgXLc = ParseInt(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(12962)) TAeEskp5sS = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(13006)) zjvEEKOiEc = DecodeText(value);
                        else if (key == Strings.StringTable.ULUGnLrtrt(13032))
                        {
                            var pairs = DecodeText(value).Split('|');
                            for (int i = 0; i < pairs.Length / 2; i++)
                            {
                                ytoEMYMY7j.Add(pairs[i * 2].Replace(Strings.StringTable.ULUGnLrtrt(13062), Strings.StringTable.ULUGnLrtrt(8068)), pairs[i * 2 + 1].Replace(Strings.StringTable.ULUGnLrtrt(13062), Strings.StringTable.ULUGnLrtrt(8068)));
                            }
                        }
                    }

                    if (BvksmPvIfG | gwNsNeJgDZ | hKUs85XLV2 | rN9sbkSPlU | r8Ms6EumZe | JOSsvPcMTM)
                    {
                        nu9s2yXLa1 = false;
                    }
                }
                catch
                {
                    return false;
                }

                return true;
            }
            internal bool ParseBool(String Input)
            {
                if (Input == Strings.StringTable.ULUGnLrtrt(4416))
                {
                    return true;
                }
                return false;
            }
            internal Int32 ParseInt(String Input)
            {
                return Convert.ToInt32(Input);
            }
            internal String DecodeText(String Input)
            {
                if (Input.Length > 0)
                {
                    Byte[] Output = Convert.FromBase64String(Input);
                    return Encoding.Unicode.GetString(Output, 0, Output.Length).Trim();
                }

                return "";
            }
            internal DateTime ParseDate(String Input)
            {
                String year = Input.Substring(0, 4);
                String month = Input.Substring(4, 2);
                String day = Input.Substring(6, 2);

                return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
        [System.Web.Services.WebServiceBindingAttribute(Name = "ActivationServiceSoap", Namespace = "http://tempuri.org/")]
        internal class ActivationSoapClient : System.Web.Services.Protocols.SoapHttpClientProtocol
        {
            private System.Threading.SendOrPostCallback activateCompletedCallback;
            private ActivateCompletedHandler activateCompletedHandler;
            public ActivationSoapClient(string Url)
            {
                Bootstrap.Initializer.SLV0fFIsptsZtjvFft17();
                this.Url = Url;
            }
            public event ActivateCompletedHandler ActivateCompleted
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    activateCompletedHandler += value;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    activateCompletedHandler -= value;
                }
            }
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Activate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
            public byte[] Activate([System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")] byte[] license)
            {
                object[] results = Invoke(Strings.StringTable.ULUGnLrtrt(13078), new object[] {
                    license});
                return ((byte[])(results[0]));
            }
            public System.IAsyncResult BeginActivate(byte[] license, System.AsyncCallback callback, object asyncState)
            {
                return BeginInvoke(Strings.StringTable.ULUGnLrtrt(13078), new object[] {
                    license}, callback, asyncState);
            }
            public byte[] EndActivate(System.IAsyncResult asyncResult)
            {
                object[] results = EndInvoke(asyncResult);
                return ((byte[])(results[0]));
            }
            public void ActivateAsync(byte[] license)
            {
                ActivateAsyncWithState(license, null);
            }
            public void ActivateAsyncWithState(byte[] license, object userState)
            {
                if ((activateCompletedCallback == null))
                {
                    activateCompletedCallback = new System.Threading.SendOrPostCallback(OnActivateOperationCompleted);
                }
                InvokeAsync(Strings.StringTable.ULUGnLrtrt(13078), new object[] {
                        license}, activateCompletedCallback, userState);
            }
            private void OnActivateOperationCompleted(object arg)
            {
                if ((activateCompletedHandler != null))
                {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    activateCompletedHandler(this, new ActivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            public void CancelActivateAsync(object userState)
            {
                CancelAsync(userState);
            }
        }
        [System.Diagnostics.DebuggerStepThrough()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
        internal class ActivateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
        {
            private object[] results;
            internal ActivateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                    base(exception, cancelled, userState)
            {
                Bootstrap.Initializer.SLV0fFIsptsZtjvFft17();
                this.results = results;
            }

            public byte[] GetResult()
            {
                RaiseExceptionIfNecessary();
                return ((byte[])(results[0]));
            }
        }

        internal class LicenseActivator
        {
            private object activationClient;

            public LicenseActivator(string url)
            {
                Bootstrap.Initializer.SLV0fFIsptsZtjvFft17();

                activationClient = new ActivationSoapClient(url);
            }

            public byte[] Activate2(byte[] license)
            {
                return ((ActivationSoapClient)activationClient).Activate(license);
            }
        }
    }


}
