/*
 * Checks the component contract of ExplorerTaskDialog. Built with a container, the dialog appears
 * among that container's components. Disposing the container raises the dialog's Disposed event,
 * which is caught here by a flag.
 */
using System.ComponentModel;
using System.Linq;
using FendeZo.Windows.Forms;
using Xunit;

namespace FendeZo.Tests
{
    public class ExplorerTaskDialogTests
    {
        [Fact]
        public void RegistersWithItsContainerAndIsDisposedWithIt()
        {
            Container container = new Container();
            ExplorerTaskDialog dialog = new ExplorerTaskDialog(container);
            bool disposed = false;
            dialog.Disposed += delegate { disposed = true; };

            Assert.Contains(dialog, container.Components.Cast<IComponent>());
            container.Dispose();
            Assert.True(disposed);
        }
    }
}
