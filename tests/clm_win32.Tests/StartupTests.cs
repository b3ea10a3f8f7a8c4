/*
 * Tests the module's per-process and per-AppDomain startup state, the release of a facet
 * registered inside a second AppDomain when that domain unloads, and the order in which the exit
 * list runs. Parallelization is off for the whole assembly, so these tests, which share Module1's
 * static state and create and unload domains, run one at a time.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace clm_win32.Tests
{
    public unsafe class StartupTests
    {
        [Fact]
        public void ModuleStartsWhenItLoads()
        {
            Assert.Equal(1, Module1.initialized);
            Assert.Equal(1, Module1.appDomainCount);
            Assert.Equal(CrtImplementationDetails.Progress.State.Finished, Module1.initializedPerProcess);
            Assert.Equal(CrtImplementationDetails.Progress.State.Finished, Module1.initializedPerAppDomain);
            Assert.True(Module1.isDefaultDomain);
            // A nonzero size shows the default domain's exit list was allocated during load.
            Assert.NotEqual(0u, Module1.__exit_list_size_app_domain);
        }

        private static AppDomain NewDomain()
        {
            AppDomainSetup setup = new AppDomainSetup();
            // The new domain's base is the test assembly's directory, so it can load this assembly
            // and run the static callbacks below.
            setup.ApplicationBase = Path.GetDirectoryName(typeof(StartupTests).Assembly.Location);
            return AppDomain.CreateDomain("second", null, setup);
        }

        private static void RegisterFacet()
        {
            // DoCallBack passes no arguments, so the facet address travels between domains as a
            // long stored in domain data.
            Module1.facetRegister((std.locale.facet*)(long)AppDomain.CurrentDomain.GetData("facet"));
        }

        [Fact]
        public void UnloadingADomainReleasesItsFacets()
        {
            // The 8-byte block is read as two ints. The second is 2 after registration and must
            // drop to 1 once the domain unloads, which is how the release is observed.
            int* facet = (int*)Module1.@new(8u);
            facet[0] = 0;
            facet[1] = 2;
            AppDomain domain = NewDomain();
            domain.SetData("facet", (long)facet);

            domain.DoCallBack(RegisterFacet);
            Assert.Equal(2, facet[1]);
            AppDomain.Unload(domain);

            Assert.Equal(1, facet[1]);
            Assert.Equal(1, Module1.initialized);
            // Unloading the second domain must leave the default domain's module initialized.
            Assert.Equal(0, Module1.uninitialized);
        }

        private static readonly StringBuilder calls = new StringBuilder();

        private static void First()
        {
            calls.Append('F');
        }

        private static void Later()
        {
            calls.Append('L');
        }

        private static void RunExitList()
        {
            // First is registered once and then Later forty times. _app_exit_callback runs them
            // newest first, so the record reads forty L followed by F.
            Module1._AtModuleExit_m(&First);
            for (int i = 0; i < 40; i++)
            {
                Module1._AtModuleExit_m(&Later);
            }
            Module1._app_exit_callback();
            // calls is static and each domain has its own copy, so the result is passed back
            // through domain data.
            AppDomain.CurrentDomain.SetData("calls", calls.ToString());
        }

        [Fact]
        public void ExitCallbacksRunNewestFirstPastTheFirstListSize()
        {
            AppDomain domain = NewDomain();

            domain.DoCallBack(RunExitList);

            Assert.Equal(new string('L', 40) + "F", (string)domain.GetData("calls"));
            AppDomain.Unload(domain);
        }
    }
}
