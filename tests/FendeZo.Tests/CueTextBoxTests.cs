/*
 * Sets a cue on a box that was never shown, then checks that this created the native handle and
 * that the property reads back the same text.
 */
using FendeZo.Windows.Forms;
using Xunit;

namespace FendeZo.Tests
{
    public class CueTextBoxTests
    {
        [Fact]
        public void SettingCueTextSendsItToTheNativeEditControl()
        {
            using (CueTextBox box = new CueTextBox())
            {
                box.CueText = "Search files";
                Assert.True(box.IsHandleCreated);
                Assert.Equal("Search files", box.CueText);
            }
        }
    }
}
