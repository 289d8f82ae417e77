/*
 * Gathers small static helpers that take their arguments as object, cast them to a concrete
 * framework or library type and make one call or property access on it, plus a nested class of
 * static string fields. The helpers keep no state of their own. State lives in the objects passed
 * in, such as a SortedList, an ArrayList, a Hashtable enumerator, a crypto stream or an
 * eop3YpdY7cWeityEY3 instance. Callers must keep the order those objects require, for example
 * advancing an enumerator before reading it, or flushing a crypto stream before copying its
 * buffer. A wrong argument type fails with InvalidCastException at the cast.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Diagnostics;
using Licensing;
using ecjEN8FkTx2w1S29qo;
using IntelliLock.Licensing;

namespace Licensing
{
	[DesignTimeVisible(false)]
	internal partial class DecryptingLicenseProvider : LicenseProvider
	{
		internal partial class LicenseStrings
		{
			/// <summary>
			/// Each construction first calls Runtime2.Initializer.SLV0fFIsptsZtjvFft17. The fields
			/// below are static, so all instances share them and this constructor neither sets nor
			/// resets them.
			/// </summary>
			public LicenseStrings()
			{
				Runtime2.Initializer.SLV0fFIsptsZtjvFft17();
			}
			/// <summary>
			/// None of these static strings is assigned in this class, so each reads as null until
			/// something assigns it.
			/// </summary>
			internal static string HeaderKey;
			internal static string AuthBlockName;
			internal static string CustomerIdKey;
			internal static string FeatureKey;
			internal static string CompanyName;
			internal static string ModuleKey;
			internal static string PurchasedKey;
			internal static string ActivationUrl;
			internal static string StartDateKey;
			internal static string EndDateKey;
			internal static string LicenseTypeTag;
			internal static string ConfigFileName;
			internal static string EditionTag;
			internal static string CipherName;
			internal static string ErrorMessage;
			internal static string UpgradeKey;
			internal static string RegistryPath;
			internal static string ChecksumKey;
			internal static string FeatureListKey;
			internal static string EmailKey;
			internal static string DefaultSettingName;
			internal static string ProcessNameText;
			internal static string DomainNameText;
			internal static string ActivationKey;
			internal static string ResourceNameText;
			internal static string PaddingText;
			internal static string CounterName;
			internal static string QuantityKey;
			internal static string RetryName;
			internal static string ExtensionName;
			internal static string ExpiryDateKey;
			internal static string EncodingName;
			internal static string SaltText;
			internal static string ExpiryCheckKey;
		}

		#region Module functions
		/// <summary>
		/// The key and IV lengths must suit the algorithm, or a CryptographicException is thrown.
		/// The transform takes the algorithm's Mode and padding as they are now, so call
		/// SetCipherMode before this, not after.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDecryptor2(object e, object n, object o)
		{
			return ((SymmetricAlgorithm)e).CreateDecryptor((byte[])n, (byte[])o);
		}
		/// <summary>
		/// Decodes p bytes starting at index o. For a 10-byte array, o=4 with p=6 is accepted, but
		/// o=4 with p=7 throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetString2(object e, object n, int o, int p)
		{
			return ((System.Text.Encoding)e).GetString((byte[])n, o, p);
		}
		/// <summary>
		/// Returns the zero-based position of the first match, or -1 when there is none.
		/// string.IndexOf(string) compares culture-sensitively, and an empty n yields 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int IndexOfString(object e, object n)
		{
			return ((string)e).IndexOf((string)n);
		}
		/// <summary>
		/// Closing the BinaryReader also closes the stream it wraps, unless the reader was created
		/// with leaveOpen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object e)
		{
			((BinaryReader)e).Close();
		}
		/// <summary>
		/// Passes the byte array to LicenseState.TryVerify and returns its result unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsValidLicenseBlock(object e, object n)
		{
			return ((LicenseState)e).TryVerify((byte[])n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAuthenticBlock(object e, object n)
		{
			return ((LicenseState)e).eAUuSkNsA((byte[])n);
		}
		/// <summary>
		/// Reads four bytes as a little-endian Int32 and advances by four. If fewer than four bytes
		/// remain, it throws EndOfStreamException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadInt(object e)
		{
			return ((BinaryReader)e).ReadInt32();
		}
		/// <summary>
		/// The indexer adds the key or replaces the value already stored under it. AddSortedEntry
		/// instead throws ArgumentException on a duplicate key. A null key throws
		/// ArgumentNullException in both.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSortedValue(object e, object n, object o)
		{
			((SortedList)e)[n] = o;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetActiveLicense()
		{
			return e6TfCmSnlrCZBgWbOM.ej6wd3Gn28bjZ4Ne3H.e6fMXOecm();
		}
		/// <summary>
		/// This setter and the similar ones below cast e to eop3YpdY7cWeityEY3 and pass the value
		/// straight through. Their effect depends wholly on the member they call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLicenseLocation(object e, LicenseLocation n)
		{
			((eop3YpdY7cWeityEY3)e).eLXrBk1qe(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLicenseStatus(object e, LicenseStatus n)
		{
			((eop3YpdY7cWeityEY3)e).erJ0lun2s(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void NotifyLicenseStatus(object e, LicenseStatus n)
		{
			((eop3YpdY7cWeityEY3)e).eHy5U6wLg(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyLicenseStatus(object e, LicenseStatus n)
		{
			((eop3YpdY7cWeityEY3)e).eOw7U4AKp(n);
		}
		/// <summary>
		/// Reads the mode of the context passed in. GetLicenseUsageMode reads LicenseManager's
		/// current mode instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static LicenseUsageMode GetUsageMode(object e)
		{
			return ((LicenseContext)e).UsageMode;
		}
		/// <summary>
		/// The base LicenseContext returns null here. Only a context that overrides it can return a
		/// key saved for type n in assembly o.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSavedLicenseKey2(object e, System.Type n, object o)
		{
			return ((LicenseContext)e).GetSavedLicenseKey(n, (System.Reflection.Assembly)o);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentDomain()
		{
			return System.AppDomain.CurrentDomain;
		}
		/// <summary>
		/// Returns a snapshot of the assemblies loaded so far. Any assembly loaded later is not in
		/// the array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblies2(object e)
		{
			return ((System.AppDomain)e).GetAssemblies();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStringByKey(object e)
		{
			return eGcXh40Zb((string)e);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveFirstString(object e)
		{
			return elmjfUQqm((string)e);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveSecondString(object e)
		{
			return eAUuSkNsA((string)e);
		}
		/// <summary>
		/// The base LicenseContext ignores this call, so the key is kept only by a context that
		/// overrides it. o must be a string or null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSavedLicenseKey2(object e, System.Type n, object o)
		{
			((LicenseContext)e).SetSavedLicenseKey(n, (string)o);
		}
		/// <summary>
		/// n is the start index and o is a length, not an end index. For "license", n=2 and o=3
		/// give "cen". If n+o passes the end, ArgumentOutOfRangeException is thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSubstring(object e, int n, int o)
		{
			return ((string)e).Substring(n, o);
		}
		/// <summary>
		/// Compares by value, ordinally, and accepts nulls. null against null gives false, and null
		/// against "" gives true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNotEqualString(object e, object n)
		{
			return (string)e != (string)n;
		}
		/// <summary>
		/// The six booleans go to eX9Fhegr2 in the same order. They all share one type, so the
		/// compiler cannot catch two arguments swapped at a call site.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BuildFlags(bool e, bool n, bool o, bool p, bool q, bool r)
		{
			return eX9Fhegr2(e, n, o, p, q, r);
		}
		/// <summary>
		/// The enumerator starts before the first entry. MoveNextEntry must return true before
		/// GetDictionaryKey or GetDictionaryValue is used, or they throw InvalidOperationException.
		/// Changing the Hashtable during the loop invalidates the enumerator, and entry order is
		/// not defined.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHashtableEnumerator(object e)
		{
			return ((Hashtable)e).GetEnumerator();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDictionaryKey(object e)
		{
			return ((System.Collections.IDictionaryEnumerator)e).Key;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDictionaryValue(object e)
		{
			return ((System.Collections.IDictionaryEnumerator)e).Value;
		}
		/// <summary>
		/// Returns false once the entries run out, and keeps returning false after that.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNextEntry(object e)
		{
			return ((System.Collections.IEnumerator)e).MoveNext();
		}
		/// <summary>
		/// Overwrites every element with pseudo-random values. An empty array is left unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillRandomBytes(object e, object n)
		{
			((System.Random)e).NextBytes((byte[])n);
		}
		/// <summary>
		/// Copies q elements from e at index n into o at index p. Overlapping ranges within one
		/// array are copied correctly, and a range past either end throws ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CopyArray(object e, int n, object o, int p, int q)
		{
			Array.Copy((Array)e, n, (Array)o, p, q);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveBlock(object e, object n)
		{
			return ((eUcT1JqP4XApF81S8s)e).elmjfUQqm((byte[])n);
		}
		/// <summary>
		/// Encodes o bytes starting at n. Each group of up to 3 bytes becomes 4 characters, padded
		/// with '=', so o=4 gives 8 characters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToBase64Segment(object e, int n, int o)
		{
			return System.Convert.ToBase64String((byte[])e, n, o);
		}
		/// <summary>
		/// GetCallingAssembly reports the assembly of the method that called the current one, which
		/// here is whoever called this helper. NoInlining keeps this frame, so inlining cannot move
		/// the answer one caller up.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCallingAssembly()
		{
			return System.Reflection.Assembly.GetCallingAssembly();
		}
		/// <summary>
		/// Two references to the same loaded assembly compare equal, so this gives false for them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNotSameAssembly(object e, object n)
		{
			return (System.Reflection.Assembly)e != (System.Reflection.Assembly)n;
		}
		/// <summary>
		/// Returns the index the item was stored at, so adding to a list of three items returns 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddToList(object e, object n)
		{
			return ((ArrayList)e).Add(n);
		}
		/// <summary>
		/// Returns null when the process was not started from a managed executable, for example
		/// under some unmanaged hosts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEntryAssembly()
		{
			return System.Reflection.Assembly.GetEntryAssembly();
		}
		/// <summary>
		/// Returns the assembly that holds this helper, whichever assembly calls it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExecutingAssembly()
		{
			return System.Reflection.Assembly.GetExecutingAssembly();
		}
		/// <summary>
		/// Replaces every occurrence, compared ordinally. An empty n throws ArgumentException, and
		/// a null o removes the matches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object e, object n, object o)
		{
			return ((string)e).Replace((string)n, (string)o);
		}
		/// <summary>
		/// n must lie in 0..Count-1, or ArgumentOutOfRangeException is thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListItem(object e, int n)
		{
			return ((ArrayList)e)[n];
		}
		/// <summary>
		/// Returns an empty array for an assembly with no embedded resources.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceNames(object e)
		{
			return ((System.Reflection.Assembly)e).GetManifestResourceNames();
		}
		/// <summary>
		/// Uses the current culture, so the result can differ between cultures, for example with
		/// the Turkish dotted and dotless i.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToUpperText(object e)
		{
			return ((string)e).ToUpper();
		}
		/// <summary>
		/// Returns how many bytes were actually read. This can be fewer than p even before the end,
		/// and 0 means end of stream, so a caller that needs exactly p bytes must loop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadStream(object e, object n, int o, int p)
		{
			return ((System.IO.Stream)e).Read((byte[])n, o, p);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListCount(object e)
		{
			return ((ArrayList)e).Count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultValue()
		{
			return edbmlRb0j();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBaseDirectory(object e)
		{
			return ((System.AppDomain)e).BaseDirectory;
		}
		/// <summary>
		/// Returns false instead of throwing for null, empty or malformed paths, and for paths the
		/// caller may not see.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DirectoryExists(object e)
		{
			return System.IO.Directory.Exists((string)e);
		}
		/// <summary>
		/// Searches from the start using Equals and returns -1 when the item is absent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int IndexOfInList(object e, object n)
		{
			return ((ArrayList)e).IndexOf(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSetupInformation(object e)
		{
			return ((System.AppDomain)e).SetupInformation;
		}
		/// <summary>
		/// Can be null, or hold several semicolon-separated folders relative to the base directory.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPrivateBinPath(object e)
		{
			return ((AppDomainSetup)e).PrivateBinPath;
		}
		/// <summary>
		/// Returns null for a name the domain holds no data under.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDomainData(object e, object n)
		{
			return ((System.AppDomain)e).GetData((string)n);
		}
		/// <summary>
		/// Matches wildcard n in the top directory only and returns paths prefixed with e. A
		/// missing directory throws DirectoryNotFoundException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFilesInDirectory(object e, object n)
		{
			return System.IO.Directory.GetFiles((string)e, (string)n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLicenseContext()
		{
			return System.ComponentModel.LicenseManager.CurrentContext;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static LicenseUsageMode GetLicenseUsageMode()
		{
			return System.ComponentModel.LicenseManager.UsageMode;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyLicenseBytes(object e)
		{
			e6TfCmSnlrCZBgWbOM.ej6wd3Gn28bjZ4Ne3H.erJ0lun2s((byte[])e);
		}
		/// <summary>
		/// Each call returns a new Process object for the current process, and it holds an OS
		/// handle until disposed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentProcess2()
		{
			return System.Diagnostics.Process.GetCurrentProcess();
		}
		/// <summary>
		/// IntPtr.Zero when the process has no visible main window, as in a console or service
		/// process.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetMainWindowHandle(object e)
		{
			return ((System.Diagnostics.Process)e).MainWindowHandle;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisplayMessage(object e)
		{
			ShowMessage((string)e);
		}
		/// <summary>
		/// Local time, so it moves with time zone and daylight saving changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetCurrentTime()
		{
			return System.DateTime.Now;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static LicenseLocation GetLicenseLocation(object e)
		{
			return ((eop3YpdY7cWeityEY3)e).eorGwopTB();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static LicenseStatus GetLicenseStatus(object e)
		{
			return ((eop3YpdY7cWeityEY3)e).ekbOlGAZE();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTrialFlag(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).eH0OsJ3bRu(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetExtraFlag(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).eL1Z9D0ot(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRetryCount(object e, int n)
		{
			((eop3YpdY7cWeityEY3)e).elB4nNqjx(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGraceDays(object e, int n)
		{
			((eop3YpdY7cWeityEY3)e).enAd2N4y5(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetActivated(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).etyP35B3H(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetExpiryDate(object e, DateTime n)
		{
			((eop3YpdY7cWeityEY3)e).eZElmSd3e(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetValidFlag(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).eg9wE2WMq(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUsageCount(object e, int n)
		{
			((eop3YpdY7cWeityEY3)e).eDVulqgHP(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMaxUsers(object e, int n)
		{
			((eop3YpdY7cWeityEY3)e).eIGtPlNcf(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowedFlag(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).eBccrvY2T(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLevel(object e, int n)
		{
			((eop3YpdY7cWeityEY3)e).epFAI4qOM(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPeriod(object e, int n)
		{
			((eop3YpdY7cWeityEY3)e).eEdxJgPkW(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEnabledFlag(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).eUHOIN8mDS(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetIntervalValue(object e, int n)
		{
			((eop3YpdY7cWeityEY3)e).erpDpywdk(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRequiredFlag(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).eV83pMCc0(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLimitValue(object e, int n)
		{
			((eop3YpdY7cWeityEY3)e).eo7SUKtlo(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLicenseObject(object e)
		{
			return ((eop3YpdY7cWeityEY3)e).eIjOjvFhY6();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearSortedList(object e)
		{
			((SortedList)e).Clear();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddSortedEntry(object e, object n, object o)
		{
			((SortedList)e).Add(n, o);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetOptionFlag(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).eoNjsEftk(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProductName(object e, object n)
		{
			((eop3YpdY7cWeityEY3)e).e95mHdUIn((string)n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCompanyName(object e, object n)
		{
			((eop3YpdY7cWeityEY3)e).evKOWpkl6j((string)n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowOffline(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).e0sO8DdDQt(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoRenew(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).eMuONsDJTl(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStrict(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).ehKOJt8qSM(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShowWarning(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).e1eOqLuD4g(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLogging(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).eKBOC2rxBN(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTelemetry(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).em7Oph27tK(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetVerbose(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).eYlOhbV33k(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRetryLimit(object e, int n)
		{
			((eop3YpdY7cWeityEY3)e).eDuO1xlhAD(n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCheckOnline(object e, bool n)
		{
			((eop3YpdY7cWeityEY3)e).erNOFjhRt6(n);
		}
		/// <summary>
		/// This helper and the three after it each call a parameterless elmjfUQqm on a different
		/// type. Passing one helper an object meant for another throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeFirstAction(object e)
		{
			((ePo8vkoiMie2pTWHFJ)e).elmjfUQqm();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeSecondAction(object e)
		{
			((eI7v9fMOPLfweaTrs4)e).elmjfUQqm();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeThirdAction(object e)
		{
			((eCscqDtNRgttLLYgXl)e).elmjfUQqm();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeFourthAction(object e)
		{
			((eeLZMOkvdHbRLJ6PrO)e).elmjfUQqm();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProcessName(object e)
		{
			return ((System.Diagnostics.Process)e).ProcessName;
		}
		/// <summary>
		/// Takes the name without the .exe extension, as ProcessName gives it. An unmatched name
		/// yields an empty array, and the current process appears in its own results.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProcessesByName(object e)
		{
			return System.Diagnostics.Process.GetProcessesByName((string)e);
		}
		/// <summary>
		/// -5 gives 5, but int.MinValue throws OverflowException, because +2147483648 does not fit
		/// in an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AbsoluteValue(int e)
		{
			return Math.Abs(e);
		}
		/// <summary>
		/// Returns a negative, zero or positive value from the ticks alone. Kind is ignored, so a
		/// local and a UTC value for the same instant can compare unequal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareDates(DateTime e, DateTime n)
		{
			return DateTime.Compare(e, n);
		}
		/// <summary>
		/// Also compares ticks only, so equal tick counts give true whatever their Kind.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAfterOrEqual(DateTime e, DateTime n)
		{
			return e >= n;
		}
		/// <summary>
		/// Returns a constant and, unlike most helpers here, has no NoInlining attribute.
		/// </summary>
		internal static bool AlwaysTrue()
		{
			return true;
		}
		internal static bool AlwaysFalse()
		{
			return false;
		}
		/// <summary>
		/// Must be set before CreateEncryptor2 or CreateDecryptor2. A mode the algorithm does not
		/// support throws CryptographicException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCipherMode(object e, CipherMode n)
		{
			((SymmetricAlgorithm)e).Mode = n;
		}
		/// <summary>
		/// To get the data back, the matching decryptor needs the same key, IV, mode and padding as
		/// this encryptor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateEncryptor2(object e, object n, object o)
		{
			return ((SymmetricAlgorithm)e).CreateEncryptor((byte[])n, (byte[])o);
		}
		/// <summary>
		/// UTF-16 little-endian, two bytes per character here, so "ab" encodes to 4 bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUnicodeEncoding()
		{
			return System.Text.Encoding.Unicode;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBytesOf(object e, object n)
		{
			return ((System.Text.Encoding)e).GetBytes((string)n);
		}
		/// <summary>
		/// Writes p bytes of n, starting at offset o. On a CryptoStream, a partial block stays
		/// buffered until FlushFinalBlock.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteBytes(object e, object n, int o, int p)
		{
			((System.IO.Stream)e).Write((byte[])n, o, p);
		}
		/// <summary>
		/// Call this after the last WriteBytes and before ToByteArray on the wrapped MemoryStream.
		/// With a 16-byte block and PKCS7 padding, 20 written bytes become 32 bytes of output only
		/// after this call; before it, only 16 have reached the buffer. Calling it twice throws
		/// NotSupportedException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FlushCryptoStream(object e)
		{
			((CryptoStream)e).FlushFinalBlock();
		}
		/// <summary>
		/// Copies the written bytes into a new array, and this still works after the stream has
		/// been closed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToByteArray(object e)
		{
			return ((System.IO.MemoryStream)e).ToArray();
		}
		/// <summary>
		/// Closing a CryptoStream flushes the final block if that has not been done, and closes the
		/// stream it wraps.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object e)
		{
			((System.IO.Stream)e).Close();
		}
		/// <summary>
		/// An empty array yields an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToBase64String(object e)
		{
			return System.Convert.ToBase64String((byte[])e);
		}
		/// <summary>
		/// Returns a constant with no NoInlining attribute, like AlwaysTrue.
		/// </summary>
		internal static bool IsEnabledByDefault()
		{
			return true;
		}
		internal static bool IsDisabledByDefault()
		{
			return false;
		}
		#endregion
	}
}
