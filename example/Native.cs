/*
 * Helpers that turn managed values into the native arguments the module's exports take, and read
 * native results back. Strings are copied into unmanaged ANSI memory; sets and an activatable
 * vector are built with the module's own allocator and construction functions, so the module can
 * work on them and later free them like its own. The set helper walks a native set with the
 * module's iterator functions. Record and Response build the managed query response that the
 * offline-save path serializes.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using clm_win32.services.flexnet.LicenseService;

namespace clm_win32.Example
{
    // What the module's native callers did: strings, sets and vectors in the arena, built with the module's own functions.
    internal static unsafe class Native
    {
        /// <summary>
        /// Licence-service URL that Program passes to the online fulfillment queries.
        /// </summary>
        internal const string LicenseServiceUrl = "http://127.0.0.1:18731/flexnet/services/LicenseService";

        /// <summary>
        /// Copies s into unmanaged memory as a NUL-terminated ANSI string; the pointer stays valid
        /// until it is freed with Marshal.FreeHGlobal.
        /// </summary>
        internal static sbyte* Chars(string s)
        {
            return (sbyte*)Marshal.StringToHGlobalAnsi(s);
        }

        /// <summary>
        /// Reads a native string into a managed one through stringCStr, which yields its
        /// NUL-terminated characters.
        /// </summary>
        internal static string Text(std.p* s)
        {
            return new string(Module1.stringCStr(s));
        }

        internal static std.hx* NewSet()
        {
            // Takes 32 bytes from the module's allocator and constructs an empty set in them;
            // setConstruct also gives the set its aux container.
            return (std.hx*)Module1.setConstruct((std.ht*)Module1.@new(32u));
        }

        /// <summary>
        /// Each set iterator is 8 bytes and lives in a long on the stack. The walk copies every
        /// element from begin up to end, in iteration order.
        /// </summary>
        internal static List<string> Ids(std.hx* set)
        {
            long it;
            long end;
            List<string> ids = new List<string>();

            Module1.setBegin((std.ht*)set, (std.ht.const_iterator*)&it);
            Module1.setEnd((std.ht*)set, (std.ht.const_iterator*)&end);
            while (Module1.setIteratorNotEquals((std.ht.const_iterator*)&it, (std.ht.const_iterator*)&end))
            {
                ids.Add(Text(Module1.setConstIteratorDeref((std.ht.const_iterator*)&it)));
                Module1.setConstIteratorIncrement((std.ht.const_iterator*)&it);
            }
            return ids;
        }

        // A vector<clm::activatable_t> whose activatables carry these activation IDs.
        internal static std.hw* NewActivatables(params string[] activationIds)
        {
            // A vector is 24 bytes: +0 holds the aux container from containerInit, +8 the
            // allocator, and +12, +16 and +20 hold 32-bit pointers to the first element, the end
            // of the constructed elements and the end of the storage.
            std.hw* vector = (std.hw*)Module1.@new(24u);
            // One 368-byte activatable serves as the template for every element. It is zeroed, and
            // each of its string members is constructed before the template is used.
            clm.activatable_t* value = (clm.activatable_t*)Module1.@new(368u);
            clm.activatable_t* first;

            Module1.memset(value, 0, 368u);
            foreach (int offset in Module1.activatableStrings)
            {
                Module1.constructString((std.p*)((nint)value + offset));
            }
            Module1.containerInit((std._Container_base_aux*)vector);
            // Storage is taken for exactly one element per ID. For example, two IDs give 736
            // bytes, so +20 is first + 736, while +16 starts equal to first because nothing is
            // constructed yet.
            first = Module1.allocateActivatables((std.ix*)((nint)vector + 8), (uint)activationIds.Length);
            *(int*)((nint)vector + 12) = (int)first;
            *(int*)((nint)vector + 20) = (int)first + activationIds.Length * 368;
            *(int*)((nint)vector + 16) = *(int*)((nint)vector + 12);
            // For each ID, the template's string at offset 4 is set and one copy is constructed at
            // +16. The returned pointer, one element further on, becomes the new +16, so after the
            // loop +16 equals +20.
            foreach (string id in activationIds)
            {
                Module1.assignString((std.p*)((nint)value + 4), Chars(id));
                *(int*)((nint)vector + 16) = (int)Module1.activatableUninitializedFill(vector, (clm.activatable_t*)*(int*)((nint)vector + 16), 1u, value);
            }
            // The template was only a source for copies. Its strings are destroyed and its block
            // returned, while the vector keeps its own copies.
            Module1.activatableDestructor(value);
            Module1.delete(value);
            return vector;
        }

        /// <summary>
        /// Builds one fulfillment record in the shape the query response carries, for
        /// saveFulfillments to serialize.
        /// </summary>
        internal static fulfillmentDataType Record(string fulfillmentId, clm_win32.Entitlement.fulfillmentstate_t state, string activationId)
        {
            fulfillmentDataType record = new fulfillmentDataType();
            record.fulfillmentId = fulfillmentId;
            record.state = state;
            record.activationId = activationId;
            return record;
        }

        internal static getFulfillmentsQueryResponseType Response(params fulfillmentDataType[] records)
        {
            getFulfillmentsQueryResponseType rsp = new getFulfillmentsQueryResponseType();
            rsp.responseData = records;
            return rsp;
        }

        internal static clm_win32.OfflineFile* NewOfflineFile(string path)
        {
            // The offline file is a 260-byte block whose start is read elsewhere as a
            // NUL-terminated path; copyPath puts the path there.
            clm_win32.OfflineFile* file = (clm_win32.OfflineFile*)Module1.@new(260u);

            Module1.copyPath((PathBuffer*)file, Chars(path));
            return file;
        }

        // The time that the SetLocalTime stand-in was last asked to set; 0 when it was not asked since.
        [DllImport("clmstub", EntryPoint = "takeLocalTime")]
        internal static extern int TakeLocalTime(_SYSTEMTIME* time);
    }
}
