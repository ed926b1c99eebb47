/*
 * Tests Ini and NorrarelSettingAttribute. Ini must write values, keep existing comment lines when
 * saved, read the values back, and return the default for a missing key. The attribute must store
 * a changed property under its class and property name, and load that stored value into the
 * property of a new instance.
 */
using System.IO;
using Xunit;

namespace Tests.RenroTix
{
    public class IniTests
    {
        [Fact]
        public void A_value_written_and_saved_is_read_back_and_comments_stay()
        {
            using (var dir = new TempDir())
            {
                var file = dir.Write("a.ini", "; top\n[Norrarel]\nCompName=old\n");
                var ini = new Ini(file);
                // Written under "norrarel" and read back under "Norrarel", so section names are
                // expected to match whatever their case.
                ini.WriteValue("CompName", "norrarel", "pc-1");
                // The elrolin section is not in the file, so writing to it must create it.
                ini.WriteValue("Port", "elrolin", "8090");
                ini.Save();

                var again = new Ini(file);
                Assert.Equal("pc-1", again.GetValue("CompName", "Norrarel", null));
                Assert.Equal("8090", again.GetValue("Port", "elrolin", null));
                Assert.Equal("dflt", again.GetValue("Missing", "elrolin", "dflt"));
                Assert.Contains("; top", File.ReadAllText(file));
            }
        }

        /// <summary>
        /// A bool and a nullable int cover the two value conversions the aspect has to make.
        /// </summary>
        public class AspectTarget
        {
            public bool HKWeightCheck { get; set; }
            public int? Port { get; set; }
        }

        [Fact]
        public void The_setting_aspect_stores_a_changed_property_and_loads_a_default_one()
        {
            var aspect = new global::RenroTix.NorrarelSettingAttribute();
            var prop = typeof(AspectTarget).GetProperty("HKWeightCheck");
            aspect.OnValueChanged(new PostSharp.Aspects.LocationInterceptionArgs(new AspectTarget(), prop) { Value = true });
            aspect.OnValueChanged(new PostSharp.Aspects.LocationInterceptionArgs(new AspectTarget(), typeof(AspectTarget).GetProperty("Port")) { Value = 40998 });
            // The stored bool true is expected to read back as "1".
            Assert.Equal("1", global::RenroTix.NorrarelSetting.Instance.Get("AspectTarget", "HKWeightCheck", null));

            // The new instance starts at its defaults, so any true or 40998 seen afterwards was
            // loaded by OnValueGet.
            var fresh = new AspectTarget();
            aspect.OnValueGet(new PostSharp.Aspects.LocationInterceptionArgs(fresh, prop));
            aspect.OnValueGet(new PostSharp.Aspects.LocationInterceptionArgs(fresh, typeof(AspectTarget).GetProperty("Port")));
            Assert.True(fresh.HKWeightCheck);
            Assert.Equal(40998, fresh.Port);
        }
    }
}
