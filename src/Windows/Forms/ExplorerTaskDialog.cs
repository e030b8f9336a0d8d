/*
 * Declares a component with no behavior of its own: each constructor runs InitializeComponent,
 * which only creates the designer container, and Dispose releases that container. The constructor
 * taking an IContainer first adds the instance to it, so disposing that container also disposes
 * this component.
 */
using System.Windows.Forms;

namespace FendeZo.Windows.Forms
{
    public class ExplorerTaskDialog : System.ComponentModel.Component
    {
        // Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public ExplorerTaskDialog()
        {
            this.InitializeComponent();
        }

        public ExplorerTaskDialog(System.ComponentModel.IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            this.InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
