/*
 * Container primitives behind the module's vectors, list and string set. They cover element
 * allocation with an overflow check, the aux container each container owns, and the construction,
 * copying and destruction of 368-byte activatables. They also cover checked string iterators and
 * insertion into the string set's red-black tree. Containers are raw 32-bit fields reached by byte
 * offsets. Each one starts with an aux-container pointer that containerInit sets and
 * containerRelease frees, so initialisation must come first and release last. The set keeps its
 * head node at +24, its size at +28 and its node allocator at +12.
 */
using System;
using System.Runtime.InteropServices;

// The container code that the module instantiated from the C++ library (VC++ 2008, checked
// iterators): allocation, construction, copies and destruction of its vectors, list and set.
internal partial class Module1
{
    /// <summary>
    /// Byte offsets of the eleven string members inside a 368-byte activatable_t. Construction,
    /// copying and destruction all walk this list, so each string is constructed before use and
    /// destroyed once. Offset 4 is the activation ID.
    /// </summary>
    internal static readonly int[] activatableStrings = new int[] { 4, 32, 60, 92, 120, 148, 176, 204, 256, 288, 320 };

    /// <summary>
    /// Follows the aux-container pointer in the iterator's first field to the container the
    /// iterator belongs to.
    /// </summary>
    internal static unsafe std._Container_base_aux* iteratorContainer(std._Iterator_base_aux* this0)
    {
        std._Container_base_aux* ret;

        ret = auxContGetContainer((std._Aux_cont*)*(int*)this0);
        return ret;
    }

    /// <summary>
    /// The division test rejects byte counts that would wrap past uint.MaxValue. For example,
    /// _Count 0x1000000 with _Size 368 needs about 6 GB; 0xFFFFFFFF / 0x1000000 is 255, which is
    /// less than 368, so it throws. A _Count of 0 skips the test and asks for 0 bytes.
    /// </summary>
    internal static unsafe void* allocateObjects(uint _Count, uint _Size)
    {
        if (_Count != 0 && uint.MaxValue / _Count < _Size)
        {
            throw new OutOfMemoryException();
        }
        return @new(_Count * _Size);
    }

    /// <summary>
    /// The typed allocators differ only in element size: 4 for pointers, 12 for list nodes, 368 for
    /// activatables, 44 for tree nodes and 1 for bytes. Their int argument is not used.
    /// </summary>
    internal static unsafe std._Aux_cont* newAuxConts(uint _Count, int __unnamed001)
    {
        return (std._Aux_cont*)allocateObjects(_Count, 4u);
    }

    internal static unsafe clm_win32.Log.clmLoggerComponent** newLoggers(uint _Count, int __unnamed001)
    {
        return (clm_win32.Log.clmLoggerComponent**)allocateObjects(_Count, 4u);
    }

    internal static unsafe std.fw._Node* newListNodes(uint _Count, int __unnamed001)
    {
        return (std.fw._Node*)allocateObjects(_Count, 12u);
    }

    internal static unsafe clm.activatable_t* newActivatables(uint _Count, int __unnamed001)
    {
        return (clm.activatable_t*)allocateObjects(_Count, 368u);
    }

    internal static unsafe std.ie._Node* newTreeNodes(uint _Count, int __unnamed001)
    {
        return (std.ie._Node*)allocateObjects(_Count, 44u);
    }

    internal static unsafe byte* newBytes(uint _Count, int __unnamed001)
    {
        return (byte*)allocateObjects(_Count, 1u);
    }

    internal static void vectorTooLong()
    {
        throw new InvalidOperationException("vector<T> too long");
    }

    // Gives a container its aux container (+0, allocated with the allocator at +4), which points back at it.
    internal static unsafe void containerInit(std._Container_base_aux* this0)
    {
        std._Aux_cont* aux;

        aux = allocateAuxCont((std.cj*)((nint)this0 + 4), 1u);
        auxContInit(aux, this0);
        *(int*)this0 = (int)aux;
    }

    /// <summary>
    /// Frees the aux container and zeroes +0, so the container no longer refers to the freed block.
    /// </summary>
    internal static unsafe void containerRelease(std._Container_base_aux* this0)
    {
        deallocateAuxCont((std.cj*)((nint)this0 + 4), (std._Aux_cont*)*(int*)this0, 1u);
        *(int*)this0 = 0;
    }

    /// <summary>
    /// These wrappers pick an overload by passing empty tag values; the tags carry no data.
    /// </summary>
    internal static unsafe void uninitializedFillLoggers(clm_win32.Log.clmLoggerComponent** _First, uint _Count, clm_win32.Log.clmLoggerComponent** _Val, std.fr* _Al)
    {
        fillLoggersN(_First, _Count, _Val, _Al, default(std._Scalar_ptr_iterator_tag), default(std._Range_checked_iterator_tag));
    }

    internal static unsafe void uncheckedFillLoggers(clm_win32.Log.clmLoggerComponent** _First, uint _Count, clm_win32.Log.clmLoggerComponent** _Val)
    {
        fillLoggersCount(_First, _Count, _Val, default(std._Range_checked_iterator_tag));
    }

    internal static unsafe void destroyLoggers(clm_win32.Log.clmLoggerComponent** _First, clm_win32.Log.clmLoggerComponent** _Last, std.fr* _Al)
    {
        destroyLoggerRange(_First, _Last, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    internal static unsafe clm_win32.Log.clmLoggerComponent** uninitializedMoveLoggers(clm_win32.Log.clmLoggerComponent** _First, clm_win32.Log.clmLoggerComponent** _Last, clm_win32.Log.clmLoggerComponent** _Dest, std.fr* _Al)
    {
        return moveLoggers(_First, _Last, _Dest, _Al, default(std._Undefined_move_tag), default(std._Range_checked_iterator_tag));
    }

    internal static unsafe clm_win32.Log.clmLoggerComponent** uninitializedCopyLoggerRange(clm_win32.Log.clmLoggerComponent** _First, clm_win32.Log.clmLoggerComponent** _Last, clm_win32.Log.clmLoggerComponent** _Dest, std.fr* _Al)
    {
        return uninitializedCopyLoggers(_First, _Last, _Dest, _Al, default(std._Scalar_ptr_iterator_tag), default(std._Range_checked_iterator_tag));
    }

    /// <summary>
    /// Copy-constructs _Val into _Count consecutive 368-byte slots starting at _First; a _Count of
    /// 0 does nothing. The caller must own uninitialized storage for every slot.
    /// </summary>
    internal static unsafe void uninitializedFillActivatables(clm.activatable_t* _First, uint _Count, clm.activatable_t* _Val, std.ix* _Al)
    {
        while (0u < _Count)
        {
            allocatorConstructActivatable(_Al, _First, _Val);
            _Count = _Count - 1;
            _First = (clm.activatable_t*)((nint)_First + 368);
        }
    }

    internal static unsafe void destroyActivatables(clm.activatable_t* _First, clm.activatable_t* _Last, std.ix* _Al)
    {
        destroyActivatableRange(_First, _Last, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }

    internal static unsafe clm.activatable_t* uninitializedMoveActivatables(clm.activatable_t* _First, clm.activatable_t* _Last, clm.activatable_t* _Dest, std.ix* _Al)
    {
        return moveActivatables(_First, _Last, _Dest, _Al, default(std._Undefined_move_tag), default(std._Range_checked_iterator_tag));
    }

    /// <summary>
    /// Copy-constructs each element of [_First, _Last) at _Dest and returns the end of what it
    /// wrote. For example, three elements give _Dest + 1104.
    /// </summary>
    internal static unsafe clm.activatable_t* uninitializedCopyActivatableRange(clm.activatable_t* _First, clm.activatable_t* _Last, clm.activatable_t* _Dest, std.ix* _Al)
    {
        while ((nint)_First != (nint)_Last)
        {
            allocatorConstructActivatable(_Al, _Dest, _First);
            _Dest = (clm.activatable_t*)((nint)_Dest + 368);
            _First = (clm.activatable_t*)((nint)_First + 368);
        }
        return _Dest;
    }

    /// <summary>
    /// All eleven strings are constructed empty first, so copyActivatable can assign into them as
    /// into a live object.
    /// </summary>
    internal static unsafe void copyConstructActivatable(clm.activatable_t* _Ptr, clm.activatable_t* _Val)
    {
        foreach (int offset in activatableStrings)
        {
            constructString((std.p*)((nint)_Ptr + offset));
        }
        copyActivatable(_Ptr, _Val);
    }

    /// <summary>
    /// Destroys the eleven string members but does not free the object's memory; the caller returns
    /// that, as NewActivatables does with delete.
    /// </summary>
    internal static unsafe void activatableDestructor(clm.activatable_t* this0)
    {
        foreach (int offset in activatableStrings)
        {
            destroyString((std.p*)((nint)this0 + offset));
        }
    }

    internal static unsafe void destroyBytes(byte* _First, byte* _Last, std.jc* _Al)
    {
        destroyByteRange(_First, _Last, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Each destructor tidies the elements first and releases the aux container last, the reverse
    /// of construction.
    /// </summary>
    internal static unsafe void byteVectorDestructor(std.jh* this0)
    {
        byteVectorTidy((std.jb*)this0);
        containerRelease((std._Container_base_aux*)this0);
    }

    internal static unsafe void vectorDestructor(std.fz* this0)
    {
        vectorTidy((std.fj*)this0);
        containerRelease((std._Container_base_aux*)this0);
    }

    internal static unsafe void listDestructor(std.fy* this0)
    {
        listTidy((std.fb*)this0);
        containerRelease((std._Container_base_aux*)this0);
    }

    /// <summary>
    /// Clears the set, returns the head node at +24 to the node allocator at +12 and zeroes the
    /// field, then destroys the base set last.
    /// </summary>
    internal static unsafe void setDestructor(std.ht* this0)
    {
        setEraseAll(this0);
        deallocateTreeNode((std.iv*)((nint)this0 + 12), (std.ie._Node*)*(int*)((nint)this0 + 24), 1u);
        *(int*)((nint)this0 + 24) = 0;
        destroyStringSet((std.ib*)this0);
    }

    internal static unsafe void treeBaseDestructor(std.ip* this0)
    {
        containerRelease((std._Container_base_aux*)this0);
    }

    /// <summary>
    /// Allocates a node from the allocator at +12 with null links, black colour (1) and nil flag 0;
    /// the caller fills in the links.
    /// </summary>
    internal static unsafe std.ie._Node* buyHeadNode(std.ht* this0)
    {
        std.ie._Node* node;

        node = allocateTreeNode((std.iv*)((nint)this0 + 12), 1u);
        *(int*)treeNodeLeft(node) = 0;
        *(int*)treeNodeParent(node) = 0;
        *(int*)treeNodeRight(node) = 0;
        *treeNodeColor(node) = 1;
        *treeNodeIsNil(node) = 0;
        return node;
    }

    /// <summary>
    /// A string const-iterator holds the string at +0 and a char pointer at +4. Dereferencing
    /// requires the pointer to lie in [data, data + size). For a 3-character string, data + 3 fails
    /// the check and _invalid_parameter_noinfo is called.
    /// </summary>
    internal static unsafe sbyte* stringConstIteratorDeref(std.fa* this0)
    {
        std.p* str;

        str = (std.p*)*(int*)this0;
        if (str == null || (nuint)stringData(str) > (uint)*(int*)((nint)this0 + 4) || (uint)*(int*)((nint)this0 + 4) >= (nuint)stringData(str) + stringSize(str)) {
            _invalid_parameter_noinfo();
        }
        return (sbyte*)*(int*)((nint)this0 + 4);
    }

    /// <summary>
    /// Checks that pointer + _Off lies in [data, data + size] before moving. Unlike dereferencing,
    /// this allows one past the end.
    /// </summary>
    internal static unsafe std.fa* stringConstIteratorAdd(std.fa* this0, int _Off)
    {
        std.p* str;

        str = (std.p*)*(int*)this0;
        if (str == null || (nuint)stringData(str) > (uint)(*(int*)((nint)this0 + 4) + _Off) || (uint)(*(int*)((nint)this0 + 4) + _Off) > (nuint)stringData(str) + stringSize(str)) {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)this0 + 4) = *(int*)((nint)this0 + 4) + _Off;
        return this0;
    }

    /// <summary>
    /// Gives the set its aux container before setInit builds the empty tree.
    /// </summary>
    internal static unsafe std.ht* setConstruct(std.ht* this0)
    {
        containerInit((std._Container_base_aux*)this0);
        setInit(this0);
        return this0;
    }

    /// <summary>
    /// Reads a link field of a node as a node pointer.
    /// </summary>
    internal static unsafe std.ie._Node* treeNodeLink(std.ie._Node** _Link)
    {
        return (std.ie._Node*)*(int*)_Link;
    }

    // Inserts a copy of _Val unless the set holds it already; rebalances as a red-black tree.
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool setInsert(std.ht* this0, std.p* _Val)
    {
        std.ie._Node* head;
        std.ie._Node* trynode;
        std.ie._Node* wherenode;
        std.ie._Node* node;
        std.ie._Node* uncle;
        long where;
        bool addleft;

        // Descends from the root, going left whenever _Val sorts before the node's key. wherenode
        // ends as the parent of the new leaf, and addleft says which side it goes on.
        head = (std.ie._Node*)*(int*)((nint)this0 + 24);
        trynode = treeNodeLink(treeRoot(this0));
        wherenode = head;
        addleft = true;
        while (*treeNodeIsNil(trynode) == 0)
        {
            wherenode = trynode;
            addleft = keyLess((std.hu*)((nint)this0 + 8), _Val, treeNodeKey(trynode));
            trynode = treeNodeLink(addleft ? treeNodeLeft(trynode) : treeNodeRight(trynode));
        }

        // Duplicate check: the predecessor of _Val is wherenode on a right insert, or the node
        // before it on a left insert, and an equal key means no insert. For example, inserting B
        // into {A, B} ends at B going right; B < B is false, so it returns false. A left insert at
        // the leftmost node has no predecessor and always goes ahead.
        setConstIteratorInit((std.ht.const_iterator*)&where, wherenode, this0);
        if (addleft && wherenode != treeNodeLink(treeLeftmost(this0)))
        {
            setConstIteratorDecrement((std.ht.const_iterator*)&where);
        }
        if (!(addleft && wherenode == treeNodeLink(treeLeftmost(this0))) && !keyLess((std.hu*)((nint)this0 + 8), treeNodeKey(setIteratorNode((std.ht.const_iterator*)&where)), _Val))
        {
            return false;
        }

        // The new node starts red (0) with both children pointing at the head, and the size at +28
        // grows by one.
        node = allocateTreeNode((std.iv*)((nint)this0 + 12), 1u);
        *(int*)treeNodeLeft(node) = (int)head;
        *(int*)treeNodeParent(node) = (int)wherenode;
        *(int*)treeNodeRight(node) = (int)head;
        constructString(treeNodeValue(node), _Val);
        *treeNodeColor(node) = 0;
        *treeNodeIsNil(node) = 0;
        *(int*)((nint)this0 + 28) = *(int*)((nint)this0 + 28) + 1;

        // In an empty tree the node becomes root, leftmost and rightmost. Otherwise it hangs under
        // wherenode and takes over as leftmost or rightmost when it extends that end.
        if (wherenode == head)
        {
            *(int*)treeRoot(this0) = (int)node;
            *(int*)treeLeftmost(this0) = (int)node;
            *(int*)treeRightmost(this0) = (int)node;
        }
        else if (addleft)
        {
            *(int*)treeNodeLeft(wherenode) = (int)node;
            if (wherenode == treeNodeLink(treeLeftmost(this0)))
            {
                *(int*)treeLeftmost(this0) = (int)node;
            }
        }
        else
        {
            *(int*)treeNodeRight(wherenode) = (int)node;
            if (wherenode == treeNodeLink(treeRightmost(this0)))
            {
                *(int*)treeRightmost(this0) = (int)node;
            }
        }

        // Rebalances while the parent is red. A red uncle is recoloured and the check moves up to
        // the grandparent. A black uncle needs one rotation, or two when node is an inner child,
        // and afterwards the top of the subtree is black, so the loop ends.
        while (*treeNodeColor(treeNodeLink(treeNodeParent(node))) == 0)
        {
            std.ie._Node* parent = treeNodeLink(treeNodeParent(node));
            std.ie._Node* grandparent = treeNodeLink(treeNodeParent(parent));
            bool parentIsLeft = parent == treeNodeLink(treeNodeLeft(grandparent));

            uncle = treeNodeLink(parentIsLeft ? treeNodeRight(grandparent) : treeNodeLeft(grandparent));
            if (*treeNodeColor(uncle) == 0)
            {
                *treeNodeColor(parent) = 1;
                *treeNodeColor(uncle) = 1;
                *treeNodeColor(grandparent) = 0;
                node = grandparent;
                continue;
            }
            if (node == treeNodeLink(parentIsLeft ? treeNodeRight(parent) : treeNodeLeft(parent)))
            {
                node = parent;
                if (parentIsLeft) treeRotateLeft(this0, node); else treeRotateRight(this0, node);
            }
            *treeNodeColor(treeNodeLink(treeNodeParent(node))) = 1;
            *treeNodeColor(grandparent) = 0;
            if (parentIsLeft) treeRotateRight(this0, grandparent); else treeRotateLeft(this0, grandparent);
        }
        *treeNodeColor(treeNodeLink(treeRoot(this0))) = 1;
        return true;
    }
}
