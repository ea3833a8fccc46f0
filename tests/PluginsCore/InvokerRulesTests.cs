/*
 * Pins down how the plugin invoker picks and calls a member by name. Overloads are matched against
 * the runtime types of the arguments, and an argument that fits only through a base class still
 * leaves the later arguments to be checked. Non-public methods and properties are reached, and
 * unmatched calls give null or false instead of throwing. Two tests touch process-wide state: the
 * named-class invoker's assembly resolution and the shared legislator controller. Each of those
 * runs its body in a throwaway AppDomain, passes inputs and results through SetData/GetData, and
 * unloads the domain in a finally block.
 */
using VELVENEX.Editor.Plugins.Core.API;
using Xunit;

namespace Tests.PluginsCore
{
    /// <summary>
    /// How the plugin invoker picks the method it calls by name.
    /// </summary>
    public class InvokerRulesTests
    {
        /// <summary>
        /// An enum argument must pick Call(Mode) and not Call(int), so the expected result is
        /// "mode:Second".
        /// </summary>
        public enum Mode { First, Second }

        /// <summary>
        /// Call and Pair have overloads that differ only in parameter types. Hidden and Secret are
        /// protected, so they are reachable only through a non-public lookup.
        /// </summary>
        public class Target
        {
            public string Call(string text) { return "string:" + text; }
            public string Call(int number) { return "int:" + number; }
            public string Call(Mode mode) { return "mode:" + mode; }
            /// <summary>
            /// Both Pair overloads share an Exception first parameter, so only the second argument
            /// can decide between them.
            /// </summary>
            public string Pair(System.Exception error, int number) { return "int:" + number; }
            public string Pair(System.Exception error, string text) { return "string:" + text; }
            protected string Hidden() { return "hidden"; }
            protected string Secret { get { return "secret"; } }
        }

        [Fact]
        public void OverloadIsChosenByTheArgumentTypes()
        {
            using (var invoker = new InvokerBase())
            {
                // Each call passes one argument, and the prefix of the result shows which overload
                // ran; for example, 2 gives "int:2".
                Assert.Equal("string:a", invoker.InvokeMethod<string>(new Target(), "Call", "a"));
                Assert.Equal("int:2", invoker.InvokeMethod<string>(new Target(), "Call", 2));
                Assert.Equal("mode:Second", invoker.InvokeMethod<string>(new Target(), "Call", Mode.Second));
            }
        }

        [Fact]
        public void ArgumentsAfterOneMatchedThroughItsBaseClassAreChecked()
        {
            // ArgumentException fits the first parameter of both overloads only through its base
            // class. The expected "string:a" shows the second argument was still compared and
            // Pair(Exception, int) was rejected.
            using (var invoker = new InvokerBase())
                Assert.Equal("string:a", invoker.InvokeMethod(new Target(), "Pair", new System.ArgumentException(), "a"));
        }

        [Fact]
        public void NonPublicMembersAreReached()
        {
            using (var invoker = new InvokerBase())
            {
                // These succeed only if the lookup includes non-public instance members, since
                // both members are protected.
                Assert.Equal("hidden", invoker.InvokeMethod(new Target(), "Hidden"));
                Assert.Equal("secret", invoker.GetPropertyValue(new Target(), "Secret"));
            }
        }

        [Fact]
        public void NoFittingMethodOrInstanceGivesNull()
        {
            using (var invoker = new InvokerBase())
            {
                // Every Call overload takes one argument, so two strings fit none of them. The
                // expected result is null rather than an exception, as for an unknown name or a
                // null target.
                Assert.Null(invoker.InvokeMethod(new Target(), "Call", "a", "b"));
                Assert.Null(invoker.InvokeMethod(new Target(), "Missing"));
                Assert.Null(invoker.InvokeMethod(null, "Call", "a"));
                // Setting an unknown property reports failure through a false return.
                Assert.False(invoker.SetPropertyValue(new Target(), "Missing", 1));
            }
        }

        // The named-class invoker resolves assemblies for the whole domain, so it runs in a domain of its own.
        [Fact]
        public void AMethodOfANewInstanceCalledByClassNameGivesItsResult()
        {
            // The child domain is given a copy of this domain's setup, so it probes the same base
            // directory for the test assembly and its references.
            var domain = System.AppDomain.CreateDomain("invoker", null, System.AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The callback is static, so no instance has to cross into the other domain. The
                // result comes back through the domain's data slot.
                domain.DoCallBack(CallAMethodOfANewTarget);
                Assert.Equal("string:a", domain.GetData("result"));
            }
            finally
            {
                System.AppDomain.Unload(domain);
            }
        }

        private static void CallAMethodOfANewTarget()
        {
            // Runs inside the child domain: the invoker gets that domain's base directory and is
            // asked, by the names "Tests" and "Target", for a new instance whose Call("a") result
            // is stored.
            var invoker = new Invoker(System.AppDomain.CurrentDomain.BaseDirectory);
            System.AppDomain.CurrentDomain.SetData("result", invoker.InvokeMethod("Tests", "Target", false, "Call", "a"));
        }

        // The controller is shared by the whole process, so both requests run in a domain of their own.
        [Fact]
        public void AControllerRefusedForAWrongFolderIsNotHandedOutLater()
        {
            var domain = System.AppDomain.CreateDomain("kontroler", null, System.AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The folder name gets a fresh GUID and the folder is never created, so the
                // controller has nothing to find there.
                domain.SetData("folder", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "brak-legislatora-" + System.Guid.NewGuid().ToString("N")));
                domain.DoCallBack(RequestAControllerTwice);
                // The value 2 means the second request was refused too, rather than handed a
                // controller left over from the failed first one.
                Assert.Equal(2, domain.GetData("refused"));
            }
            finally
            {
                System.AppDomain.Unload(domain);
            }
        }

        private static void RequestAControllerTwice()
        {
            string folder = (string)System.AppDomain.CurrentDomain.GetData("folder");
            // Any exception type counts as a refusal; the loop makes two identical requests.
            int refused = 0;
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    LegislatorController.CreateController(folder);
                }
                catch (System.Exception)
                {
                    refused++;
                }
            }
            System.AppDomain.CurrentDomain.SetData("refused", refused);
        }
    }
}
