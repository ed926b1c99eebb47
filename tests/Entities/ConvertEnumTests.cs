/*
 * Checks that GetDisplayAttribute turns ApiEnum members into their API names, which can differ
 * from the member name, as login shows. It returns null for 999, which has no member.
 */
using Entities;
using Xunit;

namespace Tests.Entities
{
    public class ConvertEnumTests
    {
        [Fact]
        public void The_api_name_is_the_display_name_of_the_first_member_with_that_value()
        {
            Assert.Equal("inBoundReturnBag", ApiEnum.inBoundReturnBag.GetDisplayAttribute());
            Assert.Equal("PDA_LEASE_USER_CHILD_LOGIN", ApiEnum.login.GetDisplayAttribute());
            Assert.Equal("claimTask", ApiEnum.claimTask.GetDisplayAttribute());
            Assert.Null(((ApiEnum)999).GetDisplayAttribute());
        }
    }
}
