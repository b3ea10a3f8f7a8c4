/*
 * Checks the native string set through Module1's helpers. Each test builds a set, fills it through
 * Insert, compares the contents, and frees it with destroyIdSet and then delete, in that order.
 */
using System;
using System.Linq;
using clm_win32.Example;
using Xunit;

namespace clm_win32.Tests
{
    public unsafe class ContainerTests
    {
        private static void Insert(std.hx* set, string value)
        {
            std.p* str = Module1.newString(value);
            Module1.setInsert((std.ht*)set, str);
            Module1.deleteString(str);
        }

        [Fact]
        public void SetHoldsEachStringOnceInOrder()
        {
            std.hx* set = Native.NewSet();
            // FID-2 appears twice to check that duplicates collapse. The order is ordinal, so
            // FID-10 sorts before FID-2, and uppercase F (0x46) sorts before lowercase a (0x61).
            foreach (string id in new[] { "FID-7", "FID-2", "a-fulfillment-id-longer-than-sixteen", "FID-9", "FID-2", "FID-10" })
            {
                Insert(set, id);
            }

            Assert.Equal(new[] { "FID-10", "FID-2", "FID-7", "FID-9", "a-fulfillment-id-longer-than-sixteen" }, Native.Ids(set));
            Assert.Equal(5u, Module1.setSize((std.ht*)set));
            Module1.destroyIdSet(set);
            Module1.delete(set);
        }

        private static int Depth(std.ie._Node* node)
        {
            if (*Module1.treeNodeIsNil(node) != 0)
            {
                return 0;
            }
            return 1 + Math.Max(Depth(Module1.treeNodeLink(Module1.treeNodeLeft(node))), Depth(Module1.treeNodeLink(Module1.treeNodeRight(node))));
        }

        [Fact]
        public void SetStaysBalancedWhenFedInOrder()
        {
            std.hx* set = Native.NewSet();
            // D4 keeps string order equal to numeric order, so the keys arrive ascending, which
            // would give an unbalanced tree a depth of 1000.
            string[] ids = Enumerable.Range(0, 1000).Select(i => i.ToString("D4")).ToArray();
            foreach (string id in ids)
            {
                Insert(set, id);
            }

            Assert.Equal(ids, Native.Ids(set));
            // Worked bounds: a tree of depth 9 holds at most 511 nodes, so 1000 keys need a depth
            // of 10 or more; 20 allows twice that minimum height.
            Assert.InRange(Depth(Module1.treeNodeLink(Module1.treeRoot((std.ht*)set))), 10, 2 * 10);
            Module1.destroyIdSet(set);
            Module1.delete(set);
        }
    }
}
