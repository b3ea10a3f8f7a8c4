/*
 * Calls each exported job of the module once and prints its HRESULT, error message and the values
 * it produced, on ordinary and on empty input. A single native string, message, is shared by every
 * call; Report prints it and then clears it, so each call begins with an empty message. The same
 * ids set is passed to every fulfillment query and read back after each one. The offline file is
 * deleted, written by the online job, overwritten by saveFulfillments, read back and finally
 * deleted.
 */
using System;
using System.IO;
using System.Net;
using clm_win32.services.sap;
using State = clm_win32.Entitlement.fulfillmentstate_t;

namespace clm_win32.Example
{
    // Plays the module's native caller: calls each job once against the stand-ins and prints what came back.
    internal static unsafe class Program
    {
        /// <summary>
        /// Prints the call, its HRESULT as eight hex digits, the module's message and the caller's
        /// summary. Clearing message afterwards keeps a later call that leaves it untouched from
        /// showing an old text.
        /// </summary>
        private static void Report(string call, int hr, std.p* message, string values)
        {
            Console.WriteLine("{0}\n    hr 0x{1:X8}, message \"{2}\"\n    {3}", call, hr, Native.Text(message), values);
            Module1.clearString(message);
        }

        private static int Main()
        {
            // The native arguments are built once and reused by every call below.
            std.p* message = Module1.newString("");
            sbyte* url = Native.Chars(Native.LicenseServiceUrl);
            sbyte* credential = Native.Chars("licensee:secret");
            sbyte* entitlement = Native.Chars("ENT-1");
            std.hx* ids = Native.NewSet();
            string path = Path.Combine(Path.GetTempPath(), "clm_win32-example.offline");
            clm_win32.OfflineFile* file = Native.NewOfflineFile(path);
            _SYSTEMTIME time;
            int hr;

            // TakeLocalTime returns 0 when SetLocalTime was not asked for a time since the last
            // take. The report therefore shows whether updateSystemTime tried to set the clock,
            // and prints DateTime.Now beside it for comparison.
            hr = Module1.updateSystemTime(Native.Chars("127.0.0.1"), 0u, message);
            Report("updateSystemTime(\"127.0.0.1\", 0)", hr, message, Native.TakeLocalTime(&time) == 0 ? "the clock was not set" :
                string.Format("SetLocalTime asked for {0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}.{6:D3}; this machine's time {7:yyyy-MM-dd HH:mm:ss.fff}",
                    time.wYear, time.wMonth, time.wDay, time.wHour, time.wMinute, time.wSecond, time.wMilliseconds, DateTime.Now));
            // Repeats the call with an empty server name to show the result for that input.
            hr = Module1.updateSystemTime(Native.Chars(""), 0u, message);
            Report("updateSystemTime(\"\", 0)", hr, message, "an empty server name");

            // 5000 is the request timeout. A null proxy means none is set, because
            // queryFulfillments sets a proxy only for a non-empty string.
            hr = Module1.getActiveFulfillments(url, credential, 5000, null, entitlement, ids, message);
            Report("getActiveFulfillments(ENT-1)", hr, message, "fulfillment IDs [" + string.Join(", ", Native.Ids(ids)) + "]");
            // The filter is a two-element activatable vector built by NewActivatables, carrying
            // ACT-1 and ACT-2 as activation IDs.
            hr = Module1.getUnfulfilledFulfillments(url, credential, 5000, null, entitlement, Native.NewActivatables("ACT-1", "ACT-2"), ids, message);
            Report("getUnfulfilledFulfillments(ENT-1, filter ACT-1, ACT-2)", hr, message, "fulfillment IDs [" + string.Join(", ", Native.Ids(ids)) + "]");

            // Deleting the file first lets File.Exists afterwards tell whether this job wrote it.
            File.Delete(path);
            hr = Module1.getActiveFulfillmentsToFile(url, credential, 5000, null, entitlement, file, message);
            Report("getActiveFulfillmentsToFile(ENT-1, " + path + ")", hr, message, "offline file written: " + File.Exists(path));

            // Saves two active records directly, without the service, under the active section
            // with ENT-1 as key. writeOfflineFile replaces an existing ENT-1 line and otherwise
            // adds one to the section.
            hr = Module1.saveFulfillments(file, Module1.activeFulfillmentsSection, entitlement, Native.Response(Native.Record("FUL-100", State.FULFILLMENT_STATE_ACTIVE, "ACT-1"), Native.Record("FUL-101", State.FULFILLMENT_STATE_ACTIVE, "ACT-2")), message);
            // Each line of the file is cut to 40 characters plus an ellipsis, since entry lines
            // hold long base64 data.
            Report("saved FUL-100, FUL-101 for ENT-1 in " + path, hr, message, "offline file: " + string.Join(" | ", Array.ConvertAll(File.ReadAllLines(path), line => line.Length > 40 ? line.Substring(0, 40) + "..." : line)));
            // Reads the saved entry back, so the printed IDs come from the file and not from the
            // service.
            hr = Module1.getActiveFulfillmentsOffline(file, entitlement, ids, message);
            Report("getActiveFulfillmentsOffline(ENT-1)", hr, message, "fulfillment IDs [" + string.Join(", ", Native.Ids(ids)) + "]");
            File.Delete(path);

            // svc is filled through its address. The report reads back its URL, timeout, user,
            // pre-authentication and proxy to show what the call set from its arguments.
            ZFNOCLMService svc = null;
            hr = Module1.createSapService(Native.Chars("http://127.0.0.1:18732/sap/zfnoclm"), Native.Chars("sapuser:sappass"), 7000, Native.Chars("127.0.0.1;3128;puser;ppass"), &svc);
            WebProxy proxy = (WebProxy)svc.Proxy;
            Report("createSapService(\"http://127.0.0.1:18732/sap/zfnoclm\", \"sapuser:sappass\", 7000, \"127.0.0.1;3128;puser;ppass\")", hr, message,
                string.Format("url {0}, timeout {1}, user {2}, pre-authenticate {3}, proxy {4} as {5}", svc.Url, svc.Timeout, ((NetworkCredential)svc.Credentials).UserName,
                    svc.PreAuthenticate, proxy.Address, proxy.Credentials.GetCredential(proxy.Address, "Basic").UserName));
            // Repeats the call with an empty credential and a null proxy; only hr and message are
            // reported.
            hr = Module1.createSapService(Native.Chars("http://127.0.0.1:18732/sap/zfnoclm"), Native.Chars(""), 7000, null, &svc);
            Report("createSapService(..., \"\", ...)", hr, message, "an empty credential");

            // The warning object is built by hand as 160 bytes with a string at +132. setWarning
            // fills that string with the text, and the report reads the HRESULT back from +128.
            clm_win32.Log.EventViewerLogWarningGuard* warning = (clm_win32.Log.EventViewerLogWarningGuard*)Module1.@new(160u);
            Module1.constructString((std.p*)((nint)warning + 132));
            Module1.setWarning(warning, unchecked((int)0x80004005), Native.Chars("The licence service refused the query."));
            // The guard's only field, at +0, points to the string stream, so guardWrite writes
            // into that stream. The two writes differ in their last flag.
            std.bn* stream = Module1.constructStringStream((std.bn*)Module1.@new(32u), 2, 0);
            clm_win32.Log.EventViewerLogWarningGuard.guard* guard = (clm_win32.Log.EventViewerLogWarningGuard.guard*)Module1.@new(4u);
            *(int*)guard = (int)stream;
            Module1.guardWrite(guard, Native.Chars("Warning 0x80004005"), false);
            Module1.guardWrite(guard, Module1.stringCStr((std.p*)((nint)warning + 132)), true);
            // stringStreamGet copies the stream's text into a newly allocated 28-byte string.
            // Newlines are escaped so the report stays on one line.
            std.p* text = Module1.stringStreamGet(stream, (std.p*)Module1.@new(28u));
            Report("setWarning(0x80004005, ...) and guardWrite twice", *(int*)((nint)warning + 128), (std.p*)((nint)warning + 132), "stream \"" + Native.Text(text).Replace("\n", "\\n") + "\"");
            Module1.destroyStringStream(stream);
            return 0;
        }
    }
}
