/*
 * Calls SubmitPrint on the bound obj_latticeLabelPrint object the way the page does. It checks
 * that a successful call returns an empty string and writes one SVG label per chute, which
 * FastReport places in the folder named by FASTREPORT_OUTPUT. It also checks the messages returned
 * when no chutes or no printer are given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tests.RenreTro;
using Xunit;

namespace Tests.LatticeLabelPrint
{
    public class LatticeLabelPrintTests
    {
        /// <summary>
        /// Builds one chute in the dictionary shape SubmitPrint receives; any trailing codes become
        /// threeCodeList.
        /// </summary>
        private static Dictionary<string, object> Chute(string mode, string name, string no, params object[] codes) =>
            new Dictionary<string, object> { { "printMode", mode }, { "latticeName", name }, { "latticeNo", no }, { "threeCodeList", codes.ToList() } };

        [Fact]
        public void SubmitPrint_renders_one_label_per_chute_with_its_data()
        {
            using (var dir = new TempDir())
            {
                // The output folder is set only around the call and cleared in finally, so later
                // tests do not render into a deleted folder.
                Environment.SetEnvironmentVariable("FASTREPORT_OUTPUT", dir.Path);
                try
                {
                    var chutes = new List<object> { Chute("inMode", "上海浦东", "12", "310", "021"), Chute("outMode", "杭州", "13", "571") };
                    Assert.Equal("", Shell.Call("obj_latticeLabelPrint", "SubmitPrint", chutes, "Printer_A", "100x70"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("FASTREPORT_OUTPUT", null);
                }

                // The files are sorted by name so that labels[0] is expected to belong to the
                // first chute in the list.
                var labels = Directory.GetFiles(dir.Path, "Printer_A-*.svg").OrderBy(f => f).Select(File.ReadAllText).ToList();
                Assert.Equal(2, labels.Count);
                Assert.Contains("上海浦东", labels[0]);
                // The chute's codes 310 and 021 are expected to appear joined by a comma.
                Assert.Contains("310,021", labels[0]);
                Assert.Contains("格口 13", labels[1]);
            }
        }

        [Fact]
        public void SubmitPrint_asks_for_the_chutes_and_the_printer_first()
        {
            // Each call leaves out one required input, an empty chute list or an empty printer
            // name, and gets back its message instead of an empty string.
            Assert.Equal("请选择要打印的格口标签", Shell.Call("obj_latticeLabelPrint", "SubmitPrint", new List<object>(), "Printer_A", "100x70"));
            Assert.Equal("请选择要打印的打印机", Shell.Call("obj_latticeLabelPrint", "SubmitPrint", new List<object> { Chute("inMode", "X", "1") }, "", "100x70"));
        }
    }
}
