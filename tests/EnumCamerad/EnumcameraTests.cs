/*
 * Checks that EnumCameraKey lists nothing until cameras.txt exists, and then returns its lines in
 * file order, not sorted. The file is written by relative path while the TempDir is open.
 */
using System.IO;
using EnumCamerad;
using Xunit;

namespace Tests.EnumCamerad
{
    public class EnumcameraTests
    {
        [Fact]
        public void EnumCameraKey_lists_the_attached_cameras_in_order()
        {
            using (var dir = new TempDir())
            {
                Assert.Empty(Enumcamera.EnumCameraKey());
                File.WriteAllText("cameras.txt", "cam-2\ncam-1\n");
                Assert.Equal(new[] { "cam-2", "cam-1" }, Enumcamera.EnumCameraKey());
            }
        }
    }
}
