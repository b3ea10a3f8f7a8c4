/*
 * Declares the native types that Module1 reaches only through pointers, plus the few managed types
 * that the interop and start-up code need. Most structs are empty markers that give a pointer a
 * distinct type. Where a native layout is reserved or passed by value, a StructLayout size or
 * explicit fields fix the bytes. C# gives an empty, unsized struct a size of 1, so such a type
 * must never be allocated by sizeof.
 */
using System;
using System.Runtime.InteropServices;

// The native types that Module1 uses through pointers. The 32-bit layouts (offsets and sizes) are
// the ones the decompiled code implies; a size is given only where a caller allocates or declares one.

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 28)] internal struct p { }              // std::string
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct fa { }              // string::const_iterator
    internal struct fx { }                                                              // string::iterator
    internal struct hy { }
    internal struct ca { }
    internal struct exception { }
    internal struct logic_error { }
    internal struct runtime_error { }
    internal struct ios_base { }
    internal struct ay { internal struct sentry { } }                                   // ostream
    internal struct aw { }                                                              // ios
    internal struct an { }                                                              // streambuf
    internal struct bl { }                                                              // stringbuf
    internal struct bn { }                                                              // ostringstream
    internal struct bp { }
    internal struct br { }
    internal struct bv { }
    internal struct cj { }
    internal struct _Aux_cont { }
    internal struct _Container_base_aux { }
    internal struct _Iterator_base_aux { }
    internal struct _Iterator_base_secure { }
    internal struct _Fac_node { }
    internal struct locale { internal struct facet { } }
    internal struct fb { internal struct fc { } internal struct fd { } }                // list<logger*>
    internal struct fw { internal struct _Node { } }
    internal struct fe { } internal struct fi { } internal struct fj { } internal struct fk { }
    internal struct fl { } internal struct fq { } internal struct fr { } internal struct fu { }
    internal struct fv { } internal struct fy { } internal struct fz { }
    internal struct ga { } internal struct gb { } internal struct gc { } internal struct gd { }
    internal struct gf { } internal struct gg { }
    internal struct hr { } internal struct hu { } internal struct hv { } internal struct ih { }
    internal struct hw { }                                                              // vector<clm::activatable_t>
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct hx { }             // set<std::string>
    internal struct ht { internal struct const_iterator { } internal struct iterator { } }
    internal struct ib { } internal struct ic { } internal struct ig { } internal struct ii { }
    internal struct ie { internal struct _Node { } }
    internal struct ip { } internal struct iq { } internal struct ir { } internal struct it { }
    internal struct iu { } internal struct iv { } internal struct iw { } internal struct ix { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct jb { }             // vector<unsigned char>
    internal struct jc { } internal struct jf { } internal struct jg { } internal struct jh { }
    internal struct ji { } internal struct jj { }
    internal struct random_access_iterator_tag { }
    internal struct forward_iterator_tag { }
    internal struct _Range_checked_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Undefined_move_tag { }
    internal struct _Unchanged_checked_iterator_base_type_tag { }
    internal struct _Different_checked_iterator_base_type_tag { }
}

namespace clm
{
    /// <summary>
    /// Pointer arithmetic on an activatable_t pointer steps 368 bytes per element, so this size
    /// must match the native element.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 368)] internal struct activatable_t { }
    internal struct trusted_string { internal struct guard { } }
}

namespace clm_win32
{
    /// <summary>
    /// path is the only field and, at 260 bytes, fills the whole struct, so an OfflineFile pointer
    /// and a pointer to its path address the same bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 260)]
    internal struct OfflineFile
    {
        internal PathBuffer path;
    }

    internal struct LicenseServerTools { }

    namespace Entitlement
    {
        /// <summary>
        /// XmlSerializer writes and reads these values by member name, so renaming one changes the
        /// wire text. The tests also look for these names in failure messages.
        /// </summary>
        public enum fulfillmentstate_t
        {
            FULFILLMENT_STATE_ACTIVE,
            FULFILLMENT_STATE_OBSOLETE,
            FULFILLMENT_STATE_UNFULFILLED
        }
    }

    namespace Log
    {
        internal struct clmLoggerComponent { internal struct SyncObject { } }
        internal struct SearchFuncObject { }
        [StructLayout(LayoutKind.Sequential, Size = 160)]
        internal struct EventViewerLogWarningGuard { internal struct guard { } }
    }
}

namespace CrtImplementationDetails
{
    internal class Progress
    {
        /// <summary>
        /// initializeModule moves its per-process and per-appdomain markers from Started to
        /// Finished around each step, so a marker left at Started shows which step did not
        /// complete.
        /// </summary>
        internal enum State { NotStarted, Started, Finished }
    }

    /// <summary>
    /// The gcroot is the first and only field, which is why Module1 can cast a LanguageSupport
    /// pointer to a gcroot pointer when it sets the handle's target.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct LanguageSupport
    {
        internal gcroot handle;
    }

    internal class ThisModule { }

    internal class ModuleLoadException : Exception
    {
        internal ModuleLoadException(string message) : base(message) { }
        internal ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Carries a second exception in NestedException, besides the inner one passed to the base.
    /// </summary>
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        internal Exception NestedException;

        internal ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Declared here so that [ModuleInitializer] compiles on a framework that lacks it; the C#
    /// compiler matches the attribute by its full name, and with Inherited false it marks only the
    /// method it is placed on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot { }              // gcroot<String^>: a GCHandle

[StructLayout(LayoutKind.Sequential, Size = 260)] internal struct PathBuffer { }         // char[MAX_PATH]

/// <summary>
/// needsNativeInitialization treats every state but __initialized as due; initializeDefaultDomain
/// moves from __uninitialized straight to __initialized, never through __initializing.
/// </summary>
internal enum __enative_startup_state { __uninitialized, __initializing, __initialized }

/// <summary>
/// Sequential ushort fields in this exact order give the 16-byte layout of the Win32 SYSTEMTIME
/// that SetLocalTime reads. wDayOfWeek counts from Sunday = 0, as DayOfWeek does.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct _SYSTEMTIME
{
    internal ushort wYear;
    internal ushort wMonth;
    internal ushort wDayOfWeek;
    internal ushort wDay;
    internal ushort wHour;
    internal ushort wMinute;
    internal ushort wSecond;
    internal ushort wMilliseconds;
}

internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct _OSVERSIONINFOEXW { }
internal enum _COMPUTER_NAME_FORMAT { }
internal struct _SYSTEM_INFO { }
internal struct _EXCEPTION_POINTERS { }
internal struct _s__ThrowInfo { }
