using System.Linq;
using Xunit;

namespace Tests.ScanForOutboundGetOffCore
{
    public class ScanForOutboundGetOffCoreTests : IClassFixture<CoreFixture>
    {
        private readonly CoreFixture env;

        public ScanForOutboundGetOffCoreTests(CoreFixture env)
        {
            this.env = env;
        }

        [Fact]
        public void CameraRead_GetsItsChuteOverHttp_IsUploaded_AndPushedToThePage()
        {
            env.Read("JT0001234567");

            Assert.Contains("{\"DataType\":\"OpenPort\",\"Data\":\"JT0001234567|12\",\"Param\":{\"InSsiWhiteList\":null}}", CoreFixture.Wait(env.Controller.Messages, m => m.Contains("JT0001234567")));
            var push = CoreFixture.Wait(env.Pushes, m => m.Contains("DataUploadCallback") && m.Contains("JT0001234567"));
            Assert.Single(push);
            Assert.Contains("\\\"isSuccess\\\":true", push[0]);
            Assert.Equal(new[] { "CheckCodesAndType", "CheckCodesAndType", "CheckCodesAndType", "DwsSortQueryNew", "NewGetOff" }, env.GatewayCalls("JT0001234567"));
        }
    }
}
