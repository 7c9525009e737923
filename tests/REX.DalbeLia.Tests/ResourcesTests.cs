using System.IO;
using System.Linq;
using System.Windows.Forms;
using REX.DalbeLia.Resources.Dialogs;
using REX.DalbeLia.Resources.Other;
using REX.DalbeLia.Resources.Strings;
using Xunit;

namespace REX.DalbeLia.Tests
{
    /// <summary>
    /// The embedded resources as the program reads them: texts, images, the cursor and a control's layout.
    /// </summary>
    public class ResourcesTests
    {
        [Fact]
        public void TextsImagesAndCursorLoad()
        {
            Assert.Equal("This bay is a copy of bay B2.", string.Format(Texts.BayCopy, "B2"));
            Assert.NotNull(Images.IcoBays);
            Assert.True(Images.LayoutTruss_0.Width > Images.TrussIcon0.Width);
            using (var c = new Cursor(new MemoryStream(REX.DalbeLia.Resources.Other.Cursors.MoveRotate)))
                Assert.Equal(32, c.Size.Width);
        }

        [Fact]
        public void ControlTakesLayoutFromItsResources()
        {
            var c = new ControlSectMatDescRobot();
            Assert.Equal(new System.Drawing.Size(260, 16), c.Size);
            Assert.Equal(new[] { "Material", "Section" }, c.Controls.Cast<Control>().Select(x => x.Text).OrderBy(t => t).ToArray());
        }
    }
}
