using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The C++/CLI module start-up: the module constructor, the start-up steps and the exit lists.
internal partial class Module1
{
    internal static int appDomainCount;
    internal static bool exitListInitialized;
    internal static bool perProcessInitialized;
    internal static bool nativeInitializationDone;
    internal static bool nativeInitializedByModule;
    internal static bool unsafeHeaderParsingEnabled;
    internal static unsafe std._Fac_node* facetList;
    internal static uint __exit_list_size;
    internal static unsafe void* __onexitbegin_m;
    internal static unsafe void* __onexitend_m;
    internal static uint __native_dllmain_reason = uint.MaxValue;
    internal static uint __native_vcclrit_reason = uint.MaxValue;
    internal static __enative_startup_state __native_startup_state;

    // Mono runs a module constructor only in the first application domain that loads the assembly;
    // the class constructor starts the module in any other domain before the class is used there.
    static Module1()
    {
        RuntimeHelpers.RunModuleConstructor(typeof(Module1).Module.ModuleHandle);
    }

    // The module constructor: runs once when the assembly is loaded into an application domain.
    [ModuleInitializer]
    internal static unsafe void moduleConstructor()
    {
        CrtImplementationDetails.LanguageSupport languageSupport;

        // Construction stays outside the try, so Destruct runs only on a constructed instance, and
        // it still runs when initialize throws.
        languageSupportConstruct(&languageSupport);
        try
        {
            initialize(&languageSupport);
        }
        finally
        {
            languageSupportDestruct(&languageSupport);
        }
    }

    internal static unsafe void initializeModule(CrtImplementationDetails.LanguageSupport* this0)
    {
        isDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
        if (isDefaultDomain)
        {
            initializeDefaultAppDomain(this0);
        }

        // The handle holds the message for the stage under way; it is replaced before the
        // appdomain stage so that a failure names the right stage.
        handleSetTarget((gcroot*)this0, "The C++ module failed to load during process initialization.\n");
        // A state left at Started shows that the step threw before it finished.
        initializedPerProcess = CrtImplementationDetails.Progress.State.Started;
        // The process-wide exit list is made only once; later domains only move the per-process
        // state to Finished.
        if (!exitListInitialized)
        {
            _initatexit_m();
            exitListInitialized = true;
        }
        initializedPerProcess = CrtImplementationDetails.Progress.State.Finished;

        handleSetTarget((gcroot*)this0, "The C++ module failed to load during appdomain initialization.\n");
        initializedPerAppDomain = CrtImplementationDetails.Progress.State.Started;
        _initatexit_app_domain();
        initializedPerAppDomain = CrtImplementationDetails.Progress.State.Finished;

        initializeUninitializer(this0);
        // Set last, only after every step above has finished.
        initialized = 1;
    }

    // Whether the per-process start-up is due: its exit list is not made yet.
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool needsPerProcessInitialization()
    {
        return __onexitbegin_m == null;
    }

    // Whether the native start-up is due.
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool needsNativeInitialization()
    {
        return __native_startup_state != __enative_startup_state.__initialized;
    }

    // Start-up in the default domain; the module has no native initializers of its own to run.
    internal static void initializeDefaultDomain()
    {
        // Only an uninitialized native state is moved on, and nativeInitializedByModule records
        // that this module did it. The done flags are set in every case.
        if (needsInitialization() && __native_startup_state == __enative_startup_state.__uninitialized)
        {
            __native_startup_state = __enative_startup_state.__initialized;
            nativeInitializedByModule = true;
        }
        nativeInitializationDone = true;
        perProcessInitialized = true;
    }

    internal static unsafe void uninitializeProcess()
    {
        if (isPerProcessInitialized())
        {
            uninitializeDefaultDomain(null);
            perProcessInitialized = false;
        }
    }

    // Appends an exit callback to the appdomain's list, growing the list when it is full. The list was
    // sized for 32-bit pointers (its size counts 4-byte slots); an entry takes a pointer's size here.
    internal static unsafe int _atexit_m_appdomain(delegate*<void> pf)
    {
        void** begin;
        void** end;
        int count;

        // A size of 0 means the list was never made or _app_exit_callback has already run and
        // emptied it; registration then fails with -1 and takes no lock.
        if (__exit_list_size_app_domain == 0)
        {
            return -1;
        }
        lockEnter();
        try
        {
            begin = (void**)_decode_pointer(__onexitbegin_app_domain);
            end = (void**)_decode_pointer(__onexitend_app_domain);
            // Counts entries, not bytes.
            count = (int)(end - begin);
            // Example: a size of 32 gives 128 bytes, which holds 16 eight-byte entries. The 17th
            // grows the block to 256 bytes and sets the size to 64.
            if ((count + 1) * sizeof(void*) > __exit_list_size_app_domain * 4)
            {
                begin = (void**)Marshal.ReAllocHGlobal((IntPtr)begin, (IntPtr)(__exit_list_size_app_domain * 8)).ToPointer();
                __exit_list_size_app_domain = __exit_list_size_app_domain * 2;
                // ReAllocHGlobal may move the block, so end is rebuilt from the new begin.
                end = begin + count;
            }
            *end = _encode_pointer((void*)pf);
            // Both bounds are stored encoded, and begin is stored again because the block may have
            // moved.
            __onexitbegin_app_domain = _encode_pointer(begin);
            __onexitend_app_domain = _encode_pointer(end + 1);
        }
        finally
        {
            lockExit();
        }
        return 0;
    }

    // Runs an exit list, last registered first, and frees it.
    internal static unsafe void runExitList(void* encodedBegin, void* encodedEnd)
    {
        void** begin;
        void** end;
        void* pf;

        begin = (void**)_decode_pointer(encodedBegin);
        end = (void**)_decode_pointer(encodedEnd);
        // Walks from the last slot down, so callbacks run in reverse order of registration. Each
        // slot is cleared before its call, so a second pass over it skips that entry.
        while (--end >= begin)
        {
            if (*end != _encoded_null())
            {
                pf = _decode_pointer(*end);
                *end = _encoded_null();
                ((delegate*<void>)pf)();
            }
        }
        // The block is freed here; callers then null both bounds and zero the size, so the list
        // never runs twice.
        Marshal.FreeHGlobal((IntPtr)begin);
    }

    internal static unsafe void _app_exit_callback()
    {
        if (__exit_list_size_app_domain != 0)
        {
            runExitList(__onexitbegin_app_domain, __onexitend_app_domain);
            // With the size at 0, later _atexit_m_appdomain calls return -1.
            __onexitbegin_app_domain = null;
            __onexitend_app_domain = null;
            __exit_list_size_app_domain = 0;
        }
    }

    internal static unsafe void _exit_callback()
    {
        if (__exit_list_size != 0)
        {
            runExitList(__onexitbegin_m, __onexitend_m);
            __onexitbegin_m = null;
            __onexitend_m = null;
            __exit_list_size = 0;
        }
    }

    internal static unsafe void facNodeDestructor(std._Fac_node* this0)
    {
        std.locale.facet* facet;

        // The facet pointer is read at byte offset 4 of the node, which is the 32-bit layout. It
        // is deleted only when facetRelease returns non-null.
        facet = facetRelease((std.locale.facet*)*(int*)((nint)this0 + 4));
        if (facet != null)
        {
            delete((void*)facet);
        }
    }

    internal static unsafe void allocLockHandle(object value)
    {
        // The GCHandle is kept as a raw pointer until freeLockHandle frees it and nulls it.
        lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    internal static object getLockObject()
    {
        ValueType handle = getLockHandle();
        // With no handle, the lock object is null.
        return handle == null ? null : ((GCHandle)handle).Target;
    }

    internal static unsafe void freeLockHandle()
    {
        ValueType handle = getLockHandle();
        if (handle != null)
        {
            ((GCHandle)handle).Free();
            lockHandle = null;
        }
    }

    // Writes a line to the event-log warning guard's stream, and an empty one after it when asked.
    internal static unsafe void writeStreamLine(int target, sbyte* msg, [MarshalAs(UnmanagedType.U1)] bool extraEndl)
    {
        std.an* buffer;

        buffer = streamBuffer((std.aw*)target);
        bufferPutChars(buffer, msg, (int)strlen(msg));
        // 10 is '\n'.
        bufferPutChar(buffer, 10);
        if (extraEndl)
        {
            bufferPutChar(buffer, 10);
        }
        // Flushed after every line.
        flushStream((std.ay*)target);
    }
}
