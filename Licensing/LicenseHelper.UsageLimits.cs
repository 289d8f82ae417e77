/*
 * Enforces usage limits on a license through callbacks shaped like TimerCallback. One part sends a
 * random challenge to an activation proxy and renews a timestamp only when the decrypted reply
 * echoes that challenge. Other parts limit by expiry, run trigger, elapsed days and call count.
 * When a limit is hit, the code sets a LicenseStatus through XnpOYApChB7ndTl9gr.zbqrS7PXah(),
 * forwards a status by LicenseLocation, disposes the limiter's own timer, may show a message and
 * may schedule ShutdownScheduler. RunCountLimiter, DailyUsageLimiter and CallCountLimiter share
 * the lock KwiQMUJejp, and the first two bump each other's RunCount through their static Instance
 * fields.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Web.Services.Description;
using System.Web.Services.Discovery;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Management;
using System.Threading;
using System.Net.Sockets;
using System.CodeDom.Compiler;
using System.Diagnostics;
using IntelliLock.Licensing;
using aXBZqrImAD7AQ27lGs;

namespace Licensing
{
	internal partial class LicenseHelper : LicenseProvider
	{
        private partial class LicenseMonitor
        {
            /// <summary>
            /// If no reply has been accepted for more than mexeNuJH2v seconds, the floating-license
            /// timeout path runs instead of a request. A missing, short or mismatched reply leaves
            /// createdAt unchanged, so repeated failures reach that timeout. For example, with
            /// mexeNuJH2v = 60 and the last accepted reply 61 seconds ago, the timeout branch
            /// fires.
            /// </summary>
            internal void SendHeartbeat(object e)
            {
                if ((DateTime.Now - createdAt).TotalSeconds > (double)mexeNuJH2v)
                {
                    // Each location receives FloatingLicenseServerTimeout through its own method;
                    // a location that is neither HDD nor ExternalAssembly receives neither call.
                    if (XnpOYApChB7ndTl9gr.zbqrS7PXah().CsBfU3bGyW() == LicenseLocation.HDD)
                    {
                        XnpOYApChB7ndTl9gr.zbqrS7PXah().vZWfAE1eSA(LicenseStatus.FloatingLicenseServerTimeout);
                    }
                    if (XnpOYApChB7ndTl9gr.zbqrS7PXah().CsBfU3bGyW() == LicenseLocation.ExternalAssembly)
                    {
                        XnpOYApChB7ndTl9gr.zbqrS7PXah().SgnftN7Xmx(LicenseStatus.FloatingLicenseServerTimeout);
                    }
                    // After the status is set, TuneYONWie and WcWr5EOGoq run, and then
                    // CheckLicense re-evaluates licenseData. The return skips the network request
                    // entirely.
                    TuneYONWie();
                    XnpOYApChB7ndTl9gr.WcWr5EOGoq();
                    CheckLicense(licenseData);
                    return;
                }
                // Any exception here is swallowed, including network errors and bad padding during
                // decryption. Because createdAt is then not refreshed, each failure counts toward
                // the timeout.
                try
                {
					// The request is laid out as byte 0 = 1, bytes 1–8 clientId, bytes 9–16 the
					// nonce, bytes 17–32 the machineId Guid and bytes 33 onward licenseBlob. A
					// 100-byte blob gives a 133-byte request. Copying 8 bytes from the clientId
					// array requires clientId to be an 8-byte type.
					byte[] array = BitConverter.GetBytes(clientId);
                    // A fresh cryptographic nonce per call means only a reply produced for this
                    // exact request can match at the comparison below.
                    RandomNumberGenerator random = RandomNumberGenerator.Create();
                    byte[] array2 = new byte[8];
                    random.GetBytes(array2);
                    byte[] array3 = new byte[33 + licenseBlob.Length];
                    array3[0] = 1;
                    Array.Copy(array, 0, array3, 1, 8);
                    Array.Copy(array2, 0, array3, 9, 8);
                    Array.Copy(machineId.ToByteArray(), 0, array3, 17, 16);
                    Array.Copy(licenseBlob, 0, array3, 33, licenseBlob.Length);
                    ActivationProxy activationProxy = new ActivationProxy(V0yeWnGOPO);
                    byte[] array4 = activationProxy.Activate2(array3);
                    // A null reply, or one shorter than 8 bytes, is ignored without decrypting.
                    if (array4 != null && array4.Length >= 8)
                    {
                        byte[] array5 = new byte[0];
                        // The reply is decrypted in CBC mode with key sQ5QJXFBar and IV
                        // ExTQ4b9NB4. FlushFinalBlock must run before ToArray, or the last block
                        // and its padding are not yet in memoryStream.
                        SymmetricAlgorithm symmetricAlgorithm = zFNPB6mF8vUVynt9I1.CryptoHelper.PdOx9ftha();
                        symmetricAlgorithm.Mode = CipherMode.CBC;
                        ICryptoTransform transform = symmetricAlgorithm.CreateDecryptor(sQ5QJXFBar, ExTQ4b9NB4);
                        MemoryStream memoryStream = new MemoryStream();
                        CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
                        cryptoStream.Write(array4, 0, array4.Length);
                        cryptoStream.FlushFinalBlock();
                        array5 = memoryStream.ToArray();
                        memoryStream.Close();
                        cryptoStream.Close();
                        // The reply is accepted only if the plaintext is exactly 8 bytes and
                        // ou5FfVVnoy returns true for it against the nonce, with offsets 0 and
                        // length 8.
                        if (array5 != null && array5.Length == 8 && ou5FfVVnoy(array5, array2, 0, 0, 8))
                        {
                            // Refreshing createdAt pushes the timeout branch back by another
                            // mexeNuJH2v seconds.
                            createdAt = DateTime.Now;
                        }
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Shows the expiry outcome once, using the LicenseData and Assembly passed to the
        /// constructor.
        /// </summary>
        private class ExpiryNotifier
        {
            public ExpiryNotifier(LicenseData e, Assembly n)
            {
                assembly = n;
                options = e;
            }
            /// <summary>
            /// Disposes the timer if one was set and clears the static Instance, so code that tests
            /// Instance treats the notifier as gone.
            /// </summary>
            public void ReleaseTimer()
            {
                if (ExpiryTimer != null)
                {
                    ExpiryTimer.Dispose();
                }
                Instance = null;
            }
            /// <summary>
            /// The timer is disposed first so the callback does not repeat. A null ExpiryTimer
            /// throws here, and that exception is ignored.
            /// </summary>
            internal void ShowExpiredMessage(object e)
            {
                try
                {
                    ExpiryTimer.Dispose();
                }
                catch
                {
                }
                try
                {
                    // FullVersionExpired is chosen only when options is non-null and IsExpired.
                    // Every other case, including null options, gets EvaluationExpired.
                    if (options != null && options.IsExpired)
                    {
                        XnpOYApChB7ndTl9gr.zbqrS7PXah().X91f32pvW0(LicenseStatus.FullVersionExpired);
                    }
                    else
                    {
                        XnpOYApChB7ndTl9gr.zbqrS7PXah().X91f32pvW0(LicenseStatus.EvaluationExpired);
                    }
                    // The value of zlQfxsE2HD() goes to vZWfAE1eSA for HDD or to SgnftN7Xmx for
                    // ExternalAssembly, the same routing used by every limiter here.
                    if (XnpOYApChB7ndTl9gr.zbqrS7PXah().CsBfU3bGyW() == LicenseLocation.HDD)
                    {
                        XnpOYApChB7ndTl9gr.zbqrS7PXah().vZWfAE1eSA(XnpOYApChB7ndTl9gr.zbqrS7PXah().zlQfxsE2HD());
                    }
                    if (XnpOYApChB7ndTl9gr.zbqrS7PXah().CsBfU3bGyW() == LicenseLocation.ExternalAssembly)
                    {
                        XnpOYApChB7ndTl9gr.zbqrS7PXah().SgnftN7Xmx(XnpOYApChB7ndTl9gr.zbqrS7PXah().zlQfxsE2HD());
                    }
                    if (options.IsLogged)
                    {
                        // When sNOQwLE1As is set, the shutdown timer first fires after QwgQudv60Q
                        // milliseconds, with a 30000 ms period. OnShutdownTimer disposes it on its
                        // first tick.
                        if (sNOQwLE1As)
                        {
                            ShutdownScheduler.ShutdownTimer = new System.Threading.Timer(new TimerCallback(new ShutdownScheduler().OnShutdownTimer), null, QwgQudv60Q, 30000);
                        }
                        if (options.ShowNotice)
                        {
                            try
                            {
                                CNrFHYp947(Process.GetCurrentProcess().MainWindowHandle, false);
                            }
                            catch
                            {
                            }
                        }
                        // Notes is shown as given, with no placeholder replacement, unlike the
                        // messages of the count and day limiters.
                        string message = options.Notes;
                        ShowMessage(message);
                    }
                    if (options.ShowNotice)
                    {
                        try
                        {
                            eEjFT2OVyL(XcSFEupt7R(), 1);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
            /// <summary>
            /// Static, so one notifier is reachable at a time; ReleaseTimer sets it back to null.
            /// </summary>
            internal static ExpiryNotifier Instance;
            internal System.Threading.Timer ExpiryTimer;
            private LicenseData options;
            private Assembly assembly;
        }
        /// <summary>
        /// OnShutdownTimer disposes the static timer on its first tick, so the 30-second period
        /// never repeats. It then makes the same eEjFT2OVyL(XcSFEupt7R(), 1) call the notices use,
        /// ignoring any failure.
        /// </summary>
        private class ShutdownScheduler
        {
            internal void OnShutdownTimer(object e)
            {
                ShutdownTimer.Dispose();
                try
                {
                    eEjFT2OVyL(XcSFEupt7R(), 1);
                }
                catch
                {
                }
            }
            /// <summary>
            /// Static and overwritten by each scheduling call, so only the most recently created
            /// shutdown timer is referenced.
            /// </summary>
            internal static System.Threading.Timer ShutdownTimer;
        }
        private class RunCountLimiter
        {
            /// <summary>
            /// key and iv are first set to empty arrays and then replaced by p and q, so they end
            /// up holding whatever the caller passed.
            /// </summary>
            public RunCountLimiter(LicenseData e, SufEYDagdFdAwu6onK n, Type o, byte[] p, byte[] q)
            {
                key = new byte[0];
                iv = new byte[0];
                options = e;
                usageState = n;
                assemblyType = o;
                key = p;
                iv = q;
            }
            public void ReleaseTimer()
            {
                if (CheckTimer != null)
                {
                    CheckTimer.Dispose();
                }
                Instance = null;
            }
            internal void CheckRunLimit(object e)
            {
                lock (KwiQMUJejp)
                {
                    // The stored time only moves forward: if the clock reads earlier than
                    // usageState.mLums7OpB4, the stored value is kept and used in the IssueDate
                    // comparison below. Each forward move passes usageState to SmKFUSaBOZ.
                    if (DateTime.Compare(DateTime.Now, usageState.mLums7OpB4) >= 0)
                    {
                        usageState.mLums7OpB4 = DateTime.Now;
                        SmKFUSaBOZ(ref usageState, assemblyType, true);
                    }
                    if (usageState.mLums7OpB4 >= options.IssueDate)
                    {
                        // The DailyUsageLimiter instance's counter is bumped too, so RunCount in
                        // each limiter counts triggers from both.
                        if (DailyUsageLimiter.Instance != null)
                        {
                            DailyUsageLimiter.Instance.RunCount++;
                        }
                        RunCount++;
                        // With IsSecure, the branch runs only when RunCount equals RunLimit
                        // exactly; for example, RunLimit 3 fires on the third combined trigger.
                        // Without IsSecure, it runs on the first trigger.
                        if ((options.IsSecure && RunLimit == RunCount) || (!options.IsSecure && RunCount > 0))
                        {
                            try
                            {
                                if (options != null && options.IsExpired)
                                {
                                    XnpOYApChB7ndTl9gr.zbqrS7PXah().X91f32pvW0(LicenseStatus.FullVersionExpired);
                                }
                                else
                                {
                                    XnpOYApChB7ndTl9gr.zbqrS7PXah().X91f32pvW0(LicenseStatus.EvaluationExpired);
                                }
                                if (XnpOYApChB7ndTl9gr.zbqrS7PXah().CsBfU3bGyW() == LicenseLocation.HDD)
                                {
                                    XnpOYApChB7ndTl9gr.zbqrS7PXah().vZWfAE1eSA(XnpOYApChB7ndTl9gr.zbqrS7PXah().zlQfxsE2HD());
                                }
                                if (XnpOYApChB7ndTl9gr.zbqrS7PXah().CsBfU3bGyW() == LicenseLocation.ExternalAssembly)
                                {
                                    XnpOYApChB7ndTl9gr.zbqrS7PXah().SgnftN7Xmx(XnpOYApChB7ndTl9gr.zbqrS7PXah().zlQfxsE2HD());
                                }
                                // Disposing CheckTimer stops further checks once the limit has
                                // fired.
                                CheckTimer.Dispose();
                                if (options.IsPrivileged)
                                {
                                    // Region is a template: Krkm95eGFF becomes IssueDate and
                                    // wX0mcBgWMn becomes the current time, both formatted with
                                    // ToString's current culture.
                                    string message = options.Region;
                                    message = message.Replace(IedM3c34lDa0hs7G9Z.Krkm95eGFF, options.IssueDate.ToString());
                                    message = message.Replace(IedM3c34lDa0hs7G9Z.wX0mcBgWMn, DateTime.Now.ToString());
                                    // The shutdown timer is scheduled and CNrFHYp947 runs before
                                    // ShowMessage, so the countdown starts before the message
                                    // appears.
                                    if (options.ShowNotice)
                                    {
                                        if (sNOQwLE1As)
                                        {
                                            ShutdownScheduler.ShutdownTimer = new System.Threading.Timer(new TimerCallback(new ShutdownScheduler().OnShutdownTimer), null, QwgQudv60Q, 30000);
                                        }
                                        try
                                        {
                                            CNrFHYp947(Process.GetCurrentProcess().MainWindowHandle, false);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    ShowMessage(message);
                                }
                                if (options.ShowNotice)
                                {
                                    try
                                    {
                                        eEjFT2OVyL(XcSFEupt7R(), 1);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            internal static RunCountLimiter Instance;
            internal System.Threading.Timer CheckTimer;
            /// <summary>
            /// RunLimit is not assigned in this class; RunCount is incremented here and by
            /// DailyUsageLimiter.
            /// </summary>
            internal int RunLimit;
            internal int RunCount;
            private LicenseData options;
            private SufEYDagdFdAwu6onK usageState;
            private Type assemblyType;
            private byte[] key;
            private byte[] iv;
        }
        private class DailyUsageLimiter
        {
            public DailyUsageLimiter(LicenseData e, SufEYDagdFdAwu6onK n, Type o, byte[] p, byte[] q)
            {
                key = new byte[0];
                iv = new byte[0];
                options = e;
                usageState = n;
                assemblyType = o;
                key = p;
                iv = q;
            }
            public void ReleaseTimer()
            {
                if (CheckTimer != null)
                {
                    CheckTimer.Dispose();
                }
                Instance = null;
            }
            /// <summary>
            /// Counts elapsed whole days in usageState.pfORmwh7Wo, measured from the day stamp
            /// usageState.nTwmz62lkM, and fires once the count passes options.RetryCount.
            /// </summary>
            internal void CheckDayLimit(object e)
            {
                lock (KwiQMUJejp)
                {
                    int storedDays = usageState.pfORmwh7Wo;
                    // storedDays equals pfORmwh7Wo, so this test is true exactly when the
                    // whole-day distance to the stamp is nonzero. A stamp at today's midnight with
                    // the clock at 23:59 gives 0 and no update; one minute past the next midnight
                    // gives 1.
                    if (storedDays != usageState.pfORmwh7Wo + Math.Abs(DateTime.Now.Subtract(usageState.nTwmz62lkM).Days))
                    {
                        // Days are added only when the clock is later than the stamp. If the clock
                        // moved back, the count stays the same but the stamp is still reset. For
                        // example, a stamp on day 10 and now at day 13, 10:00 gives Days 3, so the
                        // count rises by 3 and the stamp becomes day 13 at midnight.
                        if (DateTime.Now.CompareTo(usageState.nTwmz62lkM) > 0)
                        {
                            usageState.pfORmwh7Wo += Math.Abs(DateTime.Now.Subtract(usageState.nTwmz62lkM).Days);
                        }
                        DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                        usageState.nTwmz62lkM = today;
                        // The new count goes to UT1flPNDkB, and then usageState goes to
                        // SmKFUSaBOZ.
                        XnpOYApChB7ndTl9gr.zbqrS7PXah().UT1flPNDkB(usageState.pfORmwh7Wo);
                        SmKFUSaBOZ(ref usageState, assemblyType, true);
                    }
                    // The comparison is strict: with RetryCount 30, the branch first runs when the
                    // count reaches 31.
                    if (usageState.pfORmwh7Wo > options.RetryCount)
                    {
                        // The RunCountLimiter instance's counter is bumped too, keeping both
                        // RunCount values in step.
                        if (RunCountLimiter.Instance != null)
                        {
                            RunCountLimiter.Instance.RunCount++;
                        }
                        RunCount++;
                        if ((options.IsSecure && RunLimit == RunCount) || (!options.IsSecure && RunCount > 0))
                        {
                            try
                            {
                                if (options != null && options.IsExpired)
                                {
                                    XnpOYApChB7ndTl9gr.zbqrS7PXah().X91f32pvW0(LicenseStatus.FullVersionExpired);
                                }
                                else
                                {
                                    XnpOYApChB7ndTl9gr.zbqrS7PXah().X91f32pvW0(LicenseStatus.EvaluationExpired);
                                }
                                if (XnpOYApChB7ndTl9gr.zbqrS7PXah().CsBfU3bGyW() == LicenseLocation.HDD)
                                {
                                    XnpOYApChB7ndTl9gr.zbqrS7PXah().vZWfAE1eSA(XnpOYApChB7ndTl9gr.zbqrS7PXah().zlQfxsE2HD());
                                }
                                if (XnpOYApChB7ndTl9gr.zbqrS7PXah().CsBfU3bGyW() == LicenseLocation.ExternalAssembly)
                                {
                                    XnpOYApChB7ndTl9gr.zbqrS7PXah().SgnftN7Xmx(XnpOYApChB7ndTl9gr.zbqrS7PXah().zlQfxsE2HD());
                                }
                                CheckTimer.Dispose();
                                if (options.IsTrusted)
                                {
                                    // This branch is reached only when used days exceed
                                    // RetryCount, so the difference is negative and is clamped to
                                    // 0.
                                    int num = options.RetryCount - usageState.pfORmwh7Wo;
                                    if (num < 0)
                                    {
                                        num = 0;
                                    }
                                    // In the Owner template, B0rmMnGKoj becomes the days used,
                                    // eG0myhqLyj the limit and e0qmTf1Xju the days remaining.
                                    string message = options.Owner;
                                    message = message.Replace(IedM3c34lDa0hs7G9Z.B0rmMnGKoj, usageState.pfORmwh7Wo.ToString());
                                    message = message.Replace(IedM3c34lDa0hs7G9Z.eG0myhqLyj, options.RetryCount.ToString());
                                    message = message.Replace(IedM3c34lDa0hs7G9Z.e0qmTf1Xju, num.ToString());
                                    if (options.ShowNotice)
                                    {
                                        if (sNOQwLE1As)
                                        {
                                            ShutdownScheduler.ShutdownTimer = new System.Threading.Timer(new TimerCallback(new ShutdownScheduler().OnShutdownTimer), null, QwgQudv60Q, 30000);
                                        }
                                        try
                                        {
                                            CNrFHYp947(Process.GetCurrentProcess().MainWindowHandle, false);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    ShowMessage(message);
                                }
                                if (options.ShowNotice)
                                {
                                    try
                                    {
                                        eEjFT2OVyL(XcSFEupt7R(), 1);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            internal static DailyUsageLimiter Instance;
            internal System.Threading.Timer CheckTimer;
            private LicenseData options;
            private SufEYDagdFdAwu6onK usageState;
            internal int RunLimit;
            internal int RunCount;
            private Type assemblyType;
            private byte[] key;
            private byte[] iv;
        }
        private class CallCountLimiter
        {
            private LicenseData options;
            private SufEYDagdFdAwu6onK usageState;
            private Type assemblyType;
            private byte[] key;
            private byte[] iv;
            public void ReleaseTimer()
            {
                if (CheckTimer != null)
                {
                    CheckTimer.Dispose();
                }
                Instance = null;
            }
            public CallCountLimiter(LicenseData e, SufEYDagdFdAwu6onK n, Type o, byte[] p, byte[] q)
            {
                key = new byte[0];
                iv = new byte[0];
                options = e;
                usageState = n;
                assemblyType = o;
                key = p;
                iv = q;
            }
            /// <summary>
            /// Every call adds one to usageState.rtYRQdPNdv, reports it to ilNLDV7OTn and passes
            /// the state to SmKFUSaBOZ before testing the limit. With Priority 5, the fifth call
            /// fires. Unlike the other two limiters, no RunCount is involved.
            /// </summary>
            internal void CheckRunCount(object e)
            {
                lock (KwiQMUJejp)
                {
                    usageState.rtYRQdPNdv++;
                    XnpOYApChB7ndTl9gr.zbqrS7PXah().ilNLDV7OTn(usageState.rtYRQdPNdv);
                    SmKFUSaBOZ(ref usageState, assemblyType, true);
                    if (usageState.rtYRQdPNdv >= options.Priority)
                    {
                        if (options != null && options.IsExpired)
                        {
                            XnpOYApChB7ndTl9gr.zbqrS7PXah().X91f32pvW0(LicenseStatus.FullVersionExpired);
                        }
                        else
                        {
                            XnpOYApChB7ndTl9gr.zbqrS7PXah().X91f32pvW0(LicenseStatus.EvaluationExpired);
                        }
                        if (XnpOYApChB7ndTl9gr.zbqrS7PXah().CsBfU3bGyW() == LicenseLocation.HDD)
                        {
                            XnpOYApChB7ndTl9gr.zbqrS7PXah().vZWfAE1eSA(XnpOYApChB7ndTl9gr.zbqrS7PXah().zlQfxsE2HD());
                        }
                        if (XnpOYApChB7ndTl9gr.zbqrS7PXah().CsBfU3bGyW() == LicenseLocation.ExternalAssembly)
                        {
                            XnpOYApChB7ndTl9gr.zbqrS7PXah().SgnftN7Xmx(XnpOYApChB7ndTl9gr.zbqrS7PXah().zlQfxsE2HD());
                        }
                        CheckTimer.Dispose();
                        if (options.IsEncrypted)
                        {
                            // The branch runs only when the count is at least Priority, so the
                            // remaining value computed here is clamped to 0.
                            int num = options.Priority - usageState.rtYRQdPNdv;
                            if (num < 0)
                            {
                                num = 0;
                            }
                            // In the Udoe8heyW2 template, R9UmOGVuAx becomes the call count,
                            // xoVm741Dwb the limit and QtKmE3lpRd the remaining calls.
                            string message = options.Udoe8heyW2;
                            message = message.Replace(IedM3c34lDa0hs7G9Z.R9UmOGVuAx, usageState.rtYRQdPNdv.ToString());
                            message = message.Replace(IedM3c34lDa0hs7G9Z.xoVm741Dwb, options.Priority.ToString());
                            message = message.Replace(IedM3c34lDa0hs7G9Z.QtKmE3lpRd, num.ToString());
                            if (options.ShowNotice)
                            {
                                if (sNOQwLE1As)
                                {
                                    ShutdownScheduler.ShutdownTimer = new System.Threading.Timer(new TimerCallback(new ShutdownScheduler().OnShutdownTimer), null, QwgQudv60Q, 30000);
                                }
                                try
                                {
                                    CNrFHYp947(Process.GetCurrentProcess().MainWindowHandle, false);
                                }
                                catch
                                {
                                }
                            }
                            ShowMessage(message);
                        }
                        if (options.ShowNotice)
                        {
                            try
                            {
                                eEjFT2OVyL(XcSFEupt7R(), 1);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            internal static CallCountLimiter Instance;
            internal System.Threading.Timer CheckTimer;
        }
        /// <summary>
        /// The attribute names LicenseHelper as the license provider for this class.
        /// </summary>
        [LicenseProvider(typeof(LicenseHelper))]
        private class LicenseValidator
        {
            private void ValidateLicense()
            {
                // LicenseManager.Validate throws a LicenseException when the provider for the
                // resolved type grants no valid license. The type comes from
                // e53w34m968awCm9P85taUZe(33554443).
                LicenseManager.Validate(Type.GetTypeFromHandle(cyiZQQLag33ktheupG.f5XQhTfY8Z2rxvJZTT.e53w34m968awCm9P85taUZe(33554443)));
            }
        }
        /// <summary>
        /// A minimal License that returns the key it was constructed with. Dispose is empty because
        /// it holds nothing to release.
        /// </summary>
        private class ProviderLicense : License
        {
            public ProviderLicense(object e, string n)
            {
                owner = e;
                licenseKey = n;
            }
            public override string LicenseKey
            {
                get
                {
                    return licenseKey;
                }
            }
            public override void Dispose()
            {
            }
            private object owner;
            private string licenseKey;
        }
        internal partial class RsaSignatureVerifier : RSA
        {
            /// <summary>
            /// keySize holds bytes, so the default of 256 matches what the other constructor
            /// computes for 2048 bits.
            /// </summary>
            public RsaSignatureVerifier()
            {
                keySize = 256;
            }
            /// <summary>
            /// Converts bits to bytes: 1024 gives 128. Integer division drops any remainder, so
            /// 1028 also gives 128.
            /// </summary>
            public RsaSignatureVerifier(int e)
            {
                keySize = e / 8;
            }
			private int keySize;
            /// <summary>
            /// The values 1 and 2 are the PKCS #1 v1.5 padding block types for signature and
            /// encryption blocks.
            /// </summary>
            private const int SignatureBlockType = 1;
			private const int EncryptionBlockType = 2;
			private static byte[] DefaultKeyData;
			/// <summary>
			/// These fields are the modulus, the public exponent, the primes, the CRT exponents,
			/// the CRT coefficient and the private exponent of an RSA key, each held as a KeyPart.
			/// </summary>
			private KeyPart modulus;
			private KeyPart exponent;
			private KeyPart primeP;
			private KeyPart primeQ;
			private KeyPart dp;
			private KeyPart dq;
			private KeyPart inverseQ;
			private KeyPart privateExponent;
        }
    }
}
