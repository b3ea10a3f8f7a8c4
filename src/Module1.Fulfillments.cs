/*
 * Asks the licence service for an entitlement's fulfillments in one state and turns the answer
 * into a set of fulfillment IDs, or keeps the answer in an offline file and reads it back later.
 * queryFulfillments checks the arguments, builds the web-service client with credentials and an
 * optional proxy, and returns the response. getFulfillments adds an activation-ID filter, and
 * getFulfillmentsToFile passes the response to saveFulfillments. Responses are stored as XML,
 * base64-encoded under a key in a sectioned text file. Functions return an HRESULT, 0 on success,
 * and several also write a text into errorMessage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using clm_win32.services.flexnet.LicenseService;

// Fulfillments of an entitlement: the licence-service query, and the offline file that keeps its answers.
internal partial class Module1
{
    // Offline-file sections of the active and of the obsolete fulfillments.
    internal static unsafe sbyte* activeFulfillmentsSection = (sbyte*)Marshal.StringToHGlobalAnsi("ActiveFulfillments").ToPointer();
    /// <summary>
    /// Both section names live in unmanaged memory for the life of the process, so they can be
    /// passed wherever a sbyte* section is expected.
    /// </summary>
    internal static unsafe sbyte* obsoleteFulfillmentsSection = (sbyte*)Marshal.StringToHGlobalAnsi("ObsoleteFulfillments").ToPointer();

    /// <summary>
    /// One serializer is shared by saving and reading, so a saved entry deserializes into the same
    /// response type.
    /// </summary>
    internal static readonly XmlSerializer fulfillmentsSerializer = new XmlSerializer(typeof(getFulfillmentsQueryResponseType));

    /// <summary>
    /// Allocates a 28-byte native string, constructs it empty and copies s into it; deleteString
    /// frees it.
    /// </summary>
    internal static unsafe std.p* newString(string s)
    {
        std.p* str;

        str = constructString((std.p*)@new(28u));
        toNativeString(s, str);
        return str;
    }

    internal static unsafe void deleteString(std.p* str)
    {
        destroyString(str);
        delete((void*)str);
    }

    // Asks the licence service for the fulfillments of an entitlement in a state.
    internal static unsafe int queryFulfillments(sbyte* urlFNOServices, sbyte* serviceCredential, int requestTimeout, sbyte* proxy, sbyte* entitlementID, clm_win32.Entitlement.fulfillmentstate_t state, out getFulfillmentsQueryResponseType rsp, std.p* errorMessage)
    {
        LicenseService service;
        string[] textArray;

        rsp = null;
        // The credential must be "user:password" with exactly one colon and both parts non-empty;
        // "a:b:c" splits into three parts and "a:" has an empty password, so both are rejected.
        // Invalid input returns -2147024809 (0x80070057) without a message.
        textArray = (serviceCredential != null) ? toString(serviceCredential).Split(new char[] { ':' }) : null;
        if (urlFNOServices == null || *urlFNOServices == 0 || entitlementID == null || *entitlementID == 0 || textArray == null || textArray.Length != 2 || string.IsNullOrEmpty(textArray[0]) || string.IsNullOrEmpty(textArray[1]))
        {
            return -2147024809;
        }
        // Any exception from building the client or from the call becomes an HRESULT through
        // toHRESULT, with its message put into errorMessage.
        try
        {
            service = new LicenseService(toString(urlFNOServices), requestTimeout);
            service.Credentials = new System.Net.NetworkCredential(textArray[0], textArray[1]);
            service.PreAuthenticate = true;
            // A proxy is set only for a non-empty string; null or empty leaves the client's
            // default.
            if (proxy != null && *proxy != 0)
            {
                service.Proxy = createWebProxy(proxy);
            }
            getFulfillmentsQueryRequestType request = new getFulfillmentsQueryRequestType();
            request.entitlementId = toString(entitlementID);
            request.state = state;
            rsp = service.getFulfillmentsQuery(request);
            return 0;
        }
        catch (Exception e)
        {
            toNativeString(e.Message, errorMessage);
            return toHRESULT(e);
        }
    }

    internal static unsafe int getFulfillments(sbyte* urlFNOServices, sbyte* serviceCredential, int requestTimeout, sbyte* proxy, sbyte* entitlementID, clm_win32.Entitlement.fulfillmentstate_t state, std.hw* filter, std.hx* fulfillmentIDs, std.p* errorMessage)
    {
        getFulfillmentsQueryResponseType rsp;
        std.ht* activationsIdFilter;
        long first;
        long last;
        int ret;

        ret = queryFulfillments(urlFNOServices, serviceCredential, requestTimeout, proxy, entitlementID, state, out rsp, errorMessage);
        // A failed query returns its HRESULT unchanged, before fulfillmentIDs is touched.
        if (ret != 0)
        {
            return ret;
        }

        activationsIdFilter = null;
        // A null filter means no filtering. Otherwise each activation ID in the vector goes into a
        // temporary set, where setInsert drops duplicates.
        if (filter != null)
        {
            // The activation ID is the first string of an activatable_t.
            activationsIdFilter = setConstruct((std.ht*)@new(32u));
            activatableVectorBegin(filter, (std.hr*)&first);
            activatableVectorEnd(filter, (std.hr*)&last);
            while (activatableIteratorNotEquals((std.hr*)&first, (std.hr*)&last))
            {
                setInsert(activationsIdFilter, (std.p*)((nint)activatableIteratorDeref((std.hr*)&first) + 4));
                activatableIteratorIncrement((std.hr*)&first);
            }
        }
        // Obsolete records are excluded unless the obsolete state was queried. Any non-zero result
        // from collecting the IDs gets the same message.
        ret = collectFulfillmentIds(rsp, state != clm_win32.Entitlement.fulfillmentstate_t.FULFILLMENT_STATE_OBSOLETE, (std.hx*)activationsIdFilter, fulfillmentIDs);
        if (ret != 0)
        {
            toNativeString("The licence service sent no fulfillment data for entitlement " + toString(entitlementID) + ".", errorMessage);
        }
        // The filter set is owned here and freed whatever the result.
        if (activationsIdFilter != null)
        {
            destroyIdSet((std.hx*)activationsIdFilter);
            delete((void*)activationsIdFilter);
        }
        return ret;
    }

    internal static unsafe int getFulfillmentsToFile(sbyte* urlFNOServices, sbyte* serviceCredential, int requestTimeout, sbyte* proxy, sbyte* entitlementID, clm_win32.Entitlement.fulfillmentstate_t state, clm_win32.OfflineFile* offlineFile, sbyte* section, std.p* errorMessage)
    {
        getFulfillmentsQueryResponseType rsp;
        int ret;

        ret = queryFulfillments(urlFNOServices, serviceCredential, requestTimeout, proxy, entitlementID, state, out rsp, errorMessage);
        // Saving runs only after a successful query; a query failure is returned as it is.
        if (ret == 0)
        {
            ret = saveFulfillments(offlineFile, section, entitlementID, rsp, errorMessage);
        }
        return ret;
    }

    // Saves a query's response for the entitlement under the section of the offline file.
    internal static unsafe int saveFulfillments(clm_win32.OfflineFile* offlineFile, sbyte* section, sbyte* entitlementID, getFulfillmentsQueryResponseType rsp, std.p* errorMessage)
    {
        MemoryStream stream;
        byte[] data;
        int ret;

        // The response is serialized to XML in memory, and the bytes are written as one entry
        // keyed by the entitlement ID.
        stream = new MemoryStream();
        fulfillmentsSerializer.Serialize(stream, rsp);
        data = stream.ToArray();
        fixed (byte* bytes = data)
        {
            ret = writeOfflineFile(offlineFile, section, entitlementID, bytes, (uint)data.Length);
        }
        if (ret != 0)
        {
            // The offline file begins with its path, so it is printed as a string.
            toNativeString(string.Format("Saving the fulfillments of entitlement {0} in the offline file {1} failed (0x{2:X8}).", toString(entitlementID), toString((sbyte*)offlineFile), ret), errorMessage);
        }
        return ret;
    }

    internal static unsafe int getFulfillmentsOffline(clm_win32.OfflineFile* offlineFile, sbyte* section, sbyte* entitlementID, [MarshalAs(UnmanagedType.U1)] bool clearIds, std.hx* fulfillmentIDs, std.p* errorMessage)
    {
        std.jb* data;
        getFulfillmentsQueryResponseType rsp;
        int ret;

        // A 24-byte byte vector is built on the module heap and emptied with byteVectorBuy(0) for
        // readOfflineFile to fill. It is destroyed and freed at the end whatever the result.
        data = (std.jb*)@new(24u);
        containerInit((std._Container_base_aux*)data);
        byteVectorBuy(data, 0u);
        ret = readOfflineFile(offlineFile, section, entitlementID, data);
        if (ret != 0)
        {
            toNativeString(string.Format("No fulfillments of entitlement {0} are saved under {1} in the offline file {2} (0x{3:X8}).", toString(entitlementID), toString(section), toString((sbyte*)offlineFile), ret), errorMessage);
        }
        else
        {
            try
            {
                // The vector's data pointer at +12 and its size back an unmanaged stream, so the
                // XML is parsed in place.
                using (UnmanagedMemoryStream stream = new UnmanagedMemoryStream((byte*)*(int*)((nint)data + 12), byteVectorSize(data)))
                {
                    rsp = (getFulfillmentsQueryResponseType)fulfillmentsSerializer.Deserialize(stream);
                }
                // With clearIds the set is emptied only after the entry was read and parsed, so a
                // failure leaves the previous IDs in place.
                if (clearIds)
                {
                    setEraseAll((std.ht*)fulfillmentIDs);
                }
                // Offline reads keep every state and apply no filter.
                ret = collectFulfillmentIds(rsp, false, null, fulfillmentIDs);
            }
            catch (Exception e)
            {
                toNativeString(e.Message, errorMessage);
                ret = toHRESULT(e);
            }
        }
        destroyByteVector((std.jf*)data);
        delete((void*)data);
        return ret;
    }

    /// <summary>
    /// With a filter, the lookup is exact: setLowerBound finds the first key not less than the ID,
    /// and it matches only if the ID is not less than that key. For example, with filter {ACT-1,
    /// ACT-2} and ID ACT-15, the lower bound is ACT-2; ACT-15 sorts before ACT-2, so the record is
    /// skipped.
    /// </summary>
    internal static unsafe int insertFulfillmentIds(fulfillmentDataType[] responseData, [MarshalAs(UnmanagedType.U1)] bool excludeObsolete, std.hx* activationsIdFilter, std.hx* fulfillmentIDs)
    {
        std.p* id;
        long bound;
        long end;
        int ret;

        ret = 0;
        foreach (fulfillmentDataType record in responseData)
        {
            if (excludeObsolete && record.state == clm_win32.Entitlement.fulfillmentstate_t.FULFILLMENT_STATE_OBSOLETE)
            {
                continue;
            }
            if (activationsIdFilter != null)
            {
                id = newString(record.activationId);
                setLowerBound((std.ht*)activationsIdFilter, (std.ht.const_iterator*)&bound, id);
                setEnd((std.ht*)activationsIdFilter, (std.ht.const_iterator*)&end);
                bool found = setIteratorNotEquals((std.ht.const_iterator*)&bound, (std.ht.const_iterator*)&end) && !stringLess(id, setConstIteratorDeref((std.ht.const_iterator*)&bound));
                deleteString(id);
                if (!found)
                {
                    continue;
                }
            }
            // A failed conversion stops the loop and its result is returned; IDs inserted before
            // it stay in the set, and setInsert drops duplicates.
            id = constructString((std.p*)@new(28u));
            ret = toNativeString(record.fulfillmentId, id);
            if (ret == 0)
            {
                setInsert((std.ht*)fulfillmentIDs, id);
            }
            deleteString(id);
            if (ret != 0)
            {
                break;
            }
        }
        return ret;
    }

    // The offline file: "[section]" lines, each followed by its "key=base64 data" lines.
    internal static int findOfflineEntry(List<string> lines, string section, string key, out int sectionEnd)
    {
        // Returns the index of the "key=" line inside [section], or -1. sectionEnd is one past the
        // section's last line, or -1 when the section is absent. For ["[A]", "x=..", "[B]"] and
        // key y, the result is -1 with sectionEnd 2, so a new entry lands before [B]. In a
        // repeated section, sectionEnd points after the last copy.
        bool inSection = false;

        sectionEnd = -1;
        for (int i = 0; i < lines.Count; i++)
        {
            if (lines[i].StartsWith("["))
            {
                inSection = lines[i] == "[" + section + "]";
            }
            else if (inSection && lines[i].StartsWith(key + "="))
            {
                return i;
            }
            if (inSection)
            {
                sectionEnd = i + 1;
            }
        }
        return -1;
    }

    internal static unsafe int writeOfflineFile(clm_win32.OfflineFile* offlineFile, sbyte* section, sbyte* key, void* data, uint size)
    {
        List<string> lines;
        string path;
        string entry;
        byte[] bytes;
        int index;
        int sectionEnd;

        // Reads the whole file, changes one line and writes everything back. An existing key is
        // overwritten in place, a new key goes at the end of its section, and a missing section is
        // appended together with the entry.
        try
        {
            path = toString((sbyte*)offlineFile);
            lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            bytes = new byte[size];
            Marshal.Copy((IntPtr)data, bytes, 0, (int)size);
            entry = toString(key) + "=" + Convert.ToBase64String(bytes);
            index = findOfflineEntry(lines, toString(section), toString(key), out sectionEnd);
            if (index >= 0)
            {
                lines[index] = entry;
            }
            else if (sectionEnd >= 0)
            {
                lines.Insert(sectionEnd, entry);
            }
            else
            {
                lines.Add("[" + toString(section) + "]");
                lines.Add(entry);
            }
            File.WriteAllLines(path, lines.ToArray());
            return 0;
        }
        catch (Exception e)
        {
            // Any exception, including from the file calls, becomes an HRESULT.
            return toHRESULT(e);
        }
    }

    internal static unsafe int readOfflineFile(clm_win32.OfflineFile* offlineFile, sbyte* section, sbyte* key, std.jb* data)
    {
        List<string> lines;
        string path;
        byte[] bytes;
        int index;
        int sectionEnd;

        // A missing file returns HRESULT_FROM_WIN32(2) and a missing key returns
        // HRESULT_FROM_WIN32(1168); in both cases data is left unchanged.
        path = toString((sbyte*)offlineFile);
        if (!File.Exists(path))
        {
            return HRESULT_FROM_WIN32(2u);
        }
        try
        {
            lines = new List<string>(File.ReadAllLines(path));
            index = findOfflineEntry(lines, toString(section), toString(key), out sectionEnd);
            if (index < 0)
            {
                return HRESULT_FROM_WIN32(1168u);
            }
            // The value is everything after "key="; a malformed base64 value throws and is
            // returned as an HRESULT.
            bytes = Convert.FromBase64String(lines[index].Substring(toString(key).Length + 1));
        }
        catch (Exception e)
        {
            return toHRESULT(e);
        }
        // data is replaced only after the entry has been decoded. Tidying drops the old contents,
        // then storage for exactly the byte count is bought and filled, and the end pointer at +16
        // is set to begin + length.
        byteVectorTidy(data);
        if (byteVectorBuy(data, (uint)bytes.Length))
        {
            Marshal.Copy(bytes, 0, (IntPtr)(*(int*)((nint)data + 12)), bytes.Length);
            *(int*)((nint)data + 16) = *(int*)((nint)data + 12) + bytes.Length;
        }
        return 0;
    }
}
