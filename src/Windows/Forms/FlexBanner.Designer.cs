namespace FendeZo.Windows.Forms {
    partial class FlexBanner {

        //Declares the designer
        private System.ComponentModel.IContainer components = null;

        //Clears the resources being used by the control
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Initializes the components
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
    }
}
