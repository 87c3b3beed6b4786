using System.Collections.Generic;
using Melrorix.Framework;
using Xunit;

namespace Melrorix.Tests.Framework
{
    public class TransExpTests
    {
        public class Style
        {
            public string UUID { get; set; }
            public string Content { get; set; }
            public int Status { get; set; }
        }

        public class BigImage : Style
        {
            public string PicUrl { get; set; }
        }

        [Fact]
        public void Trans_CopiesSameNamedPropertiesIntoTheDerivedType()
        {
            var image = TransExp<Style, BigImage>.Trans(new Style { UUID = "u1", Content = "{}", Status = 2 });
            Assert.Equal("u1", image.UUID);
            Assert.Equal("{}", image.Content);
            Assert.Equal(2, image.Status);
            Assert.Null(image.PicUrl);

            List<BigImage> list = TransExp<Style, BigImage>.Trans(new[] { new Style { UUID = "a" }, new Style { UUID = "b" } });
            Assert.Equal(new[] { "a", "b" }, list.ConvertAll(i => i.UUID));
            Assert.Null(TransExp<Style, BigImage>.Trans((Style)null));

            Style stored = new BigImage { UUID = "c", PicUrl = "http://cdn/app/a/1.jpg" };
            Assert.Equal("http://cdn/app/a/1.jpg", stored.Trans<BigImage>().PicUrl);
            Assert.Equal("c", new[] { stored }.Trans<Style, BigImage>()[0].UUID);
        }
    }
}
