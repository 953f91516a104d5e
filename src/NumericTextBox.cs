using System.Windows.Forms;

namespace rbsForm
{
    /// <summary>
    /// TextBox that takes digits, backspace, one decimal point and, when AllowSpace is true, a
    /// space. Other keys are dropped from the box but still raise KeyPress, so Enter reaches the
    /// form's handler.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        /// <summary>
        /// Set once a decimal point is typed. The forms reset it when they clear the box.
        /// </summary>
        public bool decimalEntered = false;

        public bool AllowSpace { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char key = e.KeyChar;
            if (key == '.' && !decimalEntered)
                decimalEntered = true;
            else if (!(char.IsDigit(key) || key == '\b' || (key == ' ' && AllowSpace)))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
