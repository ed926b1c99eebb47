/*
 * This test checks that DriverService.Init starts only the driver registered under the saved
 * supplier, and the one under 无 when the supplier is blank. Traced: with no config folder nothing
 * starts; 郡安 with COM3 gives "郡安:COM3"; a blank supplier gives "无"; a blank equipment type starts
 * nothing.
 */
using System.Collections.Generic;
using AlteFen;
using Xunit;

namespace Tests.AlteFen
{
    public class DriverServiceTests
    {
        [Fact]
        public void Init_runs_the_driver_of_the_configured_supplier_and_a_blank_one_under_none()
        {
            using (var dir = new TempDir())
            {
                var started = new List<string>();
                DriverService.AddDrivder("郡安", c => started.Add("郡安:" + c.ComName));
                DriverService.AddDrivder("无", c => started.Add("无"));

                DriverService.Init();
                Assert.Empty(started);
                System.IO.Directory.CreateDirectory("config");

                new FsConfig { SupplierType = "郡安", EquipmentType = "提升机", ComName = "COM3" }.Save();
                DriverService.Init();
                new FsConfig { SupplierType = "", EquipmentType = "提升机" }.Save();
                DriverService.Init();
                new FsConfig { SupplierType = "郡安", EquipmentType = "" }.Save();
                DriverService.Init();

                // Four Init calls give two entries, so the first and the last call start no
                // driver.
                Assert.Equal(new[] { "郡安:COM3", "无" }, started);
            }
        }
    }
}
