/*
 * Collects the native entry points, container helpers and managed glue for a mixed managed and
 * native licensing module. The container helpers work on raw 32-bit layouts at fixed byte offsets,
 * with every pointer held as a 4-byte int. Vectors keep their first, last and end pointers at +12,
 * +16 and +20. The list keeps its head node at +20 and its count at +24, and the string-set tree
 * keeps its head at +24 and its size at +28. Iterators hold an owner word at offset 0 and a
 * position at +4, and any misuse goes to _invalid_parameter_noinfo. initialize, domainUnload and
 * cleanup share appDomainCount, and process-wide teardown runs only when that count drops to zero.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Set to 1 by domainUnload through Interlocked.Exchange, so only the first unload event runs
    /// teardown; resetUninitialized puts it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int uninitialized;

    /// <summary>
    /// Progress marker for vtable setup; resetInitializedVtables returns it to NotStarted.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedVtables;

    /// <summary>
    /// Cleared by resetIsDefaultDomain.
    /// </summary>
    [FixedAddressValueType]
    internal static bool isDefaultDomain;

    /// <summary>
    /// Progress marker for native initialization; resetInitializedNative returns it to NotStarted.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedNative;

    /// <summary>
    /// domainUnload does nothing while this is 0, so an unload that comes before initialization
    /// runs no teardown.
    /// </summary>
    [FixedAddressValueType]
    internal static int initialized;

    /// <summary>
    /// Progress marker for per-process initialization, reset to NotStarted by
    /// resetInitializedPerProcess.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedPerProcess;

    /// <summary>
    /// Progress marker for per-AppDomain initialization, reset to NotStarted by
    /// resetInitializedPerAppDomain.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedPerAppDomain;

    /// <summary>
    /// Capacity in entries of the per-AppDomain exit list; _initatexit_app_domain sets it to 32,
    /// which matches its 128-byte block of 4-byte entries.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Encoded start of the per-AppDomain exit list, written from _encode_pointer in
    /// _initatexit_app_domain.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* __onexitbegin_app_domain;

    /// <summary>
    /// Encoded end of the per-AppDomain exit list; _initatexit_app_domain sets it equal to the
    /// start, which is how an empty list looks.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value for the lock object; null means no lock exists. getLockHandle turns it
    /// back into a GCHandle.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* lockHandle;

    /// <summary>
    /// Number of holders of the lock object; releaseLockReference and releaseLock free the handle
    /// when it falls to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int lockRefCount;

    /// <summary>
    /// ThisCall entry points like this one take the native object pointer as the first argument;
    /// here it is the string being default-constructed, and that same pointer is returned.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="constructString", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.p* constructString(std.p* p0);

    /// <summary>
    /// Builds the string at p0 from the null-terminated ANSI characters at p1.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="constructStringFromChars", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.p* constructString(std.p* p0, sbyte* p1);

    /// <summary>
    /// Copy-constructs the string at p0 from the existing string at p1.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="copyConstructString", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.p* constructString(std.p* p0, std.p* p1);

    /// <summary>
    /// Destroys the native string in place; the memory it sits in stays owned by the caller.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="destroyString", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void destroyString(std.p* p0);

    /// <summary>
    /// Replaces the contents of p0 with the C string p1; toNativeString and setWarning use this
    /// overload.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="assignString", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.p* assignString(std.p* p0, sbyte* p1);

    /// <summary>
    /// Returns the string's internal null-terminated buffer, which stays valid only while that
    /// string is neither changed nor destroyed.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="stringCStr", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* stringCStr(std.p* p0);

    /// <summary>
    /// Container assignment; returns the left operand.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="containerAssign", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.ca* containerAssign(std.ca* p0, std.ca* p1);

    /// <summary>
    /// Creates a logger component from two native strings and a 64-bit value.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe clm_win32.Log.clmLoggerComponent* createLogger(std.p* p0, std.p* p1, long p2);

    /// <summary>
    /// Writes one message through a logger component; the trusted_string and the three C strings
    /// are passed through unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void logMessage(clm_win32.Log.clmLoggerComponent* p0, clm.trusted_string* p1, sbyte* p2, sbyte* p3, sbyte* p4);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="operatorDelete", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="operatorDeleteArray", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void deleteArray(void* p0);

    /// <summary>
    /// The fill byte is an int and the length is a 32-bit uint, so no block can exceed 4 GB.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="memset", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memset(void* p0, int p1, uint p2);

    /// <summary>
    /// StdCall Win32 call; SetLastError lets the caller read the failure reason through
    /// Marshal.GetLastWin32Error after a zero return.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.StdCall, EntryPoint="SetLocalTime", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetLocalTime(_SYSTEMTIME* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe clm.trusted_string* constructTrustedString(clm.trusted_string* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void destroyTrustedString(clm.trusted_string* p0);

    /// <summary>
    /// Copy-constructs a native exception object into p0.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="copyConstructException", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* constructException(std.exception* p0, std.exception* p1);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="destroyException", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void destroyException(std.exception* p0);

    /// <summary>
    /// Returns the length of a C string as a 32-bit count.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="measureString", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint measureString(sbyte* p0);

    /// <summary>
    /// The U1 return marshals a single-byte native bool; a default four-byte bool would read
    /// garbage upper bytes.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="compareInts", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool compareInts(int* p0, int* p1);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="queryState", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int queryState();

    /// <summary>
    /// Reports whether the stream's state has no error bits set.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="streamGood", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool streamGood(std.ios_base* p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="streamFlags", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int streamFlags(std.ios_base* p0);

    /// <summary>
    /// Reads the stream's field width; the overload below sets a new one.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="streamWidth", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int streamWidth(std.ios_base* p0);

    /// <summary>
    /// Sets the field width and returns the previous width.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="setStreamWidth", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int streamWidth(std.ios_base* p0, int p1);

    /// <summary>
    /// Returns the plain C string protected by a trusted_string guard.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* guardValue(clm.trusted_string.guard* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool trustedStringEmpty(clm.trusted_string* p0);

    /// <summary>
    /// Destroys a string buffer made by constructStringBuffer.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="destroyStringBuffer", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void destroyStringBuffer(std.bl* p0);

    /// <summary>
    /// Enters the logger's synchronization object; leaveSync must be called on the same object to
    /// release it.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe clm_win32.Log.clmLoggerComponent.SyncObject* enterSync(clm_win32.Log.clmLoggerComponent.SyncObject* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void leaveSync(clm_win32.Log.clmLoggerComponent.SyncObject* p0);

    /// <summary>
    /// Predicate that tests one logger component against a search object.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool matchesLogger(clm_win32.Log.SearchFuncObject* p0, clm_win32.Log.clmLoggerComponent* p1);

    /// <summary>
    /// Builds a formatted log line into the native string p0 and returns it.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.p* formatLogEntry(std.p* p0, sbyte* p1, clm.trusted_string* p2, sbyte* p3, sbyte* p4, sbyte* p5);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="clearString", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void clearString(std.p* p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="stringEmpty", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool stringEmpty(std.p* p0);

    /// <summary>
    /// Sets stream state bits; the last argument is a one-byte bool.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="setStreamState", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void setStreamState(std.aw* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="streamBuffer", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.an* streamBuffer(std.aw* p0);

    /// <summary>
    /// Streams an int and returns the same stream, so calls can be chained.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="writeInt", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.ay* writeInt(std.ay* p0, int p1);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="flushStream", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.ay* flushStream(std.ay* p0);

    /// <summary>
    /// The two ints are the open-mode flags passed to the buffer's constructor.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="constructStringBuffer", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.bl* constructStringBuffer(std.bl* p0, int p1, int p2);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="stringBufferGet", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.p* stringBufferGet(std.bl* p0, std.p* p1);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="stringBufferSet", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void stringBufferSet(std.bl* p0, std.p* p1);

    /// <summary>
    /// Writes one character to the stream buffer and returns its int result.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="bufferPutChar", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bufferPutChar(std.an* p0, sbyte p1);

    /// <summary>
    /// bufferLock and bufferUnlock must be called in pairs on the same buffer.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="bufferLock", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bufferLock(std.an* p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="streamFill", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte streamFill(std.aw* p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="bufferUnlock", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bufferUnlock(std.an* p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="streamTie", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.ay* streamTie(std.aw* p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="streamSuffix", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void streamSuffix(std.ay* p0);

    /// <summary>
    /// Writes p2 characters from p1 and returns how many were written.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="bufferPutChars", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bufferPutChars(std.an* p0, sbyte* p1, int p2);

    /// <summary>
    /// Raw allocation of p0 bytes, paired with delete; facetRegister uses it for 8-byte nodes.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="operatorNew", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);

    /// <summary>
    /// Win32 call that takes no arguments.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.StdCall, EntryPoint="GetCurrentProcessId", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetCurrentProcessId();

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="__CxxQueryExceptionSize", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    /// <summary>
    /// CRT time in seconds since the epoch; when p0 is not null the value is also stored there.
    /// getTime wraps it.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="_time64", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe long _time64(long* p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="__CxxDetectRethrow", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    /// <summary>
    /// Returns p0 minus p1 in seconds as a double; diffTime wraps it.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="_difftime64", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double _difftime64(long p0, long p1);

    /// <summary>
    /// Each output buffer pointer is followed by its size in bytes; a null buffer with size 0 skips
    /// that part of the path.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="_splitpath_s", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _splitpath_s(sbyte* p0, sbyte* p1, uint p2, sbyte* p3, uint p4, sbyte* p5, uint p6, sbyte* p7, uint p8);

    /// <summary>
    /// Copies the module path into p1, up to p2 characters, and returns the number copied.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.StdCall, EntryPoint="GetModuleFileNameA", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);

    /// <summary>
    /// C++ exception raise: p0 is the exception object and p1 is its throw descriptor.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.StdCall, EntryPoint="_CxxThrowException", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="__CxxUnregisterExceptionObject", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="__CxxExceptionFilter", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Every checked iterator helper in this class calls this on misuse, such as a missing
    /// container, a mismatched container or an out-of-range position.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="_invalid_parameter_noinfo", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _invalid_parameter_noinfo();

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="__CxxRegisterExceptionObject", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Constructs a guard over a trusted_string; destroyGuard must release it.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe clm.trusted_string.guard* constructGuard(clm.trusted_string.guard* p0, clm.trusted_string* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void destroyGuard(clm.trusted_string.guard* p0);

    /// <summary>
    /// Reports whether a C++ exception is currently in flight.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="uncaughtException", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool uncaughtException();

    /// <summary>
    /// Constructs an exception whose message is read through a pointer to a C string pointer.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="constructExceptionWithMessage", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* constructException(std.exception* p0, sbyte** p1);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="constructException", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* constructException(std.exception* p0);

    /// <summary>
    /// Cdecl, unlike the ThisCall stream members: the stream pointer is an ordinary first argument.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="writeString", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.ay* writeString(std.ay* p0, std.p* p1);

    /// <summary>
    /// Overlap-tolerant copy; the second argument is the destination size. The pointer-range copy
    /// helpers below pass the same count for both sizes.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="memmove_s", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);

    /// <summary>
    /// Returns a 64-bit time value.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern long currentTime();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe clm.activatable_t* constructActivatable(clm.activatable_t* p0);

    /// <summary>
    /// Destroys a string stream made by constructStringStream.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="destroyStringStream", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void destroyStringStream(std.bn* p0);

    /// <summary>
    /// Deep-copies string p1 into p0; copyActivatable calls this for each string field.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="assignStringCopy", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.p* assignString(std.p* p0, std.p* p1);

    /// <summary>
    /// Appends string p1 to p0.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="appendString", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.p* appendString(std.p* p0, std.p* p1);

    /// <summary>
    /// Appends the C string p1 to p0.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="appendChars", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.p* appendString(std.p* p0, sbyte* p1);

    /// <summary>
    /// Inserts character p2 at iterator p1; the result is written to an iterator.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="stringInsert", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.fx* stringInsert(std.p* p0, std.fx* p1, std.fa p2);

    /// <summary>
    /// The begin, end and reverse-begin calls write the iterator into the caller's slot p1 and
    /// return that slot.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="stringBegin", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.fx* stringBegin(std.p* p0, std.fx* p1);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="stringEnd", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.fx* stringEnd(std.p* p0, std.fx* p1);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="stringReverseBegin", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.hy* stringReverseBegin(std.p* p0, std.hy* p1);

    /// <summary>
    /// The two ints are the open-mode flags for the string stream.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="constructStringStream", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.bn* constructStringStream(std.bn* p0, int p1, int p2);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="stringStreamGet", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.p* stringStreamGet(std.bn* p0, std.p* p1);

    /// <summary>
    /// Returns the start of the string's characters; stringConstIteratorDecrement uses it as its
    /// lower bound.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="stringData", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* stringData(std.p* p0);

    /// <summary>
    /// Same argument shape as logMessage, sent at warning level.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void logWarning(clm_win32.Log.clmLoggerComponent* p0, clm.trusted_string* p1, sbyte* p2, sbyte* p3, sbyte* p4);

    /// <summary>
    /// Adds a native string and an int ahead of the three C strings that logMessage takes.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void logFormatted(clm_win32.Log.clmLoggerComponent* p0, clm.trusted_string* p1, std.p* p2, int p3, sbyte* p4, sbyte* p5, sbyte* p6);

    /// <summary>
    /// Writes p3 bytes from p2 into the offline file under the section named p1.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int writeOfflineFile(clm_win32.OfflineFile* p0, sbyte* p1, void* p2, uint p3);

    /// <summary>
    /// Reads the section named p1 into the byte vector p2.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int readOfflineFile(clm_win32.OfflineFile* p0, sbyte* p1, std.jb* p2);

    [DllImport("clmstub", CallingConvention=CallingConvention.StdCall, EntryPoint="Sleep", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    /// <summary>
    /// Finds the first occurrence of a character; the int argument is the character.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="strchr", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strchr(sbyte* p0, int p1);

    /// <summary>
    /// Copies the value held by a trusted_string into the native string p1 and returns p1.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.p* readTrustedString(clm.trusted_string* p0, std.p* p1);

    /// <summary>
    /// Strict ordering of two native strings; keyLess uses it to order the string set.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="stringLess", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool stringLess(std.p* p0, std.p* p1);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="memcpy", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memcpy(void* p0, void* p1, uint p2);

    /// <summary>
    /// Three-way comparison of two ints through pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int compareValues(int* p0, int* p1);

    /// <summary>
    /// Appends p2 to p1 while staying within p1's total size of p0 bytes; returns zero on success.
    /// appendPath uses it.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="strcat_s", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int strcat_s(sbyte* p0, uint p1, sbyte* p2);

    /// <summary>
    /// Copies p2 into p1 within p1's size; returns zero on success. copyPath uses it.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="strcpy_s", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

    /// <summary>
    /// strstr wraps it.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="findSubstring", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* findSubstring(sbyte* p0, sbyte* p1);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="stringSize", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint stringSize(std.p* p0);

    /// <summary>
    /// Splits a C string argument into two native strings.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void splitArgument(sbyte* p0, std.p* p1, std.p* p2);

    /// <summary>
    /// Stores a newly made copy of p1 in *p0.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void duplicateString(sbyte** p0, sbyte* p1);

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="appendCString", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.p* appendCString(std.p* p0, sbyte* p1);

    /// <summary>
    /// Reserves capacity for at least p1 characters.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="reserveString", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void reserveString(std.p* p0, uint p1);

    [DllImport("clmstub", CallingConvention=CallingConvention.StdCall, EntryPoint="RegCloseKey", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegCloseKey(HKEY__* p0);

    /// <summary>
    /// p1 selects which fields of the version struct are tested, and p2 is a condition mask built
    /// with VerSetConditionMask.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.StdCall, EntryPoint="VerifyVersionInfoW", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int VerifyVersionInfoW(_OSVERSIONINFOEXW* p0, uint p1, ulong p2);

    /// <summary>
    /// Opens a registry subkey; on success the new key handle is written through p4 and must later
    /// be passed to RegCloseKey.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.StdCall, EntryPoint="RegOpenKeyExA", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

    /// <summary>
    /// p2 holds the buffer size on input and is updated by the call on output.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.StdCall, EntryPoint="GetComputerNameExA", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetComputerNameExA(_COMPUTER_NAME_FORMAT p0, sbyte* p1, uint* p2);

    /// <summary>
    /// Reads a registry value: p3 receives the type, p4 the data, and p5 is the in/out byte count.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.StdCall, EntryPoint="RegQueryValueExA", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegQueryValueExA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="strlen", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint strlen(sbyte* p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="malloc", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* malloc(uint p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="free", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* p0);

    /// <summary>
    /// Adds one comparison rule to the mask, which is passed and returned by value.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.StdCall, EntryPoint="VerSetConditionMask", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern ulong VerSetConditionMask(ulong p0, uint p1, byte p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* allocateMemory(uint p0);

    /// <summary>
    /// Assigns a C string to a trusted_string and returns it.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe clm.trusted_string* assignTrustedString(clm.trusted_string* p0, sbyte* p1);

    [DllImport("clmstub", CallingConvention=CallingConvention.StdCall, EntryPoint="GetNativeSystemInfo", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GetNativeSystemInfo(_SYSTEM_INFO* p0);

    /// <summary>
    /// Returns an identifier for the current fiber.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// CRT fatal-error exit with the given message number.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="_amsg_exit", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    /// <summary>
    /// Throws at once, wrapping p1 as the inner exception; this method never returns.
    /// </summary>
    public static void throwModuleLoadException(string p0, Exception p1)
    {
        throw new CrtImplementationDetails.ModuleLoadException(p0, p1);
    }

    /// <summary>
    /// Same as above, with no inner exception.
    /// </summary>
    public static void throwModuleLoadException(string p0)
    {
        throw new CrtImplementationDetails.ModuleLoadException(p0);
    }

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="raiseModuleLoadFailure", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void raiseModuleLoadFailure();

    /// <summary>
    /// Carries both the primary exception p0 and the exception p1 that came up while handling it.
    /// </summary>
    public static void throwNestedModuleLoadException(Exception p0, Exception p1)
    {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", p0, p1);
    }

    /// <summary>
    /// DomainUnload is always hooked. ProcessExit is added only in the default domain, so there the
    /// handler can fire twice; domainUnload's exchange on uninitialized makes the second call do
    /// nothing.
    /// </summary>
    public static void registerModuleUninitializer(EventHandler p0)
    {
        AppDomain.CurrentDomain.DomainUnload += p0;
        if (AppDomain.CurrentDomain.IsDefaultAppDomain())
        {
            AppDomain.CurrentDomain.ProcessExit += p0;
        }
    }

    /// <summary>
    /// CRT exit routine without process termination; uninitializeDefaultDomain calls it only when
    /// this module started the native runtime.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="_cexit", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="__FrameUnwindFilter", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="terminate", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    [DllImport("clmstub", CallingConvention=CallingConvention.ThisCall, EntryPoint="facetRelease", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.locale.facet* facetRelease(std.locale.facet* p0);

    /// <summary>
    /// Takes a numbered runtime lock; _Fac_tidy_m passes 0 and pairs it with lockitLeave.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="lockitEnter", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void lockitEnter(int p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="lockitLeave", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void lockitLeave(int p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="abort", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void abort();

    /// <summary>
    /// _encode_pointer and _decode_pointer form a reversible pair; the exit-list pointers are
    /// stored only in encoded form.
    /// </summary>
    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="_encode_pointer", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="_decode_pointer", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(void* p0);

    [DllImport("clmstub", CallingConvention=CallingConvention.Cdecl, EntryPoint="_encoded_null", SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();

    /// <summary>
    /// Assignment between stateless helper objects: nothing is copied, and the left operand is
    /// returned so chained assignments still work.
    /// </summary>
    [SpecialName]
    internal static unsafe std._Container_base_aux* assign(std._Container_base_aux* _Left, std._Container_base_aux* _Right)
    {
        return _Left;
    }

    /// <summary>
    /// The exception's message is a native string stored 12 bytes into the object; its C string is
    /// returned and lives as long as the exception.
    /// </summary>
    internal static unsafe sbyte* logicErrorWhat(std.logic_error* this0)
    {
        sbyte* ret;

        ret = stringCStr((std.p*)((nint)this0 + 12));
        return ret;
    }

    /// <summary>
    /// Same layout as logicErrorWhat: the message string sits at +12.
    /// </summary>
    internal static unsafe sbyte* runtimeErrorWhat(std.runtime_error* this0)
    {
        sbyte* ret;

        ret = stringCStr((std.p*)((nint)this0 + 12));
        return ret;
    }

    /// <summary>
    /// Goes through a temporary ANSI HGlobal copy. assignString copies it into rlt before
    /// FreeHGlobal; freeing first would make assignString read released memory. A null s leaves rlt
    /// unchanged and returns a fixed negative code.
    /// </summary>
    internal static unsafe int toNativeString(string s, std.p* rlt)
    {
        int ret;
        IntPtr ptr;
    
        if (s != null)
        {
            ptr = Marshal.StringToHGlobalAnsi(s);
            assignString(rlt, (sbyte*)ptr.ToPointer());
            Marshal.FreeHGlobal(ptr);
            ret = 0;
        }
        else
        {
            ret = -2147467261;
        }
        return ret;
    }

    /// <summary>
    /// Reads Exception.HResult by reflection using only non-public binding flags. A failure value
    /// (below zero) is returned as is; zero, a positive value, a missing property or any exception
    /// thrown during reflection all produce the fixed fallback code. For example, an hr of 0 gives
    /// the fallback.
    /// </summary>
    internal static int exceptionToHResult(Exception e)
    {
        PropertyInfo property = null;
        try
        {
            property = typeof(Exception).GetProperty("HResult", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetProperty);
            if (property != null)
            {
                int hr = (int)property.GetValue(e, null);
                if (hr < 0)
                {
                    return hr;
                }
            }
        }
        catch (Exception)
        {
        }
        return -2147418113;
    }

    /// <summary>
    /// A null or empty server name returns a fixed argument-error code before any client exists;
    /// otherwise the name is widened from ANSI into a managed string and the client's
    /// UpdateSystemTime result is returned unchanged, with any message written to errorMessage.
    /// </summary>
    internal static unsafe int updateSystemTime(sbyte* timeServer, uint maxDifference, std.p* errorMessage)
    {
        clm_win32.SNTP.SNTPClient snt;
        int ret;

        snt = null;
        if (timeServer == null || *timeServer == 0)
        {
            ret = -2147024809;
        }
        else
        {
            snt = new clm_win32.SNTP.SNTPClient(new string(timeServer));
            if (snt == null)
            {
                ret = -2147024882;
            }
            else
            {
                ret = snt.UpdateSystemTime(maxDifference, errorMessage);
            }
        }
        return ret;
    }

    [SpecialName]
    internal static unsafe std.br* assign(std.br* _Left, std.br* _Right)
    {
        return _Left;
    }

    [SpecialName]
    internal static unsafe std.bv* assign(std.bv* _Left, std.bv* _Right)
    {
        return _Left;
    }

    /// <summary>
    /// Thin wrapper over _difftime64: _Time1 minus _Time2 in seconds.
    /// </summary>
    internal static double diffTime(long _Time1, long _Time2)
    {
        return _difftime64(_Time1, _Time2);
    }

    /// <summary>
    /// Thin wrapper over _time64; a non-null _Time also receives the value.
    /// </summary>
    internal static unsafe long getTime(long* _Time)
    {
        return _time64(_Time);
    }

    /// <summary>
    /// Placement form: allocates nothing and returns _Where, so the construct*Ptr helpers can build
    /// a value in storage they already own.
    /// </summary>
    internal static unsafe void* @new(uint __unnamed000, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Placement delete counterpart; there is nothing to free.
    /// </summary>
    internal static unsafe void delete(void* _Ptr, void* _Where)
    {
    }

    /// <summary>
    /// Stores the container address as a 32-bit int in the first word; auxContGetContainer reads it
    /// back.
    /// </summary>
    internal static unsafe std._Aux_cont* auxContInit(std._Aux_cont* this0, std._Container_base_aux* _Pcont)
    {
        *(int*)this0 = (int)_Pcont;
        return this0;
    }

    internal static unsafe std._Container_base_aux* auxContGetContainer(std._Aux_cont* this0)
    {
        std._Container_base_aux* ret;

        ret = (std._Container_base_aux*)*(int*)this0;
        return ret;
    }

    internal static unsafe std._Container_base_aux* identity(std._Container_base_aux* _Left)
    {
        return _Left;
    }

    internal static unsafe void containerBaseDestroy(std._Container_base_aux* this0)
    {
    }

    /// <summary>
    /// A zero owner word means "no container"; iteratorHasContainer tests for exactly this.
    /// </summary>
    internal static unsafe std._Iterator_base_aux* iteratorBaseInit(std._Iterator_base_aux* this0)
    {
        *(int*)this0 = 0;
        return this0;
    }

    /// <summary>
    /// Copies the container's first word, not the container's address, so iterators from the same
    /// container share one owner value for iteratorSameContainer to compare.
    /// </summary>
    internal static unsafe void iteratorBaseAdopt(std._Iterator_base_aux* this0, std._Container_base_aux* _Pcont)
    {
        *(int*)this0 = *(int*)_Pcont;
    }

    /// <summary>
    /// Compares owner words only; positions are not looked at.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iteratorSameContainer(std._Iterator_base_aux* this0, std._Iterator_base_aux* _Other)
    {
        bool ret;

        if (*(int*)this0 == *(int*)_Other)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    /// <summary>
    /// False for iterators made by iteratorBaseInit and not yet attached to a container.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iteratorHasContainer(std._Iterator_base_aux* this0)
    {
        bool ret;

        if (*(int*)this0 != 0)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    /// <summary>
    /// Stores the HRESULT at +128 and the message string at +132. A null or empty message clears
    /// the string, so no text from an earlier warning is kept.
    /// </summary>
    internal static unsafe void setWarning(clm_win32.Log.EventViewerLogWarningGuard* this0, int _hr, sbyte* _error)
    {
        *(int*)((nint)this0 + 128) = _hr;
        if (_error != null && *_error != 0) 
        {
            assignString((std.p*)((nint)this0 + 132), _error);
            return;
        }

        clearString((std.p*)((nint)this0 + 132));
        return;
    }

    /// <summary>
    /// The guard's first word is passed as the stream handle to writeStreamLine.
    /// </summary>
    internal static unsafe void guardWrite(clm_win32.Log.EventViewerLogWarningGuard.guard* this0, sbyte* msg, [MarshalAs(UnmanagedType.U1)] bool extraEndl)
    {
        writeStreamLine(*(int*)this0, msg, extraEndl);
    }

    /// <summary>
    /// The list keeps its element count at +24, so size costs nothing.
    /// </summary>
    internal static unsafe uint listSize(std.fb* this0)
    {
        return (uint)*(int*)((nint)this0 + 24);
    }

    /// <summary>
    /// Makes a checked iterator at the vector's first pointer (+12), written into the caller's
    /// _Right slot.
    /// </summary>
    internal static unsafe std.fk* vectorBegin(std.fj* _Left, std.fk* _Right)
    {
        vectorIteratorInit(_Right, (clm_win32.Log.clmLoggerComponent**)*(int*)((nint)_Left + 12), (std._Container_base_aux*)_Left);

        std.fk* result = _Right;
        return result;
    }

    /// <summary>
    /// Same as vectorBegin but at the last pointer (+16), which is one past the final element.
    /// </summary>
    internal static unsafe std.fk* vectorEnd(std.fj* _Left, std.fk* _Right)
    {
        vectorIteratorInit(_Right, (clm_win32.Log.clmLoggerComponent**)*(int*)((nint)_Left + 16), (std._Container_base_aux*)_Left);

        std.fk* result = _Right;
        return result;
    }

    /// <summary>
    /// Byte span divided by 4, since every element is a 4-byte pointer; for first 0x1000 and last
    /// 0x100C this gives 12 &gt;&gt; 2 = 3.
    /// </summary>
    internal static unsafe uint vectorSize(std.fj* this0)
    {
        uint ret;

        ret = (uint)(*(int*)((nint)this0 + 16) - *(int*)((nint)this0 + 12) >> 2);
        return ret;
    }

    /// <summary>
    /// Default iterator: no container and a null position.
    /// </summary>
    internal static unsafe std.fk* vectorIteratorInit(std.fk* this0)
    {
        vectorConstIteratorInit((std.fe*)this0);
        return this0;
    }

    internal static unsafe clm_win32.Log.clmLoggerComponent** vectorIteratorDeref(std.fk* this0)
    {
        clm_win32.Log.clmLoggerComponent** ret;
        
        ret = vectorConstIteratorDeref((std.fe*)this0);
        return ret;
    }

    internal static unsafe std.fk* vectorIteratorIncrement(std.fk* this0)
    {
        vectorConstIteratorIncrement((std.fe*)this0);

        std.fk* ret = this0;
        return ret;
    }

    /// <summary>
    /// Iterators with no container, or from different containers, are reported before the position
    /// words at +4 are compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool vectorIteratorEquals(std.fe* this0, std.fe* _Right)
    {
        bool ret;
       
        if (!iteratorHasContainer((std._Iterator_base_aux*)this0) || !iteratorSameContainer((std._Iterator_base_aux*)this0, (std._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((nint)this0 + 4) == *(int*)((nint)_Right + 4)) 
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool vectorIteratorNotEquals(std.fe* this0, std.fe* _Right)
    {
        bool ret;

        if (vectorIteratorEquals(this0, _Right))
        {
            ret = false;
        }
        else
        {
            ret = true;
        }
        return ret;
    }

    /// <summary>
    /// destroyListHolder, destroyListValue and destroyListBase just pass down to listDestructor.
    /// </summary>
    internal static unsafe void destroyListHolder(std.fq* this0)
    {
        destroyListValue((std.fv*)this0);
    }

    internal static unsafe void destroyVectorHolder(std.fu* this0)
    {
        vectorDestructor((std.fz*)this0);
    }

    internal static unsafe void destroyListValue(std.fv* this0)
    {
        destroyListBase((std.fw*)this0);
    }

    internal static unsafe void destroyListBase(std.fw* this0)
    {
        listDestructor((std.fy*)this0);
        return;
    }

    /// <summary>
    /// The head node at +20 is a sentinel, and begin is the head's next node; in an empty list the
    /// head links to itself, so begin equals end.
    /// </summary>
    internal static unsafe std.fb.fd* listBegin(std.fb* _Left, std.fb.fd* _Right)
    {
        listIteratorInit(_Right, (std.fw._Node*)*(int*)nodeNext((std.fw._Node*)*(int*)((nint)_Left + 20)), _Left);

        std.fb.fd* ret;
        ret = _Right;
        return ret;
    }

    /// <summary>
    /// End is the head sentinel itself.
    /// </summary>
    internal static unsafe std.fb.fd* listEnd(std.fb* _Left, std.fb.fd* _Right)
    {
        listIteratorInit(_Right, (std.fw._Node*)*(int*)((nint)_Left + 20), _Left);

        std.fb.fd* ret;
        ret = _Right;
        return ret;
    }

    /// <summary>
    /// Frees every element, then the head's two link slots and the head node, and finally zeroes
    /// the head pointer; the list then has no head until one is set up again.
    /// </summary>
    internal static unsafe void listTidy(std.fb* _Left)
    {
        listClear(_Left);
        allocatorDestroyNodePtr((std.gd*)((nint)_Left + 12), nodeNext((std.fw._Node*)*(int*)((nint)_Left + 20)));
        allocatorDestroyNodePtr((std.gd*)((nint)_Left + 12), nodePrev((std.fw._Node*)*(int*)((nint)_Left + 20)));
        deallocateNode((std.gc*)((nint)_Left + 8), (std.fw._Node*)*(int*)((nint)_Left + 20), 1u);
        *(int*)((nint)_Left + 20) = 0;
        return;
    }

    internal static unsafe std.fl* identity(std.fl* this0)
    {
        return this0;
    }

    [SpecialName]
    internal static unsafe std.fl* assign(std.fl* _Left, std.fl* _Right)
    {
        return _Left;
    }

    /// <summary>
    /// A null first pointer means no storage was ever bought, so the capacity is 0; otherwise it is
    /// (end - first) / 4.
    /// </summary>
    internal static unsafe uint vectorCapacity(std.fj* this0)
    {
        uint ret;

        if (*(int*)((nint)this0 + 12) == 0)
        {
            ret = 0;
        }
        else
        {
            ret = (uint)(*(int*)((nint)this0 + 20) - *(int*)((nint)this0 + 12) >> 2);
        }
        return ret;
    }

    /// <summary>
    /// Clears all three pointers first, so a zero request leaves an empty vector and returns false.
    /// A request above vectorMaxSize goes to vectorTooLong. Otherwise last starts at first and end
    /// is first + capacity*4; for a capacity of 5, end = first + 20.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool vectorBuy(std.fj* this0, uint _Capacity)
    {
        bool ret;

        *(int*)((nint)this0 + 12) = 0;
        *(int*)((nint)this0 + 16) = 0;
        *(int*)((nint)this0 + 20) = 0;
        if (_Capacity == 0)
        {
            ret = false;
        }
        else
        {
            if (vectorMaxSize(this0) < _Capacity)
            {
                vectorTooLong();
            }
            else
            {
                *(int*)((nint)this0 + 12) = (int)allocateLoggers((std.fr*)((nint)this0 + 8), _Capacity);
                *(int*)((nint)this0 + 16) = *(int*)((nint)this0 + 12);
                *(int*)((nint)this0 + 20) = *(int*)((nint)this0 + 12) + (int)_Capacity * 4;
            }
            ret = true;
        }
        return ret;
    }

    /// <summary>
    /// Destroys [first, last), frees the whole block sized from the capacity span, then nulls all
    /// three pointers. On a vector whose first pointer is null, only the nulling runs.
    /// </summary>
    internal static unsafe void vectorTidy(std.fj* this0)
    {
        if (*(int*)((nint)this0 + 12) != 0)
        {
            vectorDestroyRange(this0, (clm_win32.Log.clmLoggerComponent**)*(int*)((nint)this0 + 12), (clm_win32.Log.clmLoggerComponent**)*(int*)((nint)this0 + 16));
            deallocateLoggers((std.fr*)((nint)this0 + 8), (clm_win32.Log.clmLoggerComponent**)*(int*)((nint)this0 + 12), (uint)(*(int*)((nint)this0 + 20) - *(int*)((nint)this0 + 12) >> 2));
        }

        *(int*)((nint)this0 + 12) = 0;
        *(int*)((nint)this0 + 16) = 0;
        *(int*)((nint)this0 + 20) = 0;
        return;
    }

    /// <summary>
    /// Returns the slot just past the filled run: _Ptr + _Count*4; for a count of 3 that is 12
    /// bytes past _Ptr.
    /// </summary>
    internal static unsafe clm_win32.Log.clmLoggerComponent** vectorUninitializedFill(std.fj* this0, clm_win32.Log.clmLoggerComponent** _Ptr, uint _Count, clm_win32.Log.clmLoggerComponent** _Val)
    {
        uninitializedFillLoggers(_Ptr, _Count, _Val, (std.fr*)((nint)this0 + 8));
        clm_win32.Log.clmLoggerComponent** ret = (clm_win32.Log.clmLoggerComponent**)((nint)_Ptr + (int)(_Count * 4u));
        return ret;
    }

    internal static unsafe std.fr* identity(std.fr* this0)
    {
        return this0;
    }

    [SpecialName]
    internal static unsafe std.fr* assign(std.fr* _Left, std.fr* _Right)
    {
        return _Left;
    }

    /// <summary>
    /// The range check against the vector happens in vectorConstIteratorInit.
    /// </summary>
    internal static unsafe std.fk* vectorIteratorInit(std.fk* this0, clm_win32.Log.clmLoggerComponent** _Ptr, std._Container_base_aux* _Pvector)
    {
        vectorConstIteratorInit((std.fe*)this0, _Ptr, _Pvector);
        return this0;
    }

    /// <summary>
    /// Clears the owner word through the base-init chain, then the position at +4.
    /// </summary>
    internal static unsafe std.fe* vectorConstIteratorInit(std.fe* this0)
    {
        randomIteratorInit((std.ga*)this0);
        *(int*)((nint)this0 + 4) = 0;

        std.fe* ret = this0;
        return ret;
    }

    /// <summary>
    /// Dereferencing needs an owner and a position strictly below the vector's last pointer (+16),
    /// so end cannot be dereferenced.
    /// </summary>
    internal static unsafe clm_win32.Log.clmLoggerComponent** vectorConstIteratorDeref(std.fe* this0)
    {
        clm_win32.Log.clmLoggerComponent** ret;

        if (!iteratorHasContainer((std._Iterator_base_aux*)this0)) {
            _invalid_parameter_noinfo();
        }
        if ((uint)*(int*)((nint)this0 + 4) >= (uint)*(int*)((nint)iteratorContainer((std._Iterator_base_aux*)this0) + 16)) {
            _invalid_parameter_noinfo();
        }
        ret = (clm_win32.Log.clmLoggerComponent**)*(int*)((nint)this0 + 4);
        return ret;
    }

    /// <summary>
    /// Uses the same bounds check as deref, then advances 4 bytes (one pointer slot); incrementing
    /// at end is reported.
    /// </summary>
    internal static unsafe std.fe* vectorConstIteratorIncrement(std.fe* this0)
    {
        if (!iteratorHasContainer((std._Iterator_base_aux*)this0)) {
            _invalid_parameter_noinfo();
        }
        if ((uint)*(int*)((nint)this0 + 4) >= (uint)*(int*)((nint)iteratorContainer((std._Iterator_base_aux*)this0) + 16))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)this0 + 4) = *(int*)((nint)this0 + 4) + 4;
        std.fe* ret = this0;
        return ret;
    }

    /// <summary>
    /// The sentry's ok flag is the byte at +4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool sentryOk(std.ay.sentry* this0)
    {
        bool ret;

        ret = *(byte*)((nint)this0 + 4) != 0;
        return ret;
    }

    internal static unsafe std.fi** listIteratorDeref(std.fb.fd* this0)
    {
        std.fi** ret;

        ret = listConstIteratorDeref((std.fb.fc*)this0);
        return ret;
    }

    /// <summary>
    /// randomIteratorInit, secureIteratorInit and iteratorBaseInit form the chain that zeroes the
    /// owner word.
    /// </summary>
    internal static unsafe std.ga* randomIteratorInit(std.ga* this0)
    {
        secureIteratorInit((std.gb*)this0);
        return this0;
    }

    internal static unsafe std.gb* secureIteratorInit(std.gb* this0)
    {
        iteratorBaseInit((std._Iterator_base_aux*)this0);

        std.gb* ret = this0;
        return ret;
    }

    internal static unsafe void deallocateAuxCont(std.cj* this0, std._Aux_cont* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// The next link is the node's first word; the previous link is at +4 and the value at +8.
    /// </summary>
    internal static unsafe std.fw._Node** nodeNext(std.fw._Node* _Pnode)
    {
        return (std.fw._Node**)_Pnode;
    }

    internal static unsafe std.fw._Node** nodePrev(std.fw._Node* _Pnode)
    {
        return (std.fw._Node**)((nint)_Pnode + 4);
    }

    /// <summary>
    /// Links the head back to itself and zeroes the count before walking, so the list already reads
    /// as empty. Each node's next pointer is read before that node is freed, and the walk stops
    /// when it comes back to the head.
    /// </summary>
    internal static unsafe void listClear(std.fb* this0)
    {
        std.fw._Node* node;
        std.fw._Node* next;

        node = (std.fw._Node*)*(int*)nodeNext((std.fw._Node*)*(int*)((nint)this0 + 20));
        *(int*)nodeNext((std.fw._Node*)*(int*)((nint)this0 + 20)) = *(int*)((nint)this0 + 20);
        *(int*)nodePrev((std.fw._Node*)*(int*)((nint)this0 + 20)) = *(int*)((nint)this0 + 20);
        *(int*)((nint)this0 + 24) = 0;
        while ((nint)node != *(int*)((nint)this0 + 20))
        {
            next = (std.fw._Node*)*(int*)nodeNext(node);
            allocatorDestroyNode((std.gc*)((nint)this0 + 8), node);
            deallocateNode((std.gc*)((nint)this0 + 8), node, 1u);
            node = next;
        }
        return;
    }

    internal static unsafe void deallocateNode(std.gc* this0, std.fw._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Delegates to newListNodes with a zero hint.
    /// </summary>
    internal static unsafe std.fw._Node* allocateNode(std.gc* this0, uint _Count)
    {
        std.fw._Node* ret;

        ret = newListNodes(_Count, 0);
        return ret;
    }

    internal static unsafe void allocatorDestroyNode(std.gc* this0, std.fw._Node* _Ptr)
    {
        destroyNode(_Ptr);
    }

    internal static unsafe void allocatorConstructNodePtr(std.gd* this0, std.fw._Node** _Ptr, std.fw._Node** _Val)
    {
        constructNodePtr(_Ptr, _Val);
        return;
    }

    internal static unsafe void allocatorDestroyNodePtr(std.gd* this0, std.fw._Node** _Ptr)
    {
        destroyNodePtr(_Ptr);
        return;
    }

    /// <summary>
    /// The allocator sits at +8 inside the vector.
    /// </summary>
    internal static unsafe uint vectorMaxSize(std.fj* this0)
    {
        uint ret;

        ret = loggerAllocatorMaxSize((std.fr*)((nint)this0 + 8));
        return ret;

    }

    internal static unsafe void vectorDestroyRange(std.fj* this0, clm_win32.Log.clmLoggerComponent** _First, clm_win32.Log.clmLoggerComponent** _Last)
    {
        destroyLoggers(_First, _Last, (std.fr*)((nint)this0 + 8));
    }

    /// <summary>
    /// The element count is ignored; delete frees the whole block.
    /// </summary>
    internal static unsafe void deallocateLoggers(std.fr* this0, clm_win32.Log.clmLoggerComponent** _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe clm_win32.Log.clmLoggerComponent** allocateLoggers(std.fr* this0, uint _Count)
    {
        clm_win32.Log.clmLoggerComponent** ret;

        ret = newLoggers(_Count, 0);
        return ret;
    }

    /// <summary>
    /// Accepts any position from first to last inclusive, so the end iterator is valid; a null
    /// vector or a pointer outside that range is reported. The iterator then adopts the owner word
    /// and stores the position.
    /// </summary>
    internal static unsafe std.fe* vectorConstIteratorInit(std.fe* this0, clm_win32.Log.clmLoggerComponent** _Ptr, std._Container_base_aux* _Pvector)
    {
        randomIteratorInit((std.ga*)this0);

        if (_Pvector == null || (uint)*(int*)((nint)_Pvector + 12) > (nuint)_Ptr || (nuint)_Ptr > (uint)*(int*)((nint)_Pvector + 16)) {
            _invalid_parameter_noinfo();
        }

        iteratorBaseAdopt((std._Iterator_base_aux*)this0, _Pvector);
        *(int*)((nint)this0 + 4) = (int)_Ptr;

        std.fe* ret = this0;
        return ret;
    }

    /// <summary>
    /// The byte difference shifted right by 2 gives elements; positions 0x1010 and 0x1004 give 12
    /// &gt;&gt; 2 = 3, and reversed they give -12 &gt;&gt; 2 = -3.
    /// </summary>
    internal static unsafe int vectorIteratorDifference(std.fe* this0, std.fe* _Right)
    {
        int ret;

        if (!iteratorHasContainer((std._Iterator_base_aux*)this0) || !iteratorSameContainer((std._Iterator_base_aux*)this0, (std._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }

        ret = *(int*)((nint)this0 + 4) - *(int*)((nint)_Right + 4) >> 2;
        return ret;
    }

    internal static unsafe std.fb.fd* listIteratorInit(std.fb.fd* this0, std.fw._Node* _Pnode, std.fb* _Plist)
    {
        std.fb.fd* ret;

        listConstIteratorInit((std.fb.fc*)this0, _Pnode, _Plist);
        ret = this0;
        return ret;
    }

    /// <summary>
    /// Refuses to dereference the head sentinel (end); the value lives 8 bytes into the node.
    /// </summary>
    internal static unsafe std.fi** listConstIteratorDeref(std.fb.fc* this0)
    {
        std.fi** ret;

        if (!iteratorHasContainer((std._Iterator_base_aux*)this0)) {
            _invalid_parameter_noinfo();
        }

        if (*(int*)((nint)this0 + 4) == *(int*)((nint)iteratorContainer((std._Iterator_base_aux*)this0) + 20)) {
            _invalid_parameter_noinfo();
        }

        ret = nodeValue((std.fw._Node*)*(int*)((nint)this0 + 4));
        return ret;
    }

    internal static unsafe std.fw._Node* listIteratorNode(std.fb.fc* this0)
    {
        std.fw._Node* ret;

        ret = (std.fw._Node*)*(int*)((nint)this0 + 4);
        return ret;
    }

    /// <summary>
    /// Delegates to newAuxConts with a zero hint.
    /// </summary>
    internal static unsafe std._Aux_cont* allocateAuxCont(std.cj* this0, uint _Count)
    {
        std._Aux_cont* ret;

        ret = newAuxConts(_Count, 0);
        return ret;
    }

    internal static unsafe std.fi** nodeValue(std.fw._Node* _Pnode)
    {
        return (std.fi**)((nint)_Pnode + 8);
    }

    /// <summary>
    /// The element allocator for the list sits at +16.
    /// </summary>
    internal static unsafe uint listMaxSize(std.fb* this0)
    {
        uint ret;

        ret = valueAllocatorMaxSize((std.fl*)((nint)this0 + 16));
        return ret;
    }

    internal static unsafe void allocatorConstructValuePtr(std.fl* this0, std.fi** _Ptr, std.fi** _Val)
    {
        constructValuePtr(_Ptr, _Val);
    }

    /// <summary>
    /// Returns the fixed cap 1073741823; times 4 bytes per slot that is 4294967292, the largest
    /// byte size that fits in 32 bits.
    /// </summary>
    internal static unsafe uint loggerAllocatorMaxSize(std.fr* this0)
    {
        uint count;
        uint ret;

        count = 1073741823u;
        if (0u < count)
        {
            ret = count;
        }
        else
        {
            ret = 1;
        }
        return ret;
    }

    internal static unsafe std.fk* vectorIteratorAdd(std.fk* this0, int _Off)
    {
        std.fk* ret;

        vectorConstIteratorAdd((std.fe*)this0, _Off);
        ret = this0;
        return ret;
    }

    /// <summary>
    /// The node is stored before the null-list check, so a reported misuse still leaves the
    /// position set.
    /// </summary>
    internal static unsafe std.fb.fc* listConstIteratorInit(std.fb.fc* this0, std.fw._Node* _Pnode, std.fb* _Plist)
    {
        std.fb.fc* ret;

        listIteratorBaseInit((std.gf*)this0);
        *(int*)((nint)this0 + 4) = (int)_Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        iteratorBaseAdopt((std._Iterator_base_aux*)this0, (std._Container_base_aux*)_Plist);

        ret = this0;
        return ret;
    }

    /// <summary>
    /// Refuses to step past the head sentinel, then follows the node's next link.
    /// </summary>
    internal static unsafe std.fb.fc* listConstIteratorIncrement(std.fb.fc* this0)
    {
        std.fb.fc* ret;

        if (!iteratorHasContainer((std._Iterator_base_aux*)this0)) {
            _invalid_parameter_noinfo();
        }

        if (*(int*)((nint)this0 + 4) == *(int*)((nint)iteratorContainer((std._Iterator_base_aux*)this0) + 20)) {
            _invalid_parameter_noinfo();
        }

        *(int*)((nint)this0 + 4) = *(int*)nodeNext((std.fw._Node*)*(int*)((nint)this0 + 4));

        ret = this0;
        return ret;
    }

    internal static unsafe std.gf* listIteratorBaseInit(std.gf* this0)
    {
        listIteratorSecureInit((std.gg*)this0);
        return this0;
    }

    internal static unsafe std.gg* listIteratorSecureInit(std.gg* this0)
    {
        iteratorBaseInit((std._Iterator_base_aux*)this0);

        std.gg* ret = this0;
        return ret;
    }

    /// <summary>
    /// Same fixed cap as loggerAllocatorMaxSize, again for 4-byte values.
    /// </summary>
    internal static unsafe uint valueAllocatorMaxSize(std.fl* this0)
    {
        uint count;
        uint ret;

        count = 1073741823u;
        if (0u < count)
        {
            ret = count;
        }
        else
        {
            ret = 1;
        }
        return ret;
    }

    /// <summary>
    /// The target pos + _Off*4 must stay within [first, last], compared as unsigned. For example,
    /// pos = first+8 with _Off = -3 gives first-4, which is reported.
    /// </summary>
    internal static unsafe std.fe* vectorConstIteratorAdd(std.fe* this0, int _Off)
    {
        if (!iteratorHasContainer((std._Iterator_base_aux*)this0)) {
            _invalid_parameter_noinfo();
        }

        if ((uint)(*(int*)((nint)this0 + 4) + _Off * 4) > (uint)*(int*)((nint)iteratorContainer((std._Iterator_base_aux*)this0) + 16) || (uint)(*(int*)((nint)this0 + 4) + _Off * 4) < (uint)*(int*)((nint)iteratorContainer((std._Iterator_base_aux*)this0) + 12)) {
            _invalid_parameter_noinfo();
        }

        *(int*)((nint)this0 + 4) = *(int*)((nint)this0 + 4) + _Off * 4;
        std.fe* ret = this0;
        return ret;
    }

    /// <summary>
    /// Allocators here carry no state, so rebinding returns the same object.
    /// </summary>
    internal static unsafe std.gd* rebindAllocator(std.gd* this0, std.fl* _Left)
    {
        return this0;
    }

    internal static unsafe void destroyNode(std.fw._Node* _Ptr)
    {
    }

    /// <summary>
    /// Placement-constructs a 4-byte node pointer in existing storage; the null test follows the
    /// placement-new result, which is _Ptr itself.
    /// </summary>
    internal static unsafe void constructNodePtr(std.fw._Node** _Ptr, std.fw._Node** _Val)
    {
        std.fw._Node** slot;
        void* where;

        where = (void*)_Ptr;
        slot = (std.fw._Node**)@new(4u, where);
        if (slot != null) {
            *(int*)slot = *(int*)_Val;
        }
        return;
    }

    internal static unsafe void destroyNodePtr(std.fw._Node** _Ptr)
    {
    }

    internal static unsafe clm_win32.Log.clmLoggerComponent** vectorUninitializedMove(std.fj* this0, clm_win32.Log.clmLoggerComponent** _First, clm_win32.Log.clmLoggerComponent** _Last, clm_win32.Log.clmLoggerComponent** _Ptr)
    {
        clm_win32.Log.clmLoggerComponent** ret;

        ret = uninitializedMoveLoggers(_First, _Last, _Ptr, (std.fr*)((nint)this0 + 8));
        return ret;
    }

    internal static unsafe std.cj* rebindAllocator(std.cj* this0, std.fr* _Left)
    {
        return this0;
    }

    internal static unsafe std.gc* rebindAllocator(std.gc* this0, std.fl* _Left)
    {
        return this0;
    }

    /// <summary>
    /// Same placement pattern as constructNodePtr, for list values.
    /// </summary>
    internal static unsafe void constructValuePtr(std.fi** _Ptr, std.fi** _Val)
    {
        std.fi** slot;
        void* where;

        where = (void*)_Ptr;
        slot = (std.fi**)@new(4u, where);
        if (slot != null) {
            *(int*)slot = *(int*)_Val;
        }
        return;
    }

    internal static unsafe std.cj* rebindAllocator(std.cj* this0, std.fl* _Left)
    {
        return this0;
    }

    /// <summary>
    /// Tag dispatch to iteratorPointer, which returns the raw position without checks.
    /// </summary>
    internal static unsafe clm_win32.Log.clmLoggerComponent** uncheckedIterator(std.fk* _It)
    {
        clm_win32.Log.clmLoggerComponent** ret;

        ret = uncheckedIterator(_It, default(std._Different_checked_iterator_base_type_tag));
        return ret;
    }

    /// <summary>
    /// Writes a raw pointer back into the iterator's position without range checks.
    /// </summary>
    internal static unsafe void resetIterator(std.fk* _Dest, clm_win32.Log.clmLoggerComponent*** _Src)
    {
        setIteratorBase(_Dest, (clm_win32.Log.clmLoggerComponent**)*(int*)_Src);
    }

    /// <summary>
    /// Tag dispatch to the overload that dereferences the pointer-to-pointer.
    /// </summary>
    internal static unsafe clm_win32.Log.clmLoggerComponent** uncheckedPointer(clm_win32.Log.clmLoggerComponent*** _It)
    {
        clm_win32.Log.clmLoggerComponent** ret;

        ret = uncheckedPointer(_It, default(std._Unchanged_checked_iterator_base_type_tag));
        return ret;
    }

    /// <summary>
    /// Tag functions like this one return or create an empty marker used only to choose an
    /// overload.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* iteratorCategory(std.random_access_iterator_tag* __unnamed000, clm_win32.Log.clmLoggerComponent*** __unnamed001, clm_win32.Log.clmLoggerComponent*** __unnamed002)
    {
        std.random_access_iterator_tag* ret;

        ret = __unnamed000;
        return ret;
    }

    /// <summary>
    /// The scalar tag sends logger-pointer ranges to the memmove_s-based copy helpers instead of
    /// per-element loops.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag pointerCategory(clm_win32.Log.clmLoggerComponent*** __unnamed000, clm_win32.Log.clmLoggerComponent*** __unnamed001)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// count = (last - first) &gt;&gt; 2; the returned end is _Dest + count*4 even for zero
    /// elements. For 3 slots, 12 bytes move and the result is _Dest + 12.
    /// </summary>
    internal static unsafe clm_win32.Log.clmLoggerComponent** copyLoggers(clm_win32.Log.clmLoggerComponent** _First, clm_win32.Log.clmLoggerComponent** _Last, clm_win32.Log.clmLoggerComponent** _Dest, std.random_access_iterator_tag __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        int count;
        clm_win32.Log.clmLoggerComponent** ret;

        count = (int)((nint)_Last - (nint)_First >> 2);
        ret = (clm_win32.Log.clmLoggerComponent**)((nint)_Dest + count * 4);
        if (count > 0)
        {
            memmove_s((void*)_Dest, (uint)(count * 4), (void*)_First, (uint)(count * 4));
        }
        return ret;
    }

    /// <summary>
    /// Forwards to uncheckedFillLoggers; the tags only select this overload.
    /// </summary>
    internal static unsafe void fillLoggersN(clm_win32.Log.clmLoggerComponent** _First, uint _Count, clm_win32.Log.clmLoggerComponent** _Val, std.fr* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        uncheckedFillLoggers(_First, _Count, _Val);
        return;
    }

    /// <summary>
    /// Raw pointers need no destruction, so the range is left as it is.
    /// </summary>
    internal static unsafe void destroyLoggerRange(clm_win32.Log.clmLoggerComponent** _First, clm_win32.Log.clmLoggerComponent** _Last, std.fr* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Stores the same 4-byte pointer value into each slot from _First up to _Last.
    /// </summary>
    internal static unsafe void fillLoggers(clm_win32.Log.clmLoggerComponent** _First, clm_win32.Log.clmLoggerComponent** _Last, clm_win32.Log.clmLoggerComponent** _Val)
    {
        while ((nint)_First != (nint)_Last)
        {
            *(int*)_First = *(int*)_Val;
            _First = (clm_win32.Log.clmLoggerComponent**)((nint)_First + 4);
        }
        return;
    }

    /// <summary>
    /// The undefined-move tag makes moveLoggers fall back to copying.
    /// </summary>
    internal static unsafe std._Undefined_move_tag moveCategory(clm_win32.Log.clmLoggerComponent*** this0)
    {
        return default(std._Undefined_move_tag);
    }

    internal static unsafe void setIteratorBase(std.fk* this0, clm_win32.Log.clmLoggerComponent** _Base)
    {
        *(int*)((nint)this0 + 4) = (int)_Base;
        return;
    }

    internal static unsafe clm_win32.Log.clmLoggerComponent** uncheckedIterator(std.fk* _It, std._Different_checked_iterator_base_type_tag __unnamed001)
    {
        clm_win32.Log.clmLoggerComponent** ret;

        ret = iteratorPointer(_It);
        return ret;
    }

    internal static unsafe clm_win32.Log.clmLoggerComponent** uncheckedPointer(clm_win32.Log.clmLoggerComponent*** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        clm_win32.Log.clmLoggerComponent** ret;

        ret = (clm_win32.Log.clmLoggerComponent**)*(int*)_It;
        return ret;
    }

    /// <summary>
    /// Copies through uninitializedCopyLoggerRange; the source slots are left as they were.
    /// </summary>
    internal static unsafe clm_win32.Log.clmLoggerComponent** moveLoggers(clm_win32.Log.clmLoggerComponent** _First, clm_win32.Log.clmLoggerComponent** _Last, clm_win32.Log.clmLoggerComponent** _Dest, std.fr* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        clm_win32.Log.clmLoggerComponent** ret;

        ret = uninitializedCopyLoggerRange(_First, _Last, _Dest, _Al);
        return ret;
    }

    /// <summary>
    /// _Dest marks the end of the destination range; start = _Dest - count*4 is returned. For _Dest
    /// 0x2010 and 2 slots, 8 bytes move to 0x2008.
    /// </summary>
    internal static unsafe clm_win32.Log.clmLoggerComponent** copyLoggersBackward(clm_win32.Log.clmLoggerComponent** _First, clm_win32.Log.clmLoggerComponent** _Last, clm_win32.Log.clmLoggerComponent** _Dest, std.random_access_iterator_tag __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        int count;
        clm_win32.Log.clmLoggerComponent** start;
        clm_win32.Log.clmLoggerComponent** ret;

        count = (int)((nint)_Last - (nint)_First >> 2);
        start = (clm_win32.Log.clmLoggerComponent**)((nint)_Dest - count * 4);
        if (count > 0)
        {
            memmove_s((void*)start, (uint)(count * 4), (void*)_First, (uint)(count * 4));
        }
        ret = start;
        return ret;
    }

    internal static unsafe clm_win32.Log.clmLoggerComponent** iteratorPointer(std.fk* this0)
    {
        clm_win32.Log.clmLoggerComponent** ret;

        ret = (clm_win32.Log.clmLoggerComponent**)*(int*)((nint)this0 + 4);
        return ret;
    }

    internal static unsafe std.random_access_iterator_tag* iteratorCategory(std.random_access_iterator_tag* __unnamed000, clm_win32.Log.clmLoggerComponent*** __unnamed001)
    {
        std.random_access_iterator_tag* ret;

        ret = __unnamed000;
        return ret;
    }

    /// <summary>
    /// Count-driven fill: writes _Val into _Count consecutive slots.
    /// </summary>
    internal static unsafe void fillLoggersCount(clm_win32.Log.clmLoggerComponent** _First, uint _Count, clm_win32.Log.clmLoggerComponent** _Val, std._Range_checked_iterator_tag __unnamed003)
    {
        while (0u < _Count)
        {
            *(int*)_First = *(int*)_Val;
            _Count = _Count - 1;
            _First = (clm_win32.Log.clmLoggerComponent**)((nint)_First + 4);
        }
        return;
    }

    /// <summary>
    /// The same memmove_s copy as copyLoggers, with an unsigned count.
    /// </summary>
    internal static unsafe clm_win32.Log.clmLoggerComponent** uninitializedCopyLoggers(clm_win32.Log.clmLoggerComponent** _First, clm_win32.Log.clmLoggerComponent** _Last, clm_win32.Log.clmLoggerComponent** _Dest, std.fr* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        uint count;
        clm_win32.Log.clmLoggerComponent** ret;

        count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        ret = (clm_win32.Log.clmLoggerComponent**)((nint)_Dest + (int)(count * 4u));
        if (count > 0u) {
            memmove_s((void*)_Dest, count * 4u, (void*)_First, count * 4u);
        }
        return ret;
    }

    /// <summary>
    /// Tests only the first word for non-zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool secureIteratorHasContainer(std._Iterator_base_secure* this0)
    {
        bool ret;

        ret = *(int*)this0 != 0;
        return ret;
    }

    [SpecialName]
    internal static unsafe clm_win32.LicenseServerTools* assign(clm_win32.LicenseServerTools* _Left, clm_win32.LicenseServerTools* _Right)
    {
        return _Left;
    }

    /// <summary>
    /// Same conversion as toNativeString: ANSI temp copy, assign, then free; a null s returns a
    /// fixed negative code and leaves rlt unchanged.
    /// </summary>
    internal static unsafe int toString(string s, std.p* rlt)
    {
        int ret;
        IntPtr ptr;

        if (s != null)
        {
            ptr = Marshal.StringToHGlobalAnsi(s);
            assignString(rlt, (sbyte*)ptr.ToPointer());
            Marshal.FreeHGlobal(ptr);
            ret = 0;
        }
        else
        {
            ret = -2147467261;
        }
        return ret;
    }

    /// <summary>
    /// Widens a null-terminated ANSI string; a null pointer gives null rather than an empty string.
    /// </summary>
    internal static unsafe string toString(sbyte* lpsz)
    {
        string ret;

        if (lpsz != null)
        {
            ret = new string(lpsz);
        }
        else
        {
            ret = null;
        }
        return ret;
    }

    /// <summary>
    /// Same reflection lookup and fallback as exceptionToHResult.
    /// </summary>
    internal static int toHRESULT(Exception e)
    {
        PropertyInfo property = null;
        try
        {
            property = typeof(Exception).GetProperty("HResult", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetProperty);
            if (property != null)
            {
                int hr = (int)property.GetValue(e, null);
                if (hr < 0)
                {
                    return hr;
                }
            }
        }
        catch (Exception)
        {
        }
        return -2147418113;
    }

    /// <summary>
    /// Once the flag is set, later calls return at once. Otherwise reflection reaches the
    /// non-public SettingsSectionInternal type, gets its static Section object and sets its private
    /// useUnsafeHeaderParsing field to true. If any step finds nothing, the flag stays false and
    /// the next call tries again.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool enableUnsafeHeaderParsing()
    {
        if (!unsafeHeaderParsingEnabled)
        {
            Assembly assembly = Assembly.GetAssembly(typeof(System.Net.Configuration.SettingsSection));
            if (assembly != null)
            {
                Type type = assembly.GetType("System.Net.Configuration.SettingsSectionInternal");
                if (type != null)
                {
                    object obj = type.InvokeMember("Section", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.GetProperty, null, null, new object[0]);
                    if (obj != null)
                    {
                        FieldInfo field = type.GetField("useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (field != null)
                        {
                            field.SetValue(obj, true);
                            unsafeHeaderParsingEnabled = true;
                        }
                    }
                }
            }
        }
        return unsafeHeaderParsingEnabled;
    }

    internal static unsafe System.Net.WebProxy createWebProxy(sbyte* _proxy)
    {
        string str = null;
        string[] array = null;
        System.Uri address = null;
        System.Net.WebProxy proxy = null;
        System.Net.CredentialCache cache = null;
        System.Net.NetworkCredential credential = null;
        if ((_proxy != null) && (*_proxy != 0))
        {
            str = new string(_proxy);
            str = str.Trim(new char[] { ';' });
            array = str.Split(new char[] { ';' });
            if (array.Length >= 2)
            {
                address = new System.Uri(string.Format("http://{0}:{1}", array[0], array[1]));
                proxy = new System.Net.WebProxy(address, true);
                if (array.Length >= 3)
                {
                    cache = new System.Net.CredentialCache();
                    credential = new System.Net.NetworkCredential(array[2], (array.Length >= 4) ? array[3] : "");
                    // The same credential is registered for both Basic and Digest on the proxy
                    // address, so either challenge can be answered.
                    cache.Add(address, "Basic", credential);
                    cache.Add(address, "Digest", credential);
                    proxy.UseDefaultCredentials = false;
                    proxy.Credentials = cache;
                }
                else
                {
                    proxy.UseDefaultCredentials = false;
                    proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                }
                // Called on both credential paths before the proxy is returned.
                enableUnsafeHeaderParsing();
                return proxy;
            }
        }
        return null;
    }

    internal static unsafe int collectFulfillmentIds(clm_win32.services.flexnet.LicenseService.getFulfillmentsQueryResponseType rsp, [MarshalAs(UnmanagedType.U1)] bool excludeObsolete, std.hx* activationsIdFilter, std.hx* fulfillmentIDs)
    {
        int ret = 0;

        // FNO db response is only available in the "responseData" container
        if (rsp.responseData != null && rsp.responseData.Length > 0)
        {
            // insertFulfillmentIds applies the obsolete exclusion and the activation-ID filter
            // while filling the output set.
            ret = insertFulfillmentIds(rsp.responseData, excludeObsolete, activationsIdFilter, fulfillmentIDs);
        }
        else
        {
            // Fixed error code for a response with no data.
            ret = -1878983661;
        }

        return ret;
    }

    /// <summary>
    /// Copy-assigns a 368-byte record field by field. The strings sit at 28-byte steps (4, 32, 60,
    /// then 92 through 204) and are deep-copied with assignString; the ints, longs and one byte are
    /// copied raw. Bytes 244–247, 317–319 and 348–351 are not copied.
    /// </summary>
    internal static unsafe clm.activatable_t* copyActivatable(clm.activatable_t* this0, clm.activatable_t* _Copy)
    {
        *(int*)this0 = *(int*)_Copy;
        assignString((std.p*)((nint)this0 + 4), (std.p*)((nint)_Copy + 4));
        assignString((std.p*)((nint)this0 + 32), (std.p*)((nint)_Copy + 32));
        assignString((std.p*)((nint)this0 + 60), (std.p*)((nint)_Copy + 60));
        *(int*)((nint)this0 + 88) = *(int*)((nint)_Copy + 88);
        assignString((std.p*)((nint)this0 + 92), (std.p*)((nint)_Copy + 92));
        assignString((std.p*)((nint)this0 + 120), (std.p*)((nint)_Copy + 120));
        assignString((std.p*)((nint)this0 + 148), (std.p*)((nint)_Copy + 148));
        assignString((std.p*)((nint)this0 + 176), (std.p*)((nint)_Copy + 176));
        assignString((std.p*)((nint)this0 + 204), (std.p*)((nint)_Copy + 204));
        *(int*)((nint)this0 + 232) = *(int*)((nint)_Copy + 232);
        *(int*)((nint)this0 + 236) = *(int*)((nint)_Copy + 236);
        *(int*)((nint)this0 + 240) = *(int*)((nint)_Copy + 240);
        *(long*)((nint)this0 + 248) = *(long*)((nint)_Copy + 248);
        assignString((std.p*)((nint)this0 + 256), (std.p*)((nint)_Copy + 256));
        *(int*)((nint)this0 + 284) = *(int*)((nint)_Copy + 284);
        assignString((std.p*)((nint)this0 + 288), (std.p*)((nint)_Copy + 288));
        *(byte*)((nint)this0 + 316) = *(byte*)((nint)_Copy + 316);
        assignString((std.p*)((nint)this0 + 320), (std.p*)((nint)_Copy + 320));
        *(long*)((nint)this0 + 352) = *(long*)((nint)_Copy + 352);
        *(long*)((nint)this0 + 360) = *(long*)((nint)_Copy + 360);

        return this0;
    }

    /// <summary>
    /// Online query for active fulfillments with no activation filter; the shared getFulfillments
    /// does the work.
    /// </summary>
    internal static unsafe int getActiveFulfillments(sbyte* urlFNOServices, sbyte* serviceCredential, int requestTimeout, sbyte* proxy, sbyte* entitlementID, std.hx* fulfillmentIDs, std.p* errorMessage)
    {
        int ret = getFulfillments(urlFNOServices, serviceCredential, requestTimeout, proxy, entitlementID, clm_win32.Entitlement.fulfillmentstate_t.FULFILLMENT_STATE_ACTIVE, null, fulfillmentIDs, errorMessage);
        return ret;
    }

    /// <summary>
    /// Reads from the offline file's active-fulfillments section; the true argument is passed
    /// straight to getFulfillmentsOffline.
    /// </summary>
    internal static unsafe int getActiveFulfillmentsOffline(clm_win32.OfflineFile* offlineFile, sbyte* entitlementID, std.hx* fulfillmentIDs, std.p* errorMessage)
    {
        int ret = getFulfillmentsOffline(offlineFile, activeFulfillmentsSection, entitlementID, true, fulfillmentIDs, errorMessage);
        return ret;
    }

    /// <summary>
    /// Same query as getActiveFulfillments, but the result goes to the active section of the
    /// offline file.
    /// </summary>
    internal static unsafe int getActiveFulfillmentsToFile(sbyte* urlFNOServices, sbyte* serviceCredential, int requestTimeout, sbyte* proxy, sbyte* entitlementID, clm_win32.OfflineFile* offlineFile, std.p* errorMessage)
    {
        int ret = getFulfillmentsToFile(urlFNOServices, serviceCredential, requestTimeout, proxy, entitlementID, clm_win32.Entitlement.fulfillmentstate_t.FULFILLMENT_STATE_ACTIVE, offlineFile, activeFulfillmentsSection, errorMessage);
        return ret;
    }

    /// <summary>
    /// Online query for obsolete fulfillments, with no filter.
    /// </summary>
    internal static unsafe int getObsoleteFulfillments(sbyte* urlFNOServices, sbyte* serviceCredential, int requestTimeout, sbyte* proxy, sbyte* entitlementID, std.hx* fulfillmentIDs, std.p* errorMessage)
    {
        int ret = getFulfillments(urlFNOServices, serviceCredential, requestTimeout, proxy, entitlementID, clm_win32.Entitlement.fulfillmentstate_t.FULFILLMENT_STATE_OBSOLETE, null, fulfillmentIDs, errorMessage);
        return ret;
    }

    /// <summary>
    /// The only variant that passes an activation filter; it asks for the unfulfilled state.
    /// </summary>
    internal static unsafe int getUnfulfilledFulfillments(sbyte* urlFNOServices, sbyte* serviceCredential, int requestTimeout, sbyte* proxy, sbyte* entitlementID, std.hw* filter, std.hx* fulfillmentIDs, std.p* errorMessage)
    {
        int ret = getFulfillments(urlFNOServices, serviceCredential, requestTimeout, proxy, entitlementID, clm_win32.Entitlement.fulfillmentstate_t.FULFILLMENT_STATE_UNFULFILLED, filter, fulfillmentIDs, errorMessage);
        return ret;
    }

    /// <summary>
    /// Offline counterpart that reads the obsolete section.
    /// </summary>
    internal static unsafe int getObsoleteFulfillmentsOffline(clm_win32.OfflineFile* offlineFile, sbyte* entitlementID, std.hx* fulfillmentIDs, std.p* errorMessage)
    {
        int ret = getFulfillmentsOffline(offlineFile, obsoleteFulfillmentsSection, entitlementID, true, fulfillmentIDs, errorMessage);
        return ret;
    }

    /// <summary>
    /// Writes the obsolete query result into the obsolete section of the offline file.
    /// </summary>
    internal static unsafe int getObsoleteFulfillmentsToFile(sbyte* urlFNOServices, sbyte* serviceCredential, int requestTimeout, sbyte* proxy, sbyte* entitlementID, clm_win32.OfflineFile* offlineFile, std.p* errorMessage)
    {
        int ret = getFulfillmentsToFile(urlFNOServices, serviceCredential, requestTimeout, proxy, entitlementID, clm_win32.Entitlement.fulfillmentstate_t.FULFILLMENT_STATE_OBSOLETE, offlineFile, obsoleteFulfillmentsSection, errorMessage);
        return ret;
    }

    internal static unsafe void destroyIdSet(std.hx* this0)
    {
        setDestructor((std.ht*)this0);
    }

    internal static unsafe sbyte* stringIteratorDeref(std.fx* this0)
    {
        sbyte* ret;

        ret = stringConstIteratorDeref((std.fa*)this0);
        return ret;
    }

    /// <summary>
    /// The activatable vector uses the same first and last offsets (+12, +16) as the logger vector.
    /// </summary>
    internal static unsafe std.hr* activatableVectorBegin(std.hw* this0, std.hr* _Result)
    {
        std.hr* ret;

        activatableIteratorInit(_Result, (clm.activatable_t*)*(int*)((nint)this0 + 12), (std._Container_base_aux*)this0);
        ret = _Result;
        return ret;
    }

    internal static unsafe std.hr* activatableVectorEnd(std.hw* this0, std.hr* _Result)
    {
        std.hr* ret;

        activatableIteratorInit(_Result, (clm.activatable_t*)*(int*)((nint)this0 + 16), (std._Container_base_aux*)this0);
        ret = _Result;
        return ret;
    }

    /// <summary>
    /// End of the set is its head node, stored at +24.
    /// </summary>
    internal static unsafe std.ht.const_iterator* setEnd(std.ht* this0, std.ht.const_iterator* _Result)
    {
        std.ht.const_iterator* ret;

        setConstIteratorInit(_Result, (std.ie._Node*)*(int*)((nint)this0 + 24), this0);
        ret = _Result;
        return ret;
    }

    /// <summary>
    /// Frees every node under the root first, while the root pointer can still be read, then points
    /// root, leftmost and rightmost back at the head and zeroes the size at +28.
    /// </summary>
    internal static unsafe void setEraseAll(std.ht* this0)
    {
        setErase(this0, (std.ie._Node*)*(int*)treeRoot(this0));
        *(int*)treeRoot(this0) = *(int*)((nint)this0 + 24);
        *(int*)((nint)this0 + 28) = 0;
        *(int*)treeLeftmost(this0) = *(int*)((nint)this0 + 24);
        *(int*)treeRightmost(this0) = *(int*)((nint)this0 + 24);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool setIteratorNotEquals(std.ht.const_iterator* this0, std.ht.const_iterator* _Right)
    {
        bool ret;

        if (!setIteratorEquals(this0, _Right))
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    /// <summary>
    /// Same bounds rule as the logger iterator, but positions step by 368-byte records.
    /// </summary>
    internal static unsafe clm.activatable_t* activatableIteratorDeref(std.hr* this0)
    {
        clm.activatable_t* ret;

        if (!iteratorHasContainer((std._Iterator_base_aux*)this0)) {
            _invalid_parameter_noinfo();
        }
        if ((uint)*(int*)((nint)this0 + 4) >= (uint)*(int*)((nint)iteratorContainer((std._Iterator_base_aux*)this0) + 16)) {
            _invalid_parameter_noinfo();
        }
        ret = (clm.activatable_t*)*(int*)((nint)this0 + 4);
        return ret;
    }

    /// <summary>
    /// Moves the position one 368-byte record forward after the end check.
    /// </summary>
    internal static unsafe std.hr* activatableIteratorIncrement(std.hr* this0)
    {
        if (!iteratorHasContainer((std._Iterator_base_aux*)this0)) {
            _invalid_parameter_noinfo();
        }
        if ((uint)*(int*)((nint)this0 + 4) >= (uint)*(int*)((nint)iteratorContainer((std._Iterator_base_aux*)this0) + 16)) {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)this0 + 4) = *(int*)((nint)this0 + 4) + 368;
        std.hr* ret = this0;
        return ret;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool activatableIteratorNotEquals(std.hr* this0, std.hr* _Right)
    {
        bool ret;

        if (!activatableIteratorEquals(this0, _Right))
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    /// <summary>
    /// destroyStringSet, destroyTree, destroyTreeValue and destroyTreeNodes pass down to
    /// treeBaseDestructor.
    /// </summary>
    internal static unsafe void destroyStringSet(std.ib* this0)
    {
        destroyTree((std.ic*)this0);
    }

    internal static unsafe void destroyTree(std.ic* this0)
    {
        destroyTreeValue((std.ie*)this0);
        return;
    }

    internal static unsafe void destroyTreeValue(std.ie* this0)
    {
        destroyTreeNodes((std.ig*)this0);
        return;
    }

    internal static unsafe void destroyTreeNodes(std.ig* this0)
    {
        treeBaseDestructor((std.ip*)this0);
        return;
    }

    internal static unsafe std.fx* stringIteratorDecrement(std.fx* this0)
    {
        stringConstIteratorDecrement((std.fa*)this0);

        std.fx* ret = this0;
        return ret;
    }

    /// <summary>
    /// Subtracting is adding the negated offset, so the bounds checks in stringConstIteratorAdd
    /// apply to both.
    /// </summary>
    internal static unsafe std.fx* stringIteratorSubtract(std.fx* this0, int _Off)
    {
        std.fx* ret;

        ret = stringIteratorAdd(this0, -_Off);
        return ret;
    }

    /// <summary>
    /// A null first pointer means capacity 0; otherwise the byte span divided by 368, so 736 bytes
    /// give 2.
    /// </summary>
    internal static unsafe uint activatableVectorCapacity(std.hw* this0)
    {
        uint ret;

        if (*(int*)((nint)this0 + 12) == 0)
        {
            ret = 0;
        }
        else
        {
            ret = (uint)((*(int*)((nint)this0 + 20) - *(int*)((nint)this0 + 12)) / 368);
        }
        return ret;
    }

    internal static unsafe std.ih* activatableVectorBegin(std.hw* this0, std.ih* _Result)
    {
        std.ih* ret;

        activatableIteratorInit(_Result, (clm.activatable_t*)*(int*)((nint)this0 + 12), (std._Container_base_aux*)this0);
        ret = _Result;
        return ret;
    }

    internal static unsafe std.ih* activatableVectorEnd(std.hw* this0, std.ih* _Result)
    {
        std.ih* ret;

        activatableIteratorInit(_Result, (clm.activatable_t*)*(int*)((nint)this0 + 16), (std._Container_base_aux*)this0);
        ret = _Result;
        return ret;
    }

    /// <summary>
    /// A signed byte span divided by the 368-byte record size.
    /// </summary>
    internal static unsafe uint activatableVectorSize(std.hw* this0)
    {
        uint ret;

        ret = (uint)((*(int*)((nint)this0 + 16) - *(int*)((nint)this0 + 12)) / 368);
        return ret;
    }

    /// <summary>
    /// Returns _Ptr + _Count*368, the first record after the filled run.
    /// </summary>
    internal static unsafe clm.activatable_t* activatableUninitializedFill(std.hw* this0, clm.activatable_t* _Ptr, uint _Count, clm.activatable_t* _Val)
    {
        clm.activatable_t* ret;

        uninitializedFillActivatables(_Ptr, _Count, _Val, (std.ix*)((nint)this0 + 8));
        ret = (clm.activatable_t*)((nint)_Ptr + (int)(_Count * 368u));
        return ret;
    }

    /// <summary>
    /// The byte at +41 marks the head sentinel and shared nil leaves; a non-zero value stops every
    /// tree walk below.
    /// </summary>
    internal static unsafe sbyte* treeNodeIsNil(std.ie._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 41);
    }

    /// <summary>
    /// Set keys are the stored strings themselves; keyOf is an identity.
    /// </summary>
    internal static unsafe std.p* treeNodeKey(std.ie._Node* _Pnode)
    {
        std.p* ret;

        ret = keyOf(treeNodeValue(_Pnode));
        return ret;
    }

    /// <summary>
    /// Tree node layout: left child at 0, parent at +4, right child at +8, color at +40, nil flag
    /// at +41, and the string value at +12.
    /// </summary>
    internal static unsafe std.ie._Node** treeNodeLeft(std.ie._Node* _Pnode)
    {
        return (std.ie._Node**)_Pnode;
    }

    internal static unsafe std.ie._Node** treeNodeRight(std.ie._Node* _Pnode)
    {
        return (std.ie._Node**)((nint)_Pnode + 8);
    }

    /// <summary>
    /// Begin is the leftmost node, which the head node caches.
    /// </summary>
    internal static unsafe std.ht.iterator* setBegin(std.ht* this0, std.ht.iterator* _Result)
    {
        std.ht.iterator* ret;

        setIteratorInit(_Result, (std.ie._Node*)*(int*)treeLeftmost(this0), this0);
        ret = _Result;
        return ret;
    }

    /// <summary>
    /// Wraps treeLowerBound's node in a checked iterator.
    /// </summary>
    internal static unsafe std.ht.const_iterator* setLowerBound(std.ht* this0, std.ht.const_iterator* _Result, std.p* _Keyval)
    {
        std.ht.const_iterator* ret;

        setConstIteratorInit(_Result, treeLowerBound(this0, _Keyval), this0);
        ret = _Result;
        return ret;
    }

    /// <summary>
    /// Frees each right subtree recursively and walks the left spine in a loop, stopping at nil.
    /// Each node is destroyed with allocatorDestroyTreeNode and then freed with deallocateTreeNode.
    /// </summary>
    internal static unsafe void setErase(std.ht* this0, std.ie._Node* _Rootnode)
    {
        std.ie._Node* node;

        node = _Rootnode;
        while (*treeNodeIsNil(node) == 0)
        {
            setErase(this0, (std.ie._Node*)*(int*)treeNodeRight(node));
            node = (std.ie._Node*)*(int*)treeNodeLeft(node);
            allocatorDestroyTreeNode((std.iv*)((nint)this0 + 12), _Rootnode);
            deallocateTreeNode((std.iv*)((nint)this0 + 12), _Rootnode, 1u);
            _Rootnode = node;
        }
        return;
    }

    /// <summary>
    /// The head node's left slot caches the leftmost node, its right slot the rightmost node, and
    /// its parent slot the root.
    /// </summary>
    internal static unsafe std.ie._Node** treeLeftmost(std.ht* this0)
    {
        std.ie._Node** ret;

        ret = treeNodeLeft((std.ie._Node*)*(int*)((nint)this0 + 24));
        return ret;
    }

    internal static unsafe std.ie._Node** treeRightmost(std.ht* this0)
    {
        std.ie._Node** ret;

        ret = treeNodeRight((std.ie._Node*)*(int*)((nint)this0 + 24));
        return ret;
    }

    internal static unsafe std.ie._Node** treeRoot(std.ht* this0)
    {
        std.ie._Node** ret;

        ret = treeNodeParent((std.ie._Node*)*(int*)((nint)this0 + 24));
        return ret;
    }

    internal static unsafe std.p* keyOf(std.p* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ii* identity(std.ii* this0)
    {
        return this0;
    }

    /// <summary>
    /// Orders keys with the native stringLess; the comparator object at +8 is ignored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool keyLess(std.hu* this0, std.p* _Left, std.p* _Right)
    {
        bool ret;

        ret = stringLess(_Left, _Right);
        return ret;
    }

    /// <summary>
    /// The node is stored before the null-set check; the iterator then adopts the set's owner word.
    /// </summary>
    internal static unsafe std.ht.const_iterator* setConstIteratorInit(std.ht.const_iterator* this0, std.ie._Node* _Pnode, std.ht* _Plist)
    {
        std.ht.const_iterator* ret;

        treeIteratorBaseInit((std.iq*)this0);
        *(int*)((nint)this0 + 4) = (int)_Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        iteratorBaseAdopt((std._Iterator_base_aux*)this0, (std._Container_base_aux*)_Plist);
        ret = this0;
        return ret;
    }

    /// <summary>
    /// Iterators from different sets are reported before their node pointers are compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool setIteratorEquals(std.ht.const_iterator* this0, std.ht.const_iterator* _Right)
    {
        bool ret;

        if (!iteratorHasContainer((std._Iterator_base_aux*)this0) || !iteratorSameContainer((std._Iterator_base_aux*)this0, (std._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((nint)this0 + 4) == *(int*)((nint)_Right + 4))
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    internal static unsafe std.ie._Node* setIteratorNode(std.ht.const_iterator* this0)
    {
        std.ie._Node* ret;

        ret = (std.ie._Node*)*(int*)((nint)this0 + 4);
        return ret;
    }

    internal static unsafe std.ht.iterator* setIteratorInit(std.ht.iterator* this0, std.ie._Node* _Pnode, std.ht* _Plist)
    {
        setConstIteratorInit((std.ht.const_iterator*)this0, _Pnode, _Plist);
        return this0;
    }

    internal static unsafe std.ht.iterator* setIteratorDecrement(std.ht.iterator* this0)
    {
        setConstIteratorDecrement((std.ht.const_iterator*)this0);

        std.ht.iterator* ret = this0;
        return ret;
    }

    /// <summary>
    /// Accepts positions from first to last inclusive, like the logger iterator; a null vector or
    /// an outside pointer is reported.
    /// </summary>
    internal static unsafe std.hr* activatableIteratorInit(std.hr* this0, clm.activatable_t* _Ptr, std._Container_base_aux* _Pvector)
    {
        std.hr* ret;

        activatableIteratorBaseInit((std.ir*)this0);
        if (_Pvector == null || (uint)*(int*)((nint)_Pvector + 12) > (nuint)_Ptr || (nuint)_Ptr > (uint)*(int*)((nint)_Pvector + 16)) {
            _invalid_parameter_noinfo();
        }
        iteratorBaseAdopt((std._Iterator_base_aux*)this0, _Pvector);
        *(int*)((nint)this0 + 4) = (int)_Ptr;
        ret = this0;
        return ret;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool activatableIteratorEquals(std.hr* this0, std.hr* _Right)
    {
        bool ret;

        if (!iteratorHasContainer((std._Iterator_base_aux*)this0) || !iteratorSameContainer((std._Iterator_base_aux*)this0, (std._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((nint)this0 + 4) == *(int*)((nint)_Right + 4))
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    internal static unsafe std.iq* treeIteratorBaseInit(std.iq* this0)
    {
        treeIteratorSecureInit((std.it*)this0);
        return this0;
    }

    internal static unsafe std.ir* activatableIteratorBaseInit(std.ir* this0)
    {
        activatableIteratorSecureInit((std.iu*)this0);
        return this0;
    }

    internal static unsafe std.it* treeIteratorSecureInit(std.it* this0)
    {
        iteratorBaseInit((std._Iterator_base_aux*)this0);
        return this0;
    }

    internal static unsafe std.iu* activatableIteratorSecureInit(std.iu* this0)
    {
        iteratorBaseInit((std._Iterator_base_aux*)this0);
        return this0;
    }

    /// <summary>
    /// The bounds checks are in stringConstIteratorAdd.
    /// </summary>
    internal static unsafe std.fx* stringIteratorAdd(std.fx* this0, int _Off)
    {
        stringConstIteratorAdd((std.fa*)this0, _Off);

        std.fx* ret = this0;
        return ret;
    }

    /// <summary>
    /// For this iterator the first word is the string itself. When it is not -4, the iterator must
    /// have a string and sit above the string's data start, so stepping before the first character
    /// is reported. The position then moves back one byte.
    /// </summary>
    internal static unsafe std.fa* stringConstIteratorDecrement(std.fa* this0)
    {
        if (*(int*)this0 != -4)
        {
            if (!secureIteratorHasContainer((std._Iterator_base_secure*)this0)) {
                _invalid_parameter_noinfo();
            }
            if ((uint)*(int*)((nint)this0 + 4) <= (nuint)stringData((std.p*)*(int*)this0)) {
                _invalid_parameter_noinfo();
            }
        }
        *(int*)((nint)this0 + 4) = *(int*)((nint)this0 + 4) - 1;

        std.fa* ret = this0;
        return ret;
    }

    internal static unsafe void activatableVectorDestroyRange(std.hw* this0, clm.activatable_t* _First, clm.activatable_t* _Last)
    {
        destroyActivatables(_First, _Last, (std.ix*)((nint)this0 + 8));
    }

    internal static unsafe sbyte* treeNodeColor(std.ie._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 40);
    }

    internal static unsafe std.ie._Node** treeNodeParent(std.ie._Node* _Pnode)
    {
        return (std.ie._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe std.p* treeNodeValue(std.ie._Node* _Pnode)
    {
        return (std.p*)((nint)_Pnode + 12);
    }

    /// <summary>
    /// Non-const form: end is the head node.
    /// </summary>
    internal static unsafe std.ht.iterator* setEnd(std.ht* this0, std.ht.iterator* _Result)
    {
        std.ht.iterator* ret;

        setIteratorInit(_Result, (std.ie._Node*)*(int*)((nint)this0 + 24), this0);
        ret = _Result;
        return ret;
    }

    /// <summary>
    /// The node allocator sits at +20.
    /// </summary>
    internal static unsafe uint setMaxSize(std.ht* this0)
    {
        uint ret;

        ret = treeNodeMaxSize((std.ii*)((nint)this0 + 20));
        return ret;
    }

    /// <summary>
    /// Buys the head, marks it nil, and points root, leftmost and rightmost at it with size 0, so
    /// an empty set has begin equal to end equal to the head.
    /// </summary>
    internal static unsafe void setInit(std.ht* this0)
    {
        *(int*)((nint)this0 + 24) = (int)buyHeadNode(this0);
        *treeNodeIsNil((std.ie._Node*)*(int*)((nint)this0 + 24)) = 1;
        *(int*)treeRoot(this0) = *(int*)((nint)this0 + 24);
        *(int*)treeLeftmost(this0) = *(int*)((nint)this0 + 24);
        *(int*)treeRightmost(this0) = *(int*)((nint)this0 + 24);
        *(int*)((nint)this0 + 28) = 0;
        return;
    }

    /// <summary>
    /// Descends from the root, moving right while the node's key is less than the search key and
    /// otherwise recording the node and moving left. For keys {"b", "d"} and a search for "c": "b"
    /// &lt; "c" goes right, "d" is recorded and the walk goes left to nil, so the result is "d".
    /// The head is returned when no key is large enough.
    /// </summary>
    internal static unsafe std.ie._Node* treeLowerBound(std.ht* this0, std.p* _Keyval)
    {
        std.ie._Node* node;
        std.ie._Node* bound;

        node = (std.ie._Node*)*(int*)treeRoot(this0);
        bound = (std.ie._Node*)*(int*)((nint)this0 + 24);

        while (*treeNodeIsNil(node) == 0)
        {
            if (keyLess((std.hu*)((nint)this0 + 8), treeNodeKey(node), _Keyval)) {
                node = (std.ie._Node*)*(int*)treeNodeRight(node);
            }
            else {
                bound = node;
                node = (std.ie._Node*)*(int*)treeNodeLeft(node);
            }
        }

        return bound;
    }

    /// <summary>
    /// The right child becomes the pivot and its left subtree moves under _Wherenode. The pivot
    /// takes over _Wherenode's place under the parent, or becomes the root stored in the head. Nil
    /// children skip the parent update because they are shared sentinels.
    /// </summary>
    internal static unsafe void treeRotateLeft(std.ht* this0, std.ie._Node* _Wherenode)
    {
        std.ie._Node* pivot;

        pivot = (std.ie._Node*)*(int*)treeNodeRight(_Wherenode);
        *(int*)treeNodeRight(_Wherenode) = *(int*)treeNodeLeft(pivot);
        if (*treeNodeIsNil((std.ie._Node*)*(int*)treeNodeLeft(pivot)) == 0) {
            *(int*)treeNodeParent((std.ie._Node*)*(int*)treeNodeLeft(pivot)) = (int)_Wherenode;
        }
        *(int*)treeNodeParent(pivot) = *(int*)treeNodeParent(_Wherenode);
        if ((nint)_Wherenode == (nint)(nuint)(uint)*(int*)treeRoot(this0)) {
            *(int*)treeRoot(this0) = (int)pivot;
        }
        else if ((nint)_Wherenode == (nint)(nuint)(uint)*(int*)treeNodeLeft((std.ie._Node*)*(int*)treeNodeParent(_Wherenode))) {
            *(int*)treeNodeLeft((std.ie._Node*)*(int*)treeNodeParent(_Wherenode)) = (int)pivot;
        }
        else {
            *(int*)treeNodeRight((std.ie._Node*)*(int*)treeNodeParent(_Wherenode)) = (int)pivot;
        }

        *(int*)treeNodeLeft(pivot) = (int)_Wherenode;
        *(int*)treeNodeParent(_Wherenode) = (int)pivot;
        return;
    }

    /// <summary>
    /// Mirror of treeRotateLeft: the left child becomes the pivot, and its right subtree moves
    /// under _Wherenode.
    /// </summary>
    internal static unsafe void treeRotateRight(std.ht* this0, std.ie._Node* _Wherenode)
    {
        std.ie._Node* pivot;

        pivot = (std.ie._Node*)*(int*)treeNodeLeft(_Wherenode);
        *(int*)treeNodeLeft(_Wherenode) = *(int*)treeNodeRight(pivot);
        if (*treeNodeIsNil((std.ie._Node*)*(int*)treeNodeRight(pivot)) == 0) {
            *(int*)treeNodeParent((std.ie._Node*)*(int*)treeNodeRight(pivot)) = (int)_Wherenode;
        }
        *(int*)treeNodeParent(pivot) = *(int*)treeNodeParent(_Wherenode);
        if ((nint)_Wherenode == (nint)(nuint)(uint)*(int*)treeRoot(this0)) {
            *(int*)treeRoot(this0) = (int)pivot;
        }
        else if ((nint)_Wherenode == (nint)(nuint)(uint)*(int*)treeNodeRight((std.ie._Node*)*(int*)treeNodeParent(_Wherenode))) {
            *(int*)treeNodeRight((std.ie._Node*)*(int*)treeNodeParent(_Wherenode)) = (int)pivot;
        }
        else {
            *(int*)treeNodeLeft((std.ie._Node*)*(int*)treeNodeParent(_Wherenode)) = (int)pivot;
        }

        *(int*)treeNodeRight(pivot) = (int)_Wherenode;
        *(int*)treeNodeParent(_Wherenode) = (int)pivot;
        return;
    }

    [SpecialName]
    internal static unsafe std.ii* assign(std.ii* _Left, std.ii* _Right)
    {
        return _Left;
    }

    /// <summary>
    /// The count is ignored; each node was allocated on its own.
    /// </summary>
    internal static unsafe void deallocateTreeNode(std.iv* this0, std.ie._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Runs the node destructor without freeing memory; deallocateTreeNode frees it afterwards.
    /// </summary>
    internal static unsafe void allocatorDestroyTreeNode(std.iv* this0, std.ie._Node* _Ptr)
    {
        destroyTreeNode(_Ptr);
    }

    internal static unsafe void allocatorDestroyTreeNodePtr(std.iw* this0, std.ie._Node** _Ptr)
    {
        destroyTreeNodePtr(_Ptr);
    }

    internal static unsafe std.ht.const_iterator* setConstIteratorDecrement(std.ht.const_iterator* this0)
    {
        treeDecrement(this0);

        std.ht.const_iterator* ret = this0;
        return ret;
    }

    /// <summary>
    /// The byte difference divided by 368 gives records; the sign is kept.
    /// </summary>
    internal static unsafe int activatableIteratorDifference(std.hr* this0, std.hr* _Right)
    {
        int ret;

        if (!iteratorHasContainer((std._Iterator_base_aux*)this0) || !iteratorSameContainer((std._Iterator_base_aux*)this0, (std._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        ret = (*(int*)((nint)this0 + 4) - *(int*)((nint)_Right + 4)) / 368;
        return ret;
    }

    internal static unsafe std.ih* activatableIteratorInit(std.ih* this0, clm.activatable_t* _Ptr, std._Container_base_aux* _Pvector)
    {
        activatableIteratorInit((std.hr*)this0, _Ptr, _Pvector);
        return this0;
    }

    internal static unsafe uint activatableVectorMaxSize(std.hw* this0)
    {
        uint ret;

        ret = activatableAllocatorMaxSize((std.ix*)((nint)this0 + 8));
        return ret;
    }

    internal static unsafe void deallocateActivatables(std.ix* this0, clm.activatable_t* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe clm.activatable_t* allocateActivatables(std.ix* this0, uint _Count)
    {
        clm.activatable_t* ret;

        ret = newActivatables(_Count, 0);
        return ret;
    }

    /// <summary>
    /// Fixed node-count cap for the tree allocator.
    /// </summary>
    internal static unsafe uint treeNodeMaxSize(std.ii* this0)
    {
        uint count;
        uint ret;

        count = 153391689u;
        if (0u < count)
        {
            ret = count;
        }
        else
        {
            ret = 1;
        }
        return ret;
    }

    /// <summary>
    /// Delegates to newTreeNodes with a zero hint.
    /// </summary>
    internal static unsafe std.ie._Node* allocateTreeNode(std.iv* this0, uint _Count)
    {
        std.ie._Node* ret;

        ret = newTreeNodes(_Count, 0);
        return ret;
    }

    /// <summary>
    /// From end (the head), it moves to the rightmost node, and an empty tree is reported. With a
    /// left subtree it moves to that subtree's maximum. Otherwise it climbs while the current node
    /// is its parent's left child, and the parent where the climb stops becomes the new position
    /// unless the current node is flagged nil.
    /// </summary>
    internal static unsafe void treeDecrement(std.ht.const_iterator* this0)
    {
        std.ie._Node* parent;

        if (!iteratorHasContainer((std._Iterator_base_aux*)this0)) {
            _invalid_parameter_noinfo();
        }
        if (*treeNodeIsNil((std.ie._Node*)*(int*)((nint)this0 + 4)) != 0)
        {
            *(int*)((nint)this0 + 4) = *(int*)treeNodeRight((std.ie._Node*)*(int*)((nint)this0 + 4));
            if (*treeNodeIsNil((std.ie._Node*)*(int*)((nint)this0 + 4)) != 0) {
                _invalid_parameter_noinfo();
            }
        }
        else if (*treeNodeIsNil((std.ie._Node*)*(int*)treeNodeLeft((std.ie._Node*)*(int*)((nint)this0 + 4))) == 0)
        {
            *(int*)((nint)this0 + 4) = (int)treeMax((std.ie._Node*)*(int*)treeNodeLeft((std.ie._Node*)*(int*)((nint)this0 + 4)));
        }
        else
        {
            while (true)
            {
                parent = (std.ie._Node*)*(int*)treeNodeParent((std.ie._Node*)*(int*)((nint)this0 + 4));
                if (*treeNodeIsNil(parent) != 0 || *(int*)((nint)this0 + 4) != *(int*)treeNodeLeft(parent))
                {
                    break;
                }
                *(int*)((nint)this0 + 4) = (int)parent;
            }
            if (*treeNodeIsNil((std.ie._Node*)*(int*)((nint)this0 + 4)) != 0)
            {
                _invalid_parameter_noinfo();
            }
            else
            {
                *(int*)((nint)this0 + 4) = (int)parent;
            }
        }
    }

    internal static unsafe std.ih* activatableIteratorAdd(std.ih* this0, int _Off)
    {
        activatableConstIteratorAdd((std.hr*)this0, _Off);

        std.ih* ret = this0;
        return ret;
    }

    /// <summary>
    /// Fixed cap: 368 × 11671106 = 4294967008, which still fits in 32 bits, while one more record
    /// would not.
    /// </summary>
    internal static unsafe uint activatableAllocatorMaxSize(std.ix* this0)
    {
        uint count;
        uint ret;

        count = 11671106u;
        if (0u < count)
        {
            ret = count;
        }
        else
        {
            ret = 1;
        }
        return ret;
    }

    /// <summary>
    /// Follows right links until the next one is nil, giving the largest node in the subtree.
    /// </summary>
    internal static unsafe std.ie._Node* treeMax(std.ie._Node* _Pnode)
    {
        while (*treeNodeIsNil((std.ie._Node*)*(int*)treeNodeRight(_Pnode)) == 0)
        {
            _Pnode = (std.ie._Node*)*(int*)treeNodeRight(_Pnode);
        }
        return _Pnode;
    }

    /// <summary>
    /// Follows left links until the next one is nil, giving the smallest node in the subtree.
    /// </summary>
    internal static unsafe std.ie._Node* treeMin(std.ie._Node* _Pnode)
    {
        while (*treeNodeIsNil((std.ie._Node*)*(int*)treeNodeLeft(_Pnode)) == 0)
        {
            _Pnode = (std.ie._Node*)*(int*)treeNodeLeft(_Pnode);
        }
        return _Pnode;
    }

    internal static unsafe void allocatorConstructTreeNodePtr(std.iw* this0, std.ie._Node** _Ptr, std.ie._Node** _Val)
    {
        constructTreeNodePtr(_Ptr, _Val);
    }

    internal static unsafe std.ht.const_iterator* setConstIteratorIncrement(std.ht.const_iterator* this0)
    {
        treeIncrement(this0);

        std.ht.const_iterator* ret = this0;
        return ret;
    }

    /// <summary>
    /// The target pos + _Off*368 must lie within [first, last]; for example, _Off = 1 at last is
    /// reported.
    /// </summary>
    internal static unsafe std.hr* activatableConstIteratorAdd(std.hr* this0, int _Off)
    {
        if (!iteratorHasContainer((std._Iterator_base_aux*)this0)) {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((nint)this0 + 4) + _Off * 368) > (uint)*(int*)((nint)iteratorContainer((std._Iterator_base_aux*)this0) + 16) || (uint)(*(int*)((nint)this0 + 4) + _Off * 368) < (uint)*(int*)((nint)iteratorContainer((std._Iterator_base_aux*)this0) + 12)) {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)this0 + 4) = *(int*)((nint)this0 + 4) + _Off * 368;

        std.hr* ret = this0;
        return ret;
    }

    /// <summary>
    /// Advancing from end is reported. With a right subtree the position moves to that subtree's
    /// minimum; otherwise it climbs while coming from a right child. For the largest node the climb
    /// passes the root to the head, so the result is end.
    /// </summary>
    internal static unsafe void treeIncrement(std.ht.const_iterator* this0)
    {
        std.ie._Node* parent;

        if (!iteratorHasContainer((std._Iterator_base_aux*)this0)) {
            _invalid_parameter_noinfo();
        }
        if (*treeNodeIsNil((std.ie._Node*)*(int*)((nint)this0 + 4)) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*treeNodeIsNil((std.ie._Node*)*(int*)treeNodeRight((std.ie._Node*)*(int*)((nint)this0 + 4))) == 0)
        {
            *(int*)((nint)this0 + 4) = (int)treeMin((std.ie._Node*)*(int*)treeNodeRight((std.ie._Node*)*(int*)((nint)this0 + 4)));
        }
        else
        {
            while (true)
            {
                parent = (std.ie._Node*)*(int*)treeNodeParent((std.ie._Node*)*(int*)((nint)this0 + 4));
                if (*treeNodeIsNil(parent) != 0 || *(int*)((nint)this0 + 4) != *(int*)treeNodeRight(parent))
                {
                    break;
                }
                *(int*)((nint)this0 + 4) = (int)parent;
            }
            *(int*)((nint)this0 + 4) = (int)parent;
        }
    }

    internal static unsafe clm.activatable_t* activatableVectorUninitializedMove(std.hw* this0, clm.activatable_t* _First, clm.activatable_t* _Last, clm.activatable_t* _Ptr)
    {
        clm.activatable_t* ret;

        ret = uninitializedMoveActivatables(_First, _Last, _Ptr, (std.ix*)((nint)this0 + 8));
        return ret;
    }

    /// <summary>
    /// Flag 0 runs the destructor only; the node's memory is released separately.
    /// </summary>
    internal static unsafe void destroyTreeNode(std.ie._Node* _Ptr)
    {
        treeNodeDeletingDestructor(_Ptr, 0u);
    }

    internal static unsafe void destroyTreeNodePtr(std.ie._Node** _Ptr)
    {
    }

    /// <summary>
    /// Swapping a location with itself is skipped.
    /// </summary>
    internal static unsafe void swapChars(sbyte* _Left, sbyte* _Right)
    {
        if ((nint)_Left != (nint)_Right)
        {
            sbyte temp = *_Left;
            *_Left = *_Right;
            *_Right = temp;
        }
    }

    internal static unsafe std.iw* rebindAllocator(std.iw* this0, std.ii* _Left)
    {
        return this0;
    }

    internal static unsafe std.iv* rebindAllocator(std.iv* this0, std.ii* _Left)
    {
        return this0;
    }

    /// <summary>
    /// Same placement-new pattern as constructNodePtr, for tree node pointers.
    /// </summary>
    internal static unsafe void constructTreeNodePtr(std.ie._Node** _Ptr, std.ie._Node** _Val)
    {
        std.ie._Node** slot;
        void* where;

        where = (void*)_Ptr;
        slot = (std.ie._Node**)@new(4u, where);
        if (slot != null) {
            *(int*)slot = *(int*)_Val;
        }
        return;
    }

    internal static unsafe std.cj* rebindAllocator(std.cj* this0, std.ii* _Left)
    {
        return this0;
    }

    /// <summary>
    /// Bit 0 of a2 decides whether memory is freed after destruction; callers here pass 0.
    /// </summary>
    internal static unsafe void* treeNodeDeletingDestructor(std.ie._Node* this0, uint a2)
    {
        treeNodeDestructor(this0);
        if ((a2 & 1U) != 0) {
            delete((void*)this0);
        }
        return (void*)this0;
    }

    /// <summary>
    /// Only the string value at +12 owns resources.
    /// </summary>
    internal static unsafe void treeNodeDestructor(std.ie._Node* _Left)
    {
        destroyString((std.p*)((nint)_Left + 12));
        return;
    }

    /// <summary>
    /// Elements are bytes, so the byte span is the size and there is no shift.
    /// </summary>
    internal static unsafe uint byteVectorSize(std.jb* this0)
    {
        return (uint)(*(int*)((nint)this0 + 16) - *(int*)((nint)this0 + 12));
    }

    internal static unsafe void destroyByteVector(std.jf* this0)
    {
        byteVectorDestructor((std.jh*)this0);
    }

    /// <summary>
    /// Byte vector begin at +12 and end at +16, as checked iterators.
    /// </summary>
    internal static unsafe std.jg* byteVectorBegin(std.jb* this0, std.jg* _Result)
    {
        byteIteratorInit(_Result, (byte*)*(int*)((nint)this0 + 12), (std._Container_base_aux*)this0);
        return _Result;
    }

    internal static unsafe std.jg* byteVectorEnd(std.jb* this0, std.jg* _Result)
    {
        byteIteratorInit(_Result, (byte*)*(int*)((nint)this0 + 16), (std._Container_base_aux*)this0);
        return _Result;
    }

    /// <summary>
    /// Mirrors vectorBuy for 1-byte elements: pointers are cleared first, zero returns false, an
    /// oversize request goes to vectorTooLong, and otherwise end = first + capacity.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool byteVectorBuy(std.jb* this0, uint _Capacity)
    {
        *(int*)((nint)this0 + 12) = 0;
        *(int*)((nint)this0 + 16) = 0;
        *(int*)((nint)this0 + 20) = 0;

        bool ret;
        if (_Capacity != 0) {
            if (byteVectorMaxSize(this0) >= _Capacity) {
                *(int*)((nint)this0 + 12) = (int)allocateBytes((std.jc*)((nint)this0 + 8), _Capacity);
                *(int*)((nint)this0 + 16) = *(int*)((nint)this0 + 12);
                *(int*)((nint)this0 + 20) = *(int*)((nint)this0 + 12) + (int)_Capacity;
            }
            else {
                vectorTooLong();
            }
            ret = true;
            return ret;
        }
        ret = false;

        return ret;
    }

    /// <summary>
    /// Destroys [first, last), frees the block and nulls all three pointers; a null first pointer
    /// skips straight to nulling.
    /// </summary>
    internal static unsafe void byteVectorTidy(std.jb* this0)
    {
        if (*(int*)((nint)this0 + 12) != 0) {
            byteVectorDestroyRange(this0, (byte*)*(int*)((nint)this0 + 12), (byte*)*(int*)((nint)this0 + 16));
            deallocateBytes((std.jc*)((nint)this0 + 8), (byte*)*(int*)((nint)this0 + 12), (uint)(*(int*)((nint)this0 + 20) - *(int*)((nint)this0 + 12)));
        }
        *(int*)((nint)this0 + 12) = 0;
        *(int*)((nint)this0 + 16) = 0;
        *(int*)((nint)this0 + 20) = 0;
        return;
    }

    internal static unsafe std.jc* identity(std.jc* this0)
    {
        return this0;
    }

    [SpecialName]
    internal static unsafe std.jc* assign(std.jc* _Left, std.jc* _Right)
    {
        return _Left;
    }

    internal static unsafe byte* byteIteratorDeref(std.jg* this0)
    {
        byte* ret;

        ret = byteConstIteratorDeref((std.hv*)this0);
        return ret;
    }

    /// <summary>
    /// The allocator sits at +8.
    /// </summary>
    internal static unsafe uint byteVectorMaxSize(std.jb* this0)
    {
        return byteAllocatorMaxSize((std.jc*)((nint)this0 + 8));
    }

    internal static unsafe void byteVectorDestroyRange(std.jb* this0, byte* _First, byte* _Last)
    {
        destroyBytes(_First, _Last, (std.jc*)((nint)this0 + 8));
        return;
    }

    internal static unsafe void deallocateBytes(std.jc* this0, byte* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
        return;
    }

    internal static unsafe byte* allocateBytes(std.jc* this0, uint _Count)
    {
        byte* ret;

        ret = newBytes(_Count, 0);
        return ret;
    }

    internal static unsafe std.jg* byteIteratorInit(std.jg* this0, byte* _Ptr, std._Container_base_aux* _Pvector)
    {
        std.jg* ret;

        byteConstIteratorInit((std.hv*)this0, _Ptr, _Pvector);
        ret = this0;
        return ret;
    }

    /// <summary>
    /// Dereferencing needs an owner and a position below the vector's last pointer.
    /// </summary>
    internal static unsafe byte* byteConstIteratorDeref(std.hv* this0)
    {
        byte* ret;

        if (iteratorHasContainer((std._Iterator_base_aux*)this0) == false) {
            _invalid_parameter_noinfo();
        }
        if ((uint)*(int*)((nint)this0 + 4) >= (uint)*(int*)((nint)iteratorContainer((std._Iterator_base_aux*)this0) + 16)) {
            _invalid_parameter_noinfo();
        }
        ret = (byte*)*(int*)((nint)this0 + 4);
        return ret;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool byteIteratorNotEquals(std.hv* this0, std.hv* _Right)
    {
        bool ret;

        ret = byteIteratorEquals(this0, _Right) == false;
        return ret;
    }

    /// <summary>
    /// 1-byte elements allow the full 32-bit range.
    /// </summary>
    internal static unsafe uint byteAllocatorMaxSize(std.jc* this0)
    {
        uint count;
        uint ret;

        count = uint.MaxValue;
        if (0u < count) {
            ret = count;
        }
        else {
            ret = 1;
        }
        return ret;
    }

    /// <summary>
    /// Range check [first, last] inclusive, as for the other vector iterators.
    /// </summary>
    internal static unsafe std.hv* byteConstIteratorInit(std.hv* this0, byte* _Ptr, std._Container_base_aux* _Pvector)
    {
        byteIteratorBaseInit((std.ji*)this0);

        if (_Pvector == null || (uint)*(int*)((nint)_Pvector + 12) > (nuint)_Ptr || (nuint)_Ptr > (uint)*(int*)((nint)_Pvector + 16)) {
            _invalid_parameter_noinfo();
        }

        iteratorBaseAdopt((std._Iterator_base_aux*)this0, _Pvector);
        *(int*)((nint)this0 + 4) = (int)_Ptr;

        std.hv* ret = this0;
        return ret;
    }

    /// <summary>
    /// Mismatched containers are reported before positions are compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool byteIteratorEquals(std.hv* this0, std.hv* _Right)
    {
        bool ret;

        if (iteratorHasContainer((std._Iterator_base_aux*)this0) == false || iteratorSameContainer((std._Iterator_base_aux*)this0, (std._Iterator_base_aux*)_Right) == false) {
            _invalid_parameter_noinfo();
        }

        if (*(int*)((nint)this0 + 4) == *(int*)((nint)_Right + 4))
        {
            ret = true;
        }
        else
        {
            ret = false;
        }

        return ret;
    }

    internal static unsafe std.ji* byteIteratorBaseInit(std.ji* this0)
    {
        byteIteratorSecureInit((std.jj*)this0);
        return this0;
    }

    internal static unsafe std.jj* byteIteratorSecureInit(std.jj* this0)
    {
        iteratorBaseInit((std._Iterator_base_aux*)this0);

        std.jj* ret = this0;
        return ret;
    }

    internal static unsafe clm.activatable_t* uncheckedPointer(clm.activatable_t** _It)
    {
        clm.activatable_t* ret;

        ret = uncheckedPointer(_It, default(std._Unchanged_checked_iterator_base_type_tag));
        return ret;
    }

    internal static unsafe std.random_access_iterator_tag* iteratorCategory(std.random_access_iterator_tag* __unnamed000, clm.activatable_t** __unnamed001, clm.activatable_t** __unnamed002)
    {
        return __unnamed000;
    }

    /// <summary>
    /// The non-scalar tag sends activatable ranges to the per-element loops, since their strings
    /// need real copies and not memmove.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag pointerCategory(clm.activatable_t** __unnamed000, clm.activatable_t** __unnamed001)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Runs the destructor on each 368-byte record in turn; no memory is freed here.
    /// </summary>
    internal static unsafe void destroyActivatableRange(clm.activatable_t* _First, clm.activatable_t* _Last, std.ix* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while ((nint)_First != (nint)_Last)
        {
            allocatorDestroyActivatable(_Al, _First);
            _First = (clm.activatable_t*)((nint)_First + 368);
        }
        return;
    }

    /// <summary>
    /// Copy-assigns _Val into each record that already exists in the range.
    /// </summary>
    internal static unsafe void fillActivatables(clm.activatable_t* _First, clm.activatable_t* _Last, clm.activatable_t* _Val)
    {
        while ((nint)_First != (nint)_Last)
        {
            copyActivatable(_First, _Val);
            _First = (clm.activatable_t*)((nint)_First + 368);
        }
        return;
    }

    internal static unsafe std._Undefined_move_tag moveCategory(clm.activatable_t** this0)
    {
        return default(std._Undefined_move_tag);
    }

    internal static unsafe std.cj* rebindAllocator(std.cj* this0, std.jc* _Left)
    {
        return this0;
    }

    /// <summary>
    /// Placement copy-construction into raw storage, unlike copyActivatable, which assigns into a
    /// live record.
    /// </summary>
    internal static unsafe void allocatorConstructActivatable(std.ix* this0, clm.activatable_t* _Ptr, clm.activatable_t* _Val)
    {
        copyConstructActivatable(_Ptr, _Val);
        return;
    }

    internal static unsafe void allocatorDestroyActivatable(std.ix* this0, clm.activatable_t* _Ptr)
    {
        destroyActivatable(_Ptr);
        return;
    }

    internal static unsafe clm.activatable_t* uncheckedPointer(clm.activatable_t** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        clm.activatable_t* ret;

        ret = (clm.activatable_t*)*(int*)_It;
        return ret;
    }

    /// <summary>
    /// Copies forward record by record and returns the destination just past the last copied
    /// record.
    /// </summary>
    internal static unsafe clm.activatable_t* copyActivatables(clm.activatable_t* _First, clm.activatable_t* _Last, clm.activatable_t* _Dest, std.forward_iterator_tag __unnamed003, std._Nonscalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        while ((nint)_First != (nint)_Last) 
        {
            copyActivatable(_Dest, _First);
            _Dest = (clm.activatable_t*)((nint)_Dest + 368);
            _First = (clm.activatable_t*)((nint)_First + 368);
        }
        return _Dest;
    }

    /// <summary>
    /// With no move support, moving is done by copying into uninitialized storage.
    /// </summary>
    internal static unsafe clm.activatable_t* moveActivatables(clm.activatable_t* _First, clm.activatable_t* _Last, clm.activatable_t* _Dest, std.ix* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        clm.activatable_t* ret;

        ret = uninitializedCopyActivatableRange(_First, _Last, _Dest, _Al);
        return ret;
    }

    internal static unsafe byte* uncheckedPointer(byte** _It)
    {
        byte* ret;

        ret = uncheckedPointer(_It, default(std._Unchanged_checked_iterator_base_type_tag));
        return ret;
    }

    internal static unsafe std.random_access_iterator_tag* iteratorCategory(std.random_access_iterator_tag* __unnamed000, byte** __unnamed001, byte** __unnamed002)
    {
        return __unnamed000;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag pointerCategory(byte** __unnamed000, byte** __unnamed001)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// A byte count with no scaling; a zero-length range skips memmove_s and returns _Dest.
    /// </summary>
    internal static unsafe byte* copyBytes(byte* _First, byte* _Last, byte* _Dest, std.random_access_iterator_tag __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        int count;
        byte* ret;

        count = (int)((nint)_Last - (nint)_First);
        ret = (byte*)((nint)_Dest + count);
        if (count > 0)
        {
            memmove_s((void*)_Dest, (uint)count, (void*)_First, (uint)count);
        }
        return ret;
    }

    internal static unsafe void destroyByteRange(byte* _First, byte* _Last, std.jc* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Flag 0: destroy in place and keep the memory.
    /// </summary>
    internal static unsafe void destroyActivatable(clm.activatable_t* _Ptr)
    {
        activatableDeletingDestructor(_Ptr, 0u);
        return;
    }

    internal static unsafe void* activatableDeletingDestructor(clm.activatable_t* this0, uint a2)
    {
        activatableDestructor(this0);

        if ((a2 & 1U) != 0) {
            delete((void*)this0);
        }

        return (void*)this0;
    }

    /// <summary>
    /// Copies from the back, so a range shifted to higher addresses is read before it is
    /// overwritten; _Dest starts one past the end, and the new start is returned.
    /// </summary>
    internal static unsafe clm.activatable_t* copyActivatablesBackward(clm.activatable_t* _First, clm.activatable_t* _Last, clm.activatable_t* _Dest, std.forward_iterator_tag __unnamed003, std._Nonscalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        while ((nint)_First != (nint)_Last)
        {
            _Last = (clm.activatable_t*)((nint)_Last - 368);
            _Dest = (clm.activatable_t*)((nint)_Dest - 368);
            copyActivatable(_Dest, _Last);
        }
        return _Dest;
    }

    internal static unsafe byte* uncheckedPointer(byte** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        byte* ret;

        ret = (byte*)*(int*)_It;
        return ret;
    }

    /// <summary>
    /// Thin wrapper over the native findSubstring.
    /// </summary>
    internal static unsafe sbyte* strstr(sbyte* _Str, sbyte* _SubStr)
    {
        sbyte* ret;

        ret = findSubstring(_Str, _SubStr);
        return ret;
    }

    /// <summary>
    /// Zero or any value with the top bit set (non-positive as int) passes through. Otherwise the
    /// low 16 bits get the 0x80070000 prefix: 5 becomes 0x80070005, and 0x10005 also becomes
    /// 0x80070005 because the upper bits are dropped.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint status;

        if ((int)x <= 0)
        {
            status = x;
        }
        else
        {
            status = (x & 0xffff) | 0x80070000;
        }
        return (int)status;
    }

    internal static unsafe clm_win32.LicenseServerTools* identity(clm_win32.LicenseServerTools* _Left)
    {
        return _Left;
    }

    internal static unsafe void destroyLicenseServerTools(clm_win32.LicenseServerTools* this0)
    {
    }

    /// <summary>
    /// The destination is treated as a 260-byte (0x104) buffer; strcpy_s returns non-zero if the
    /// source does not fit.
    /// </summary>
    internal static unsafe int copyPath(PathBuffer* _Dest, sbyte* _Source)
    {
        int ret;

        ret = strcpy_s((sbyte*)_Dest, 0x104, _Source);
        return ret;
    }

    /// <summary>
    /// Appends within the same 260-byte limit.
    /// </summary>
    internal static unsafe int appendPath(PathBuffer* _Dest, sbyte* _Source)
    {
        int ret;

        ret = strcat_s((sbyte*)_Dest, 0x104, _Source);
        return ret;
    }

    /// <summary>
    /// A null or empty URL returns the argument-error code before anything is created. Otherwise
    /// the new service is stored through zfnos as an object reference. The credential must split on
    /// ':' into exactly two non-empty parts: "u:p:x" is rejected, as is any password containing
    /// ':'. A rejected credential leaves the service stored without credentials.
    /// </summary>
    internal static unsafe int createSapService(sbyte* urlSAPServices, sbyte* _serviceCredential, int requestTimeout, sbyte* proxy, clm_win32.services.sap.ZFNOCLMService* zfnos)
    {
        int ret;
        string str = null;
        string[] textArray = null;

        if ((urlSAPServices == null) || (*urlSAPServices == 0))
        {
            ret = -2147024809;
        }
        else
        {
            *(object*)zfnos = new clm_win32.services.sap.ZFNOCLMService(toString(urlSAPServices), requestTimeout);
            if (*(object*)zfnos == null)
            {
                ret = -2147024882;
            }
            else
            {
                str = toString(_serviceCredential);
                textArray = (str != null) ? str.Split(new char[] { ':' }) : null;
                if ((textArray == null) || (textArray.Length != 2) || string.IsNullOrEmpty(textArray[0]) || string.IsNullOrEmpty(textArray[1]))
                {
                    ret = -2147024809;
                }
                else
                {
                    ((System.Web.Services.Protocols.WebClientProtocol)(*(object*)zfnos)).Credentials = new System.Net.NetworkCredential(textArray[0], textArray[1]);
                    // The split parts and the source string are dropped from the local references
                    // once the NetworkCredential holds them.
                    textArray[1] = null;
                    textArray[0] = null;
                    textArray = null;
                    str = null;
                    ((System.Web.Services.Protocols.WebClientProtocol)(*(object*)zfnos)).PreAuthenticate = true;
                    // The proxy is set only when proxy text is given; createWebProxy may return
                    // null for text with fewer than two fields.
                    if ((proxy != null) && (*proxy != 0))
                    {
                        ((System.Web.Services.Protocols.HttpWebClientProtocol)(*(object*)zfnos)).Proxy = createWebProxy(proxy);
                    }
                    ret = 0;
                }
            }
        }
        
        return ret;
    }

    internal static unsafe std.ht.const_iterator* setBegin(std.ht* this0, std.ht.const_iterator* _Result)
    {
        std.ht.const_iterator* ret;

        setConstIteratorInit(_Result, (std.ie._Node*)*(int*)treeLeftmost(this0), this0);
        ret = _Result;
        return ret;
    }

    /// <summary>
    /// The element count is stored at +28, so the size is read directly.
    /// </summary>
    internal static unsafe uint setSize(std.ht* this0)
    {
        uint ret;

        ret = (uint)*(int*)((nint)this0 + 28);
        return ret;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool setEmpty(std.ht* this0)
    {
        bool ret;

        if (setSize(this0) == 0)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    /// <summary>
    /// The head node (end) cannot be dereferenced; the returned string lives inside the node at
    /// +12.
    /// </summary>
    internal static unsafe std.p* setConstIteratorDeref(std.ht.const_iterator* this0)
    {
        std.p* ret;

        if (!iteratorHasContainer((std._Iterator_base_aux*)this0)) {
            _invalid_parameter_noinfo();
        }

        if (*(int*)((nint)this0 + 4) == *(int*)((nint)iteratorContainer((std._Iterator_base_aux*)this0) + 24)) {
            _invalid_parameter_noinfo();
        }

        ret = treeNodeValue((std.ie._Node*)*(int*)((nint)this0 + 4));
        return ret;
    }

    /// <summary>
    /// uint.MaxValue marks "no reason recorded"; any other value means code is running under the
    /// loader callback.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool isInDllMain()
    {
        bool ret;

        if (__native_dllmain_reason == uint.MaxValue)
        {
            ret = false;
        }
        else
        {
            ret = true;
        }
        return ret;
    }

    /// <summary>
    /// Reason value 1; isInProcessDetach tests value 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool isInProcessAttach()
    {
        return __native_dllmain_reason == 1u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool isInProcessDetach()
    {
        return __native_dllmain_reason == 0u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool isInVcclrit()
    {
        bool ret;

        if (__native_vcclrit_reason == uint.MaxValue)
        {
            ret = false;
        }
        else
        {
            ret = true;
        }
        return ret;
    }

    /// <summary>
    /// True when no reason is recorded, when the other reason is set, or when the recorded reason
    /// is neither 1 nor 0; false only during reasons 1 and 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool isSafeToInitialize()
    {
        bool ret;

        if (__native_dllmain_reason == uint.MaxValue)
        {
            return true;
        }
        if (__native_vcclrit_reason != uint.MaxValue)
        {
            return true;
        }
        if (__native_dllmain_reason != 1u && __native_dllmain_reason != 0u)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    internal static unsafe int defaultDomainCallback(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// Needed when per-process work is due and the exit list is not ready, or when native work is
    /// due, has not been done, and native startup is still uninitialized.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool needsInitialization()
    {
        bool ret;

        if (needsPerProcessInitialization() && !exitListInitialized || needsNativeInitialization() && !nativeInitializationDone && __native_startup_state == __enative_startup_state.__uninitialized)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool isPerProcessInitialized()
    {
        return perProcessInitialized;
    }

    /// <summary>
    /// The reset* helpers put each flag or progress marker back to its starting value.
    /// </summary>
    internal static void resetInitialized()
    {
        initialized = 0;
    }

    internal static void resetUninitialized()
    {
        uninitialized = 0;
    }

    internal static void resetIsDefaultDomain()
    {
        isDefaultDomain = false;
    }

    internal static void resetInitializedPerProcess()
    {
        initializedPerProcess = CrtImplementationDetails.Progress.State.NotStarted;
    }

    internal static void resetInitializedNative()
    {
        initializedNative = CrtImplementationDetails.Progress.State.NotStarted;
    }

    internal static void resetInitializedPerAppDomain()
    {
        initializedPerAppDomain = CrtImplementationDetails.Progress.State.NotStarted;
    }

    internal static void resetInitializedVtables()
    {
        initializedVtables = CrtImplementationDetails.Progress.State.NotStarted;
    }

    /// <summary>
    /// The message in the handle is set before each step, so if that step throws, initialize
    /// reports the phase that failed.
    /// </summary>
    internal static unsafe void initializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* this0)
    {
        handleSetTarget((gcroot*)this0, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        initializeDefaultDomain();
    }

    /// <summary>
    /// Same message-then-step pattern, for hooking the unload events.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void initializeUninitializer(CrtImplementationDetails.LanguageSupport* this0)
    {
        handleSetTarget((gcroot*)this0, "The C++ module failed to load during registration for the unload events.\n");
        registerModuleUninitializer(new EventHandler(domainUnload));
    }

    internal static void uninitializeAppDomain()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callbacks and marks the exit list uninitialized. _cexit runs, and the startup
    /// state is reset, only when this module started the native runtime itself.
    /// </summary>
    internal static unsafe int uninitializeDefaultDomain(void* cookie)
    {
        _exit_callback();
        exitListInitialized = false;
        if (nativeInitializedByModule)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            nativeInitializedByModule = false;
        }
        nativeInitializationDone = false;
        return 0;
    }

    /// <summary>
    /// Teardown runs only after initialization and only for the first caller to flip uninitialized.
    /// The domain count is decremented before the app-exit callbacks, and the domain that takes it
    /// to zero also tears down the process.
    /// </summary>
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void domainUnload(object source, EventArgs arguments)
    {
        if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
        {
            bool last = Interlocked.Decrement(ref appDomainCount) == 0;
            _app_exit_callback();
            if (last)
            {
                uninitializeProcess();
            }
        }
    }

    /// <summary>
    /// Used when initialize fails after counting this domain: it undoes the count and the domain
    /// state, and any error during this rollback is wrapped together with the original error.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void cleanup(CrtImplementationDetails.LanguageSupport* this0, Exception innerException)
    {
        try 
        {
            bool last = Interlocked.Decrement(ref appDomainCount) == 0;
            uninitializeAppDomain();
            if (last)
            {
                uninitializeProcess();
            }
        }
        catch (Exception ex)
        {
            throwNestedModuleLoadException(innerException, ex);
        }
        catch
        {
            throwNestedModuleLoadException(innerException, null);
        }
    }

    /// <summary>
    /// The increment runs in the finally of an empty try inside a constrained region, so the count
    /// and the incremented flag change together. On failure, cleanup runs only if the count was
    /// raised, and then the current phase message from the handle is thrown with the cause.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void initialize(CrtImplementationDetails.LanguageSupport* this0)
    {
        bool incremented = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            handleSetTarget((gcroot*)this0, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref appDomainCount);
                incremented = true;
            }
            initializeModule(this0);
        }
        catch (Exception ex)
        {
            if (incremented)
            {
                cleanup(this0, ex);
            }
            throwModuleLoadException(handleGetTarget((gcroot*)this0), ex);
        }
        catch
        {
            if (incremented)
            {
                cleanup(this0, null);
            }
            throwModuleLoadException(handleGetTarget((gcroot*)this0), null);
        }
    }

    internal static unsafe CrtImplementationDetails.LanguageSupport* languageSupportConstruct(CrtImplementationDetails.LanguageSupport* this0)
    {
        handleConstruct((gcroot*)this0);
        return this0;
    }

    internal static unsafe void languageSupportDestruct(CrtImplementationDetails.LanguageSupport* this0)
    {
        handleDestruct((gcroot*)this0);
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and keeps its value as a 32-bit int in the
    /// first word; handleDestruct must free it exactly once.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe gcroot* handleConstruct(gcroot* _Left)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
        *(int*)_Left = (int)ptr.ToPointer();
        return _Left;
    }

    /// <summary>
    /// Frees the handle and zeroes the word, so a stale value is not reused.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void handleDestruct(gcroot* this0)
    {
        var intPtr = new IntPtr(*(int*)this0);
        var gcHandle = (GCHandle)intPtr;
        gcHandle.Free();
        *(int*)this0 = 0;
        return;
    }

    [DebuggerStepThrough]
    internal static unsafe gcroot* handleSetTarget(gcroot* _Left, string _Right)
    {
        var intPtr = new IntPtr(*(int*)_Left);
        var gcHandle = (GCHandle)intPtr;
        gcHandle.Target = _Right;
        return _Left;
    }

    /// <summary>
    /// The cast assumes the target is a string, which is the only type handleSetTarget stores.
    /// </summary>
    internal static unsafe string handleGetTarget(gcroot* this0)
    {
        var intPtr = new IntPtr(*(int*)this0);
        var gcHandle = (GCHandle)intPtr;
        return (string)gcHandle.Target;
    }

    /// <summary>
    /// If registration in the app-domain exit list fails, the process aborts instead of going on
    /// without cleanup.
    /// </summary>
    internal static unsafe void _AtModuleExit_m(delegate*<void> pf)
    {
        if (_atexit_m_appdomain(pf) != 0)
        {
            abort();
        }
        return;
    }

    /// <summary>
    /// Facet node layout: next pointer at 0, facet at +4.
    /// </summary>
    internal static unsafe std._Fac_node* facNodeInit(std._Fac_node* this0, std._Fac_node* _Nextarg, std.locale.facet* _Facptrarg)
    {
        *(int*)this0 = (int)_Nextarg;
        *(int*)((nint)this0 + 4) = (int)_Facptrarg;
        return this0;
    }

    /// <summary>
    /// The lock is taken in the finally of an empty try, so an interruption cannot leave it held
    /// without locked being true. Each node is popped and freed with flag 1, and the finally
    /// releases the lock only if it was taken.
    /// </summary>
    internal static unsafe void _Fac_tidy_m()
    {
        bool locked;
        int lockId;
        std._Fac_node* node;

        locked = false;
        lockId = 0;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                lockitEnter(lockId);
                locked = true;
            }
            while (facetList != null)
            {
                node = facetList;
                facetList = (std._Fac_node*)*(int*)facetList;
                facNodeDeletingDestructor(node, 1U);
            }
        }
        finally
        {
            if (locked)
            {
                lockitLeave(lockId);
            }
        }
        return;
    }

    /// <summary>
    /// Bit 0 of a2 set means the node's memory is freed after destruction.
    /// </summary>
    internal static unsafe void* facNodeDeletingDestructor(std._Fac_node* _Ptr, uint a2)
    {
        facNodeDestructor(_Ptr);

        if ((a2 & 1U) != 0)
        {
            delete((void*)_Ptr);
        }

        return (void*)_Ptr;
    }

    /// <summary>
    /// The first registration, when the list is null, schedules _Fac_tidy_m for module exit. Each
    /// facet is then pushed onto the front of the list in a new 8-byte node, and the finally frees
    /// the node if the try did not finish.
    /// </summary>
    internal static unsafe void facetRegister(std.locale.facet* _Left)
    {
        if (facetList == null)
        {
            _AtModuleExit_m(&_Fac_tidy_m);
        }

        var node = (std._Fac_node*)@new(8u);
        var res = false;
        std._Fac_node* result;
        try
        {
            if (node != null)
            {
                *(int*)node = (int)facetList;
                *(int*)((nint)node + 4) = (int)_Left;
                result = node;
                res = true;
            }
            else
            {
                result = null;
                res = true;
            }

        }
        finally
        {
            if (!res)
            {
                delete((void*)node);
            }
        }
        facetList = result;
        return;
    }

    [SpecialName]
    internal static unsafe std.bp* assign(std.bp* _Left, std.bp* _Right)
    {
        return _Left;
    }

    /// <summary>
    /// Turns the stored pointer back into its GCHandle, boxed as a ValueType; it is null when no
    /// lock exists.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ValueType getLockHandle()
    {
        if (lockHandle != null)
        {
            IntPtr i = new IntPtr(lockHandle);
            return (ValueType)GCHandle.FromIntPtr(i);
        }
        return null;
    }

    /// <summary>
    /// Clears the stored handle first, then lets allocLockHandle store a new one for value.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void setLockHandle(object value)
    {
        lockHandle = null;
        allocLockHandle(value);
        return;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool lockExists()
    {
        bool ret;

        if (getLockObject() == null)
        {
            ret = false;
        }
        else
        {
            ret = true;
        }
        return ret;
    }

    /// <summary>
    /// Creates the lock object and resets the count to 0 when none exists, then adds one reference,
    /// so the first caller ends with a count of 1.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void acquireLockReference()
    {
        if (!lockExists())
        {
            var value = new object();
            lockHandle = null;
            allocLockHandle(value);
            lockRefCount = 0;
        }
        lockRefCount = lockRefCount + 1;
    }

    /// <summary>
    /// Drops one reference; at zero the handle is freed and lockExists becomes false.
    /// </summary>
    [DebuggerStepThrough]
    internal static void releaseLockReference()
    {
        lockRefCount = lockRefCount - 1;
        if (lockRefCount == 0)
        {
            freeLockHandle();
        }
    }

    /// <summary>
    /// Uses Monitor on the current lock object, which must exist; lockExit must follow on the same
    /// thread.
    /// </summary>
    [DebuggerStepThrough]
    internal static void lockEnter()
    {
        Monitor.Enter(getLockObject());
    }

    [DebuggerStepThrough]
    internal static void lockExit()
    {
        Monitor.Exit(getLockObject());
    }

    /// <summary>
    /// Enters only when a lock object exists; the result tells the caller whether tryLockExit is
    /// owed.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool tryLockEnter()
    {
        var ret = false;
        if (lockExists())
        {
            Monitor.Enter(getLockObject());
            ret = true;
        }
        return ret;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool tryLockExit()
    {
        var ret = false;
        if (lockExists())
        {
            Monitor.Exit(getLockObject());
            ret = true;
        }
        return ret;
    }

    /// <summary>
    /// Adds a reference and confirms that the lock object is present.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ensureLock()
    {
        acquireLockReference();
        return lockExists();
    }

    [DebuggerStepThrough]
    internal static void releaseLock()
    {
        lockRefCount = lockRefCount - 1;
        if (lockRefCount == 0)
        {
            freeLockHandle();
        }
    }

    /// <summary>
    /// Takes a lock reference, then allocates 128 bytes (32 entries of 4-byte pointers) and stores
    /// the start only in encoded form. End equals start, which is how an empty list looks; the
    /// result is 1 only if the lock was obtained.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        var result = 0;
        if (ensureLock())
        {
            IntPtr ptr = Marshal.AllocHGlobal(128);
            __onexitbegin_m = (delegate*<void>*)_encode_pointer(ptr.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup for the per-AppDomain list, but 1 is returned even when the lock could not be
    /// obtained.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (ensureLock())
        {
            IntPtr ptr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(ptr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// Handle of the module that contains this code, used to resolve metadata tokens.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle getModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The argument carries a metadata token, not an address. It is resolved within this module,
    /// and the method's native entry point is returned as a callable pointer.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> resolveFunction(delegate*<void*> methodToken)
    {
        ModuleHandle handle = getModuleHandle();
        RuntimeMethodHandle method = handle.ResolveMethodHandle((int)(void*)methodToken);
        IntPtr functionPointer = method.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
