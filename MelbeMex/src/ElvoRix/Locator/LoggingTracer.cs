/*
 * Collects timestamped trace keys in a static buffer and writes them to a file on flush.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace ElvoRix.Locator {
    public class LoggingTracer {
        private static List<Sample> buffer = new List<Sample>();
        private static int fpos = 1;
        private static Stopwatch sw = null;

        private class Sample {
            public string Key { get; set; }
            public long Time { get; set; }
        }

        public static int count() {
            return buffer.Count;
        }
        /// <summary>
        /// Returns how many samples were dropped, and flush returns this count as the number
        /// written.
        /// </summary>
        public static int clear() {
            int count = buffer.Count;
            buffer.Clear();
            return count;
        }

        /// <summary>
        /// Each flush appends to a new numbered file in a fixed directory and replaces '#' in each
        /// key with its time, so "load # ms" traced at 120 becomes "load 120 ms". Inside this
        /// method, the writer named sw hides the static stopwatch.
        /// </summary>
        public static int flush() {
            using (StreamWriter sw = File.AppendText("D:\\projects\\git\\pl\\MegaTISCHLER2\\" + $"{fpos++}_prof.log")) {
                foreach(var s in buffer)
                    sw.WriteLine(s.Key.Replace("#", $"{s.Time}"));
            }
            return clear();
        }

        /// <summary>
        /// Times are milliseconds since the first trace call, which starts the shared stopwatch.
        /// </summary>
        public static void trace(string s) {
            if(sw == null) {
                sw = new Stopwatch();
                sw.Start();
            }
            Sample rs = new Sample();
            rs.Key = s;
            rs.Time = sw.ElapsedMilliseconds;
            buffer.Add(rs);
        }

        public static void noOp() { }
    }
}
