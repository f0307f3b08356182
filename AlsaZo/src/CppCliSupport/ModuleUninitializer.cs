using System;
using System.Collections;
using System.Security;
using System.Threading;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;

namespace CppCliSupport
{
    /// <summary>
    /// The ModuleUninitializer is a singleton that detects when the appdomain is shutting down and calls
    /// the registered handlers. It also detects the shut down of the process, since the rules for unmanaged
    /// code differ between unloading an appdomain (DomainUnload) and shutting down a process (ProcessExit).
    /// </summary>
    class ModuleUninitializer : Stack
    {
        // Synchronize access to the singleton.
        private static object @lock = new object();

        /// <summary>Needs to be initialized before ANYTHING else. Note that the c++/cli specification
        /// guarantees order of initialization within each module.</summary>
        internal static ModuleUninitializer _ModuleUninitializer;

        /// <summary>
        /// Adds an event handler to a stack of event handlers in LIFO (Last In First Out) order.
        /// </summary>
        /// <param name="handler">The event handler to add to the stack.</param>
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            // The flag shows whether Enter really took the lock, so finally releases only a lock
            // that is held.
            bool lockWasTaken = false;
            // Marks a constrained region so the finally block is prepared ahead and runs even
            // under resource pressure.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockWasTaken);

                // Prepares the handler ahead of time so it can run during shutdown without needing
                // JIT.
                RuntimeHelpers.PrepareDelegate(handler);
                // Handlers sit on a stack, so the last one added runs first on shutdown.
                Push(handler);
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(@lock);
            }
        }

        /// <summary>
        /// Construct the singleton.
        /// </summary>
        [SecurityCritical]
        static ModuleUninitializer()
        {
            // Creating the instance in the static constructor hooks the events once for each
            // appdomain.
            _ModuleUninitializer = new ModuleUninitializer();
        }

        /// <summary>
        /// Constructs a <see cref="ModuleUninitializer"/> instance, and hooks its <see cref="SingletonDomainUnload"/> onto the
        /// unload and exit process events of the current application domain. We need both unload and exit event
        /// hooking, because in C++/CLI, the flow for both cases is different.
        /// </summary>
        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = new EventHandler(SingletonDomainUnload);
            AppDomain domain = AppDomain.CurrentDomain;
            // Both events are hooked because unloading a domain and ending the process follow
            // different paths.
            domain.DomainUnload += handler;
            domain.ProcessExit += handler;
        }

        /// <summary>
        /// Prepared ahead so it can run late in shutdown.
        /// </summary>
        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(Object source, EventArgs arguments)
        {
            bool lockWasTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockWasTaken);

                // Enumerating a Stack goes from the top, so handlers run newest first; the stack
                // is not emptied, so a second event runs them again.
                IEnumerator iterator = GetEnumerator();
                while (iterator.MoveNext()) 
                { 
                    EventHandler eventHandler = (EventHandler) iterator.Current;
                    // A throwing handler ends the loop and the rest are skipped; the lock is still
                    // released.
                    eventHandler(source, arguments);
                } 
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(@lock);
            }
        }
    }
}
