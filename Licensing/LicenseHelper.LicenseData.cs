using System;
using System.IO;
using System.Text;
using System.Timers;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Management;

namespace Licensing
{
	internal partial class LicenseHelper : LicenseProvider
	{
		private partial class LicenseMonitor
		{
			private int revision = 0;
			private DateTime createdAt;
			internal static LicenseMonitor Instance;
			internal System.Threading.Timer Timer;

			public void Release()
			{
				if (Timer != null) Timer.Dispose();
				Instance = null;
			}

			public LicenseMonitor(ulong product, byte[] productName, Guid hwid, int days, string email_id, int maxDistributions, LicenseData lSettings)
			{
				clientId = product;
				licenseBlob = productName;
				machineId = hwid;
				validDays = days;
				email = email_id;
				revision = maxDistributions;
				licenseData = lSettings;
				createdAt = DateTime.Now;
			}
			ulong clientId;
			byte[] licenseBlob;
			int validDays;
			string email;
			Guid machineId;
			LicenseData licenseData;
			private static void CheckLicense(LicenseData lSettings)
			{
				if (lSettings.ShowMessage)
				{
					string message = lSettings.Message;
					if (lSettings.ShowNotice)
					{
						if (sNOQwLE1As) ShutdownScheduler.rytoDg6U2I = new System.Threading.Timer(new TimerCallback(new ShutdownScheduler().OnShutdownTimer), null, QwgQudv60Q, 30000);
						try { CNrFHYp947(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle,false); }
						catch{}
					}
					ShowMessage(message);
				}
				if (lSettings.ShowNotice)
				{
					try { eEjFT2OVyL(XcSFEupt7R(),1); }
					catch{}
				}
			}
		}	

		private partial class LicenseData
		{
			internal bool LoadFromBytes(byte[] data)
			{
				try
				{
					MemoryStream ms = new MemoryStream(data);
					BinaryReader br = new BinaryReader(ms);
					ms.Position = 0;
					byte[] b0 = br.ReadBytes(br.ReadInt32());
					byte[] b1 = br.ReadBytes((int)(ms.Length - 4 - b0.Length));
					br.Close();
					string raw_data = Encoding.Unicode.GetString(b1, 0, b1.Length);
					Entries.Clear();
					Properties.Clear();
					string [] fields = raw_data.Split('|');
					for(int i = 0; i < fields.Length / 2; i++)
					{
						switch (fields[i * 2])
						{
							case "05":
								ShowBanner = ParseBool(fields[i * 2 + 1]);
								break;
							case "34":
								ShowSplash = ParseBool(fields[i * 2 + 1]);
								break;
							case "31":
								CompanyName = DecodeString(fields[i * 2 + 1]);
								break;
							case "03":
								AllowOffline = ParseBool(fields[i * 2 + 1]);
								break;
							case "08":
								KfgRULA6kw = ParseBool(fields[i * 2 + 1]);
								break;
							case "06":
								AllowExport = ParseBool(fields[i * 2 + 1]);
								break;
							case "02":
								EnableLogging = ParseBool(fields[i * 2 + 1]);
								break;
							case "24":
								wONRM1vyQQ = ParseBool(fields[i * 2 + 1]);
								break;
							case "15":
								EnableTelemetry = ParseBool(fields[i * 2 + 1]);
								break;
							case "21":
								IsNetworked = ParseBool(fields[i * 2 + 1]);
								break;
							case "39":
								IsSilent = ParseBool(fields[i * 2 + 1]);
								break;
							case "37":
								IsLocked = ParseBool(fields[i * 2 + 1]);
								break;
							case "30":
								IsExpired = ParseBool(fields[i * 2 + 1]);
								break;
							case "26":
								ProductName = DecodeString(fields[i * 2 + 1]);
								break;
							case "14":
								IsDemo = ParseBool(fields[i * 2 + 1]);
								break;
							case "09":
								IsBeta = ParseBool(fields[i * 2 + 1]);
								break;
							case "10":
								HasTrial = ParseBool(fields[i * 2 + 1]);
								break;
							case "36":
								IsPerpetual = ParseBool(fields[i * 2 + 1]);
								break;
							case "18":
								ContactEmail = DecodeString(fields[i * 2 + 1]);
								break;
							case "20":
								IsFloating = ParseBool(fields[i * 2 + 1]);
								break;
							case "28":
								MaxSeats = ParseInt(fields[i * 2 + 1]);
								break;
							case "32":
								LicenseKey2 = DecodeString(fields[i * 2 + 1]);
								break;
							case "27":
								GracePeriodDays = ParseInt(fields[i * 2 + 1]);
								break;
							case "35":
								WarnDaysBefore = ParseInt(fields[i * 2 + 1]);
								break;
							case "16":
								IsHidden = ParseBool(fields[i * 2 + 1]);
								break;
							case "17":
								IsReadOnly = ParseBool(fields[i * 2 + 1]);
								break;
							case "19":
								RetryCount = ParseInt(fields[i * 2 + 1]);
								break;
							case "11":
								NeedsRestart = ParseBool(fields[i * 2 + 1]);
								break;
							case "01":
								IssueDate = ParseDate(fields[i * 2 + 1]);
								break;
							case "12":
								IsSigned = ParseBool(fields[i * 2 + 1]);
								break;
							case "23":
								Version = ParseInt(fields[i * 2 + 1]);
								break;
							case "07":
								IsMultiUser = ParseBool(fields[i * 2 + 1]);
								break;
							case "22":
								Revision = ParseInt(fields[i * 2 + 1]);
								break;
							case "04":
								IsCached = ParseBool(fields[i * 2 + 1]);
								break;
							case "29":
								Priority = ParseInt(fields[i * 2 + 1]);
								break;
							case "25":
								IsVerified = ParseBool(fields[i * 2 + 1]);
								break;
							case "13":
								Build = ParseInt(fields[i * 2 + 1]);
								break;
							case "38":
								IsValid = ParseBool(fields[i * 2 + 1]);
								break;
							case "91":
								IsSecure = ParseBool(fields[i * 2 + 1]);
								break;
							case "90":
								IsAudited = ParseBool(fields[i * 2 + 1]);
								break;
							case "92":
								IsRegistered = ParseBool(fields[i * 2 + 1]);
								break;
							case "41":
								ShowNotice = ParseBool(fields[i * 2 + 1]);
								break;
							case "53":
								IsTimed = ParseBool(fields[i * 2 + 1]);
								break;
							case "46":
								IsTrusted = ParseBool(fields[i * 2 + 1]);
								break;
							case "47":
								IsPrivileged = ParseBool(fields[i * 2 + 1]);
								break;
							case "48":
								srteQRugbO = ParseBool(fields[i * 2 + 1]);
								break;
							case "51": 
								IsLogged = ParseBool(fields[i * 2 + 1]);
								break;
							case "49":  
								IsHashed = ParseBool(fields[i * 2 + 1]);
								break;
							case "50":  
								Ge7eeibyEP = ParseBool(fields[i * 2 + 1]);
								break;
							case "52":     
								IsEncrypted = ParseBool(fields[i * 2 + 1]);
								break;
							case "54":                                          
								IsMigrated = ParseBool(fields[i * 2 + 1]);
								break;
							case "55":
								lDdefa7ExB = ParseBool(fields[i * 2 + 1]);
								break;
							case "56":  
								IsDebug = ParseBool(fields[i * 2 + 1]);
								break;
							case "57":
								ShowMessage = ParseBool(fields[i * 2 + 1]);
								break;
							case "33":
								Owner = DecodeString(fields[i * 2 + 1]);
								break;
							case "58":
								Region = DecodeString(fields[i * 2 + 1]);
								break;
							case "59":
								Edition = DecodeString(fields[i * 2 + 1]);
								break;
							case "60":
								Platform = DecodeString(fields[i * 2 + 1]);
								break;
							case "61":
								MCwethncoY = DecodeString(fields[i * 2 + 1]);
								break;
							case "62":
								Udoe8heyW2 = DecodeString(fields[i * 2 + 1]);
								break;
							case "40":
								Tag = DecodeString(fields[i * 2 + 1]);
								break;
							case "63":
								REVeno70yO = DecodeString(fields[i * 2 + 1]);
								break;
							case "64":
								Message = DecodeString(fields[i * 2 + 1]);
								break;
							case "65":
								o2JedmEKKA = DecodeString(fields[i * 2 + 1]);
								break;
							case "66":
								Notes = DecodeString(fields[i * 2 + 1]);
								break;
							case "42":
								IsLegacy = ParseBool(fields[i * 2 + 1]); 
								break;
							case "43":
								Quota = ParseInt(fields[i * 2 + 1]);
								break;
							case "44":
								ServerAddress = DecodeString(fields[i * 2 + 1]);
								break;
							case "45":
								SupportUrl = DecodeString(fields[i * 2 + 1]);
								break;
							case "67":
								string[] pairs = DecodeString(fields[i * 2 + 1]).Split('|');
								for (int j = 0; j < pairs.Length / 2; j++) Properties.Add(pairs[j * 2].Replace("\u003F\u003F\u003F\u003F","HSOACC6011D01"), pairs[j * 2 + 1].Replace("\u003F\u003F\u003F\u003F","HSOACC6011D01"));
								break;
						}
					}
					if(IsReadOnly | NeedsRestart | IsSigned | IsMultiUser | IsCached | IsVerified)IsValid = false;
				}
				catch
				{
					return false;
				}
				return true;
			}
			internal bool ParseBool(string value)
			{
				if(value == "Tru")return true;
				return false;
			}
			internal int ParseInt(string value)
			{
				return(System.Convert.ToInt32(value));
			}
			internal string DecodeString(string base64String)
			{
				if (base64String.Length == 0) return "";
				byte[] bytes = System.Convert.FromBase64String(base64String);
				return Encoding.Unicode.GetString(bytes, 0, bytes.Length).Trim();
			}
			internal DateTime ParseDate(string text)
			{
				string year= text.Substring(0, 4);
				string month= text.Substring(4, 2);
				string day = text.Substring(6, 2);
 				return new System.DateTime(System.Convert.ToInt32(year), System.Convert.ToInt32(month), System.Convert.ToInt32(day));
			}
		}

		internal class ActivationProxy
		{
			private Object activator;

			public ActivationProxy(string url)
			{
				activator = new ActivationService(url);
			}

			public byte[] Activate2(byte[] license)
			{
				return((ActivationService)activator).Activate(license);
			}
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Web.Services.WebServiceBindingAttribute(Name="ActivationServiceSoap", Namespace="http://tempuri.org/")]
		internal class ActivationService : System.Web.Services.Protocols.SoapHttpClientProtocol
		{
			private System.Threading.SendOrPostCallback onActivateCompletedCallback;
			private ActivateCompletedHandler activateCompletedHandler;
			public ActivationService(string url){this.Url = url;}

			public event ActivateCompletedHandler ActivateCompleted {
				[MethodImpl(MethodImplOptions.Synchronized)]
				add {
					this.activateCompletedHandler += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					this.activateCompletedHandler -= value;
				}
			}
			
			[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Activate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
			[return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
			public byte[] Activate([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] license) {
				string q = "Activate";
				object[] outres = this.Invoke(q, new object[] { license });
				return ((byte[])(outres[0]));
			}

			public System.IAsyncResult BeginActivate(byte[] license, System.AsyncCallback callback, object asyncState) {
				string q = "Activate";
				return this.BeginInvoke(q, new object[] { license}, callback, asyncState);
			}
			
			public byte[] EndActivate(System.IAsyncResult asyncResult) {
				object[] results = this.EndInvoke(asyncResult);
				return ((byte[])(results[0]));
			}
			
			public void ActivateAsync(byte[] license) {
				this.ActivateAsync(license, null);
			}
			
			public void ActivateAsync(byte[] license, object userState) {
				if ((this.onActivateCompletedCallback == null)) {
					this.onActivateCompletedCallback = new System.Threading.SendOrPostCallback(this.OnActivateCompleted);
				}
				string q = "Activate";
				this.InvokeAsync(q, new object[] {license}, this.onActivateCompletedCallback, userState);
			}
			
			private void OnActivateCompleted(object arg) {
				if ((this.activateCompletedHandler != null)) {
					System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
					this.activateCompletedHandler(this, new ActivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}
			
			public void CancelActivateAsync(object userState) {
				base.CancelAsync(userState);
			}
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		internal class ActivateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
			
			private object[] results;
			
			internal ActivateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
					base(exception, cancelled, userState) {
				this.results = results;
			}
			
			public byte[] Result {
				get {
					base.RaiseExceptionIfNecessary();
					return ((byte[])(this.results[0]));
				}
			}
		}
	}
}
