using System.Collections.Generic;
using System.Linq;
using jalmeBex.Ris.Opr.US_AI.Gui.Controller;
using Xunit;

namespace jalmeBex.Ris.Tests
{
    public class BIRADSGradingTests
    {
        [Fact]
        public void ImageWithMalignantAndLymphLesions_TakesTheMalignantTypeAndSize()
        {
            // Sizes in pixels at 6 pixels a millimetre: a 20 x 20 mm lymph gland and a 10 x 5 mm tumour.
            BIRADSController objController = new BIRADSController();
            objController.SortBIRADS(new List<string> { "CLS_LG 0 0 120 120;CLS_MT 200 200 60 30;" }, new List<string> { "US.P001.L.1.png" }, 6);
            ImageWorstLesion objImage = objController.leftBIRADS4.Single();
            Assert.Equal("CLS_MT", objImage.LesionWorstType);
            Assert.Equal(50, objImage.LesionBiggestSize);
        }
    }
}
