/*
 * Declares the constants, shared static state and Win32 imports of a LicenseProvider subclass that
 * the DesignTimeVisible attribute keeps out of designer views. Static fields hold values shared by
 * every instance. The per-instance UInt32 fields hold one file handle and its size, offset and
 * read and write counts, matching the types the kernel32 file imports below take.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Collections;

namespace Licensing
{
	[DesignTimeVisible(false)]
	internal partial class DecryptingLicenseProvider : System.ComponentModel.LicenseProvider
	{
		/// <summary>
		/// Multiplying a non-negative Int32 by this maps it into [0, 1); Int32.MaxValue times it is
		/// just under 1.0. The +1.0 is added in double, so the sum cannot overflow the integer
		/// type.
		/// </summary>
		private const double InvTwoPow31=(double)1.0/(System.Int32.MaxValue+1.0);
		/// <summary>
		/// Same scaling for the full UInt32 range, dividing by 2^32.
		/// </summary>
		private const double InvTwoPow32=(double)1.0/(System.UInt32.MaxValue+1.0);
		private const System.UInt32 HashSeedA=0x32378FC7;
		private const System.UInt32 HashSeedB=0xD55F8767;
		private const System.UInt32 HashSeedC=0x104AA1AD;
		/// <summary>
		/// These match the Win32 GENERIC_WRITE, GENERIC_READ, FILE_SHARE_READ and FILE_SHARE_WRITE
		/// values, and access or share values can be ORed together.
		/// </summary>
		private const System.UInt32 GenericWriteAccess=0x40000000;
		private const System.UInt32 GenericReadAccess=0x80000000;
		private const System.UInt32 ShareReadFlag=0x1;
		private const System.UInt32 ShareWriteFlag=0x2;
		/// <summary>
		/// These match the Win32 creation dispositions CREATE_NEW through OPEN_ALWAYS; they are
		/// exclusive choices, not bit flags.
		/// </summary>
		private const System.UInt32 CreateNewDisposition=0x1;
		private const System.UInt32 CreateAlwaysDisposition=0x2;
		private const System.UInt32 OpenExistingDisposition=0x3;
		private const System.UInt32 OpenAlwaysDisposition=0x4;
		/// <summary>
		/// Both lock objects start null, and a lock statement on null throws ArgumentNullException,
		/// so they must be assigned before use.
		/// </summary>
		internal static object SyncRoot=null;
		internal static object ResourceLock=null;
		/// <summary>
		/// SortedList keeps its keys in order and throws on Add of a duplicate key.
		/// </summary>
		private static System.Collections.SortedList cachedKeys=null;
		private static System.Collections.SortedList cachedValues=null;
		private static bool isActivated=false;
		private static bool isValidated=false;
		internal static byte[] fileBuffer=null;
		/// <summary>
		/// These are per instance, unlike the static fields; fileHandle is UInt32 to fit the
		/// UInt32-returning CreateFile overload and the ReadFile, WriteFile, GetFileSize and
		/// CloseHandle signatures.
		/// </summary>
		System.UInt32 bytesRead=0;
		System.UInt32 bytesWritten=0;
		System.UInt32 fileSize=0;
		System.UInt32 fileHandle=0;
		System.UInt32 fileOffset=0;
		internal static byte[] headerBytes=null;
		internal static byte[] keyBytes=null;
		internal static string ProductName=null;
		private static string productKey=null;
		internal static string ProductVersion=null;
		internal static string productCode=null;
		private static string machineId=null;
		private static bool isRegistered=false;
		private static string licenseKey=null;
		private static bool isTrial=false;
		private static string userName=null;
		private static bool isExpired=false;
		private static string contactEmail=null;
		private static bool isOnline=false;
		private static string macAddress=null;
		private static bool isLocked=false;
		private static string serverUrl=null;
		private static bool isVerified=false;
		private static string activationCode=null;
		private static bool isDirty=false;
		[DllImport("user32.dll")]
		internal static extern bool EnableWindow(System.IntPtr windowHandle,bool enable);
		/// <summary>
		/// Returns the number of characters copied; nSize must not exceed the StringBuilder
		/// capacity.
		/// </summary>
		[DllImport ("kernel32.dll", SetLastError=true)]
		public static extern UInt32 GetModuleFileName ([In]IntPtr hModule, [Out]StringBuilder lpFilename, [In][MarshalAs (UnmanagedType.U4)] Int32 nSize);
		[DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		internal static extern bool TerminateProcess(System.IntPtr processHandle,int exitCode);
		/// <summary>
		/// Returns a pseudo-handle for the current process that needs no closing; passing it to
		/// TerminateProcess ends this process.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		internal static extern System.IntPtr GetCurrentProcess();
		/// <summary>
		/// Returns the low 32 bits of the size; the high part is written through fileSizeHigh only
		/// when that pointer is not null.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError=true)]
		private static extern System.UInt32 GetFileSize(System.UInt32 fileHandle,System.IntPtr fileSizeHigh);
		/// <summary>
		/// A nonzero return means success; the count actually read comes back through
		/// numberOfBytesRead and can be less than requested at end of file.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError=true)]
		private static extern System.UInt32 ReadFile(System.UInt32 fileHandle,byte[] buffer,System.UInt32 numberOfBytesToRead,ref System.UInt32 numberOfBytesRead,System.IntPtr overlapped);
		[DllImport("kernel32.dll", SetLastError=true)]
		private static extern System.UInt32 CreateFile(string fileName,System.UInt32 desiredAccess,System.UInt32 shareMode,System.IntPtr securityAttributes,System.UInt32 creationDisposition,System.UInt32 flagsAndAttributes,System.IntPtr templateFile);
		/// <summary>
		/// C# picks this overload when the share, disposition and flags arguments are Int32, and it
		/// does not record the last error.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		private static extern System.IntPtr CreateFile(string fileName,System.UInt32 desiredAccess,System.Int32 shareMode,System.IntPtr securityAttributes,System.Int32 creationDisposition,System.Int32 flagsAndAttributes,System.IntPtr templateFile);
		[DllImport("kernel32.dll", SetLastError=true)]
		private static extern bool WriteFile(System.UInt32 fileHandle,byte[] buffer,System.UInt32 numberOfBytesToWrite,ref System.UInt32 numberOfBytesWritten,System.IntPtr overlapped);
		[DllImport("kernel32.dll", SetLastError=true)]
		private static extern bool CloseHandle(System.UInt32 handle);
		[DllImport("iphlpapi.dll", CharSet=CharSet.Ansi)]
		internal static extern int GetAdaptersInfo(System.IntPtr adapterInfo,ref long bufferLength);
	}

}
