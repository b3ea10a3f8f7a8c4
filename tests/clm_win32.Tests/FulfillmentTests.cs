/*
 * Drives Module1's fulfillment functions end to end: the online queries against a local licence
 * server that refuses them, the parsing of a response into id sets, and the offline file that
 * saves responses by entitlement and reads them back. Online results are checked through the
 * HRESULT, the text written to the message string and the id set, which must stay empty whenever a
 * call fails. Offline tests use a fresh random temporary path, so no earlier file can satisfy a
 * lookup.
 */
using System.IO;
using clm_win32.services.flexnet.LicenseService;
using clm_win32.Example;
using Xunit;
using State = clm_win32.Entitlement.fulfillmentstate_t;

namespace clm_win32.Tests
{
    // Against the licence-service stand-in on 127.0.0.1 (stubs/with-servers), which refuses every query.
    public unsafe class FulfillmentTests
    {
        /// <summary>
        /// The message must name the operation, the entitlement, the queried state and the user
        /// part of the credential, so that each query's failure can be told apart.
        /// </summary>
        private static void AssertRefused(int hr, std.p* message, string state, std.hx* ids)
        {
            string text = Native.Text(message);
            Assert.True(hr < 0);
            Assert.Contains("getFulfillmentsQuery for entitlement ENT-1", text);
            Assert.Contains(state, text);
            Assert.Contains("user licensee", text);
            Assert.Empty(Native.Ids(ids));
        }

        [Fact]
        public void OnlineQueriesAreRefused()
        {
            sbyte* url = Native.Chars(Native.LicenseServiceUrl);
            sbyte* credential = Native.Chars("licensee:secret");
            sbyte* entitlement = Native.Chars("ENT-1");
            std.hx* ids = Native.NewSet();
            std.p* message = Module1.newString("");

            // The same ids and message are reused for all three calls. The Contains checks pass
            // whether the message is replaced or appended to, so they do not tell which.
            AssertRefused(Module1.getActiveFulfillments(url, credential, 5000, null, entitlement, ids, message), message, "FULFILLMENT_STATE_ACTIVE", ids);
            AssertRefused(Module1.getObsoleteFulfillments(url, credential, 5000, null, entitlement, ids, message), message, "FULFILLMENT_STATE_OBSOLETE", ids);
            // The unfulfilled query also takes an activatable list, here with two ids.
            AssertRefused(Module1.getUnfulfilledFulfillments(url, credential, 5000, null, entitlement, Native.NewActivatables("ACT-1", "ACT-2"), ids, message), message, "FULFILLMENT_STATE_UNFULFILLED", ids);

            // An empty URL and each malformed credential (no colon, an empty password, an empty
            // user) must return the same failure code.
            Assert.Equal(-2147024809, Module1.getActiveFulfillments(Native.Chars(""), credential, 5000, null, entitlement, ids, message));
            foreach (string bad in new[] { "licensee", "licensee:", ":secret" })
            {
                Assert.Equal(-2147024809, Module1.getActiveFulfillments(url, Native.Chars(bad), 5000, null, entitlement, ids, message));
            }
        }

        [Fact]
        public void RefusedQueriesWriteNoOfflineFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            clm_win32.OfflineFile* file = Native.NewOfflineFile(path);
            std.p* message = Module1.newString("");

            AssertRefused(Module1.getActiveFulfillmentsToFile(Native.Chars(Native.LicenseServiceUrl), Native.Chars("licensee:secret"), 5000, null, Native.Chars("ENT-1"), file, message), message, "FULFILLMENT_STATE_ACTIVE", Native.NewSet());
            AssertRefused(Module1.getObsoleteFulfillmentsToFile(Native.Chars(Native.LicenseServiceUrl), Native.Chars("licensee:secret"), 5000, null, Native.Chars("ENT-1"), file, message), message, "FULFILLMENT_STATE_OBSOLETE", Native.NewSet());
            // Because the path is random and new, its absence shows that neither refused query
            // created the file, not even an empty one.
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void CollectsTheIdsOfTheRecordsThatPass()
        {
            getFulfillmentsQueryResponseType rsp = Native.Response(Native.Record("F1", State.FULFILLMENT_STATE_ACTIVE, "A1"), Native.Record("F2", State.FULFILLMENT_STATE_OBSOLETE, "A2"), Native.Record("F3", State.FULFILLMENT_STATE_ACTIVE, "A3"));
            std.hx* all = Native.NewSet();
            std.hx* current = Native.NewSet();
            std.hx* filtered = Native.NewSet();
            std.hx* filter = Native.NewSet();
            foreach (string id in new[] { "A1", "A2" })
            {
                Module1.setInsert((std.ht*)filter, Module1.newString(id));
            }

            // With three records, F1 active/A1, F2 obsolete/A2 and F3 active/A3: no filter keeps
            // all three; the true flag keeps only the active F1 and F3; and the filter {A1, A2}
            // matches activation ids and keeps F1 and F2.
            Assert.Equal(0, Module1.collectFulfillmentIds(rsp, false, null, all));
            Assert.Equal(new[] { "F1", "F2", "F3" }, Native.Ids(all));
            Assert.Equal(0, Module1.collectFulfillmentIds(rsp, true, null, current));
            Assert.Equal(new[] { "F1", "F3" }, Native.Ids(current));
            Assert.Equal(0, Module1.collectFulfillmentIds(rsp, false, filter, filtered));
            Assert.Equal(new[] { "F1", "F2" }, Native.Ids(filtered));
            // A record with no fulfillment id, a response with no records, and one whose
            // responseData is null each fail; the last two share one code, distinct from the
            // first.
            Assert.Equal(-2147467261, Module1.collectFulfillmentIds(Native.Response(Native.Record(null, State.FULFILLMENT_STATE_ACTIVE, "A4")), false, null, all));
            Assert.Equal(-1878983661, Module1.collectFulfillmentIds(Native.Response(), false, null, all));
            Assert.Equal(-1878983661, Module1.collectFulfillmentIds(new getFulfillmentsQueryResponseType(), false, null, all));
        }

        [Fact]
        public void OfflineFileReturnsWhatWasSaved()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            clm_win32.OfflineFile* file = Native.NewOfflineFile(path);
            std.p* message = Module1.newString("");
            std.hx* active = Native.NewSet();
            std.hx* obsolete = Native.NewSet();

            // Three saves go into one file: two sections for ENT-1 and an active entry for ENT-2.
            // Reading ENT-1 back checks that later saves leave earlier entries and other sections
            // intact.
            Assert.Equal(0, Module1.saveFulfillments(file, Module1.activeFulfillmentsSection, Native.Chars("ENT-1"), Native.Response(Native.Record("F1", State.FULFILLMENT_STATE_ACTIVE, "A1"), Native.Record("F2", State.FULFILLMENT_STATE_ACTIVE, "A2")), message));
            Assert.Equal(0, Module1.saveFulfillments(file, Module1.obsoleteFulfillmentsSection, Native.Chars("ENT-1"), Native.Response(Native.Record("F9", State.FULFILLMENT_STATE_OBSOLETE, "A9")), message));
            Assert.Equal(0, Module1.saveFulfillments(file, Module1.activeFulfillmentsSection, Native.Chars("ENT-2"), Native.Response(Native.Record("F5", State.FULFILLMENT_STATE_ACTIVE, "A5")), message));

            Assert.Equal(0, Module1.getActiveFulfillmentsOffline(file, Native.Chars("ENT-1"), active, message));
            Assert.Equal(new[] { "F1", "F2" }, Native.Ids(active));
            Assert.Equal(0, Module1.getObsoleteFulfillmentsOffline(file, Native.Chars("ENT-1"), obsolete, message));
            Assert.Equal(new[] { "F9" }, Native.Ids(obsolete));
            File.Delete(path);
        }

        [Fact]
        public void OfflineFileWithoutTheEntitlementFails()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            clm_win32.OfflineFile* file = Native.NewOfflineFile(path);
            std.p* message = Module1.newString("");
            std.hx* ids = Native.NewSet();

            // A file that does not exist yet fails with its path in the message.
            Assert.True(Module1.getActiveFulfillmentsOffline(file, Native.Chars("ENT-1"), ids, message) < 0);
            Assert.Contains(path, Native.Text(message));
            Assert.Equal(0, Module1.saveFulfillments(file, Module1.activeFulfillmentsSection, Native.Chars("ENT-2"), Native.Response(Native.Record("F5", State.FULFILLMENT_STATE_ACTIVE, "A5")), message));
            Assert.True(Module1.getActiveFulfillmentsOffline(file, Native.Chars("ENT-1"), ids, message) < 0);
            Assert.Contains("ENT-1", Native.Text(message));
            // ENT-2 was saved only to the active section, so the obsolete lookup fails.
            Assert.True(Module1.getObsoleteFulfillmentsOffline(file, Native.Chars("ENT-2"), ids, message) < 0);
            // An ENT-3 entry is appended by hand in the file's name=value line form. The reader
            // must reject its value rather than produce ids, and ids, shared by every failing call
            // above, must still be empty.
            File.AppendAllText(path, "ENT-3=bm90IGEgcmVzcG9uc2U=\n");
            Assert.True(Module1.getActiveFulfillmentsOffline(file, Native.Chars("ENT-3"), ids, message) < 0);
            Assert.Empty(Native.Ids(ids));
            File.Delete(path);
        }
    }
}
