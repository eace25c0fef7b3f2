using System.Collections.Generic;
using Garvifen.BusinessObjects.GenericPageProperties.Properties;
using Garvifen.BusinessObjects.GenericPageProperties.Properties.Converter;
using Newtonsoft.Json;
using Xunit;

namespace Kiosk.Tests
{
    public class BusinessObjectsTests
    {
        [Fact]
        public void PropertyConverterPicksTheSubtypeNamedByTheTypeField()
        {
            var json = "[{\"type\":\"SumProperty\"},{\"Type\":\"DateProperty\"}]";

            var properties = JsonConvert.DeserializeObject<List<Property>>(json, new PropertyJsonConverter());

            Assert.IsType<SumProperty>(properties[0]);
            Assert.IsType<DateProperty>(properties[1]);
            Assert.Throws<System.NotSupportedException>(() => JsonConvert.DeserializeObject<Property>("{\"type\":\"Nothing\"}", new PropertyJsonConverter()));
        }
    }
}
