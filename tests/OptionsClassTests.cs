/*
 * Checks the fixed option tables of OptionsClass: that keys run in order from 1, that single
 * entries can be read by key, and that the quota levels hold two values in order. Assert.Same
 * fails if GetStoresType builds a new dictionary on each read.
 */
using Xunit;

namespace U.Tool.Tests
{
    public class OptionsClassTests
    {
        [Fact]
        public void TablesAreKeyedFromOneAndShared()
        {
            Assert.Equal(new[] { 1, 2, 3, 4 }, OptionsClass.GetStoresStatus.Keys);
            Assert.Equal("营业中", OptionsClass.GetStoresStatus[1]);
            Assert.Equal("分公司", OptionsClass.GetStoresType[5]);
            Assert.Equal("配件销售", OptionsClass.GetStoresService[5]);
            Assert.Equal(new[] { "日指标", "月指标" }, OptionsClass.GetQuotaLevel.Values);
            Assert.Same(OptionsClass.GetStoresType, OptionsClass.GetStoresType);
        }
    }
}
