/*
 * A dialog asking how many months back DuplicateAnalizer should search, with OK and Cancel
 * buttons.
 */
using Common.UI;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Analizer.View.Dialogs
{
    public class DuplikatyParamsDialog : XtraForm
    {
        /// <summary>
        /// Allows 0 to 12 months and starts at 3. With 0 only the chosen file is checked.
        /// </summary>
        private readonly NumericUpDown iloscMiesiecyEdit = new NumericUpDown { Minimum = 0, Maximum = 12, Value = 3, Location = new Point(170, 15), Width = 60 };

        public DuplikatyParamsDialog()
        {
            this.Text = "Analiza duplikatów";
            this.ClientSize = new Size(300, 90);
            this.Controls.Add(new Label { Text = "Ilość miesięcy wstecz:", Location = new Point(15, 18), AutoSize = true });
            this.Controls.Add(this.iloscMiesiecyEdit);
            CommonDialogs.AddDialogButtons(this);
        }

        /// <summary>
        /// The spinner value has no fractional part, so the cast loses nothing. Read this after the
        /// dialog returns OK.
        /// </summary>
        public int IloscMiesiecy => (int)this.iloscMiesiecyEdit.Value;
    }
}
