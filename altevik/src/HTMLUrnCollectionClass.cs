/*
 * Exposes a COM class whose one member, item, returns a string by index over COM interop.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace altevik
{
    /// <summary>
    /// ComImport makes the runtime create this object through the COM class with this GUID.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("3050F580-98B5-11CF-BB82-00AA00BDCE0B"), DefaultMember("item")]
    public class HTMLUrnCollectionClass : IHTMLUrnCollection, HTMLUrnCollection
    {
        /// <summary>
        /// DispId 0 and the extern InternalCall body route each item call to the COM object,
        /// returning a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string item([In] int index);
    }
}
