using System;
using System.Windows.Forms;

namespace FendeZo.Windows.Forms
{
        public class CueTextBox : TextBox
        {
                /// <summary>
                /// Starts empty so the getter never returns null before a value is set.
                /// </summary>
                string cuetext_ = "";

                /// <summary>
                /// The Cue or Watermark text
                /// </summary>
                public string CueText
                {
                        get { return cuetext_; }
                        set
                        {
                                cuetext_ = value;
                                // Setting the property sends the cue text to the native edit
                                // control at once.
                                SetCueText(cuetext_);
                        }
                }

                /// <summary>
                /// Sets Cue Text 
                /// </summary>               
                /// <param name="Cue_Text">Text to be placed in the textbox, disapears when focused. </param>
                public void SetCueText(string Cue_Text)
                {
                        // Reading Handle creates the window handle if it does not yet exist.
                        VistaConstants.SendMessage(this.Handle, 0x1501, IntPtr.Zero, Cue_Text);
                }
                
        }
}
