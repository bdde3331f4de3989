/*
 * Holds a shared settings table, thin wrappers over Math.Sin and Thread.Sleep, and empty init and
 * finalize hooks that the program calls.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace PABCSystem {
    /// <summary>
    /// The system module: module settings, maths and pacing.
    /// </summary>
    public static class PABCSystem {
        /// <summary>
        /// Start-up adds locale keys here; Dictionary.Add throws if a key is already present.
        /// </summary>
        public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();
        public static double Sin(double x) {
            return Math.Sin(x);
        }
        public static void Sleep(int ms) {
            Thread.Sleep(ms);
            return;
        }
        public static void __InitModule__() {
            return;
        }
        public static void __FinalizeModule__() {
            return;
        }
    }
}
