/*
 * Checks that IniKey.Name drops every space, including inner ones, while Value is kept exactly as
 * given. It also checks that assigning null to IniSection.Keys still leaves an empty, non-null
 * list.
 */
using FendeZo.DataStorage;
using Xunit;

namespace FendeZo.Tests
{
    public class IniTests
    {
        [Fact]
        public void KeyNamesLoseTheirSpacesAndSectionsAlwaysHoldAKeyList()
        {
            IniKey key = new IniKey { Name = " Max Size ", Value = " 10 MB " };
            Assert.Equal("MaxSize", key.Name);
            Assert.Equal(" 10 MB ", key.Value);

            IniSection section = new IniSection { Name = "Window", Keys = null };
            Assert.NotNull(section.Keys);
            Assert.Empty(section.Keys);
        }
    }
}
