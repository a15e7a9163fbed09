/*
 * Decides whether a DevExpress-validated control holds an acceptable key, where a null value or a
 * string not exactly 34 characters long fails. Otherwise an ActivationResult is prepared with
 * ae(690), and the key must pass sl and then return 1, 4, 1 and 0 from He, pe, Ce and ie.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows.Forms;
using Keys;

namespace NetReg
{
    public class Mackenzie : ValidationRule
    {
        #region Validate Method
        public override bool Validate(Control control, object value)
        {
            bool isValid = false;
            string key = string.Empty;
            if (value != null)
            {
                ActivationResult activation = new ActivationResult();
                activation.ae(690);
                // A non-null value that is not a string makes this cast throw instead of returning
                // false.
                key = (string)value;
                // The first failing test decides, and later calls are skipped.
                if (key.Length != 34)
                {
                    isValid = false;
                }
                else if (!activation.sl(key))
                {
                    isValid = false;
                }
                else if (activation.He(key) != 1)
                {
                    isValid = false;
                }
                else if (activation.pe(key) != 4)
                {
                    isValid = false;
                }
                else if (activation.Ce(key) != 1)
                {
                    isValid = false;
                }
                else if (activation.ie(key) != 0)
                {
                    isValid = false;
                }
                else
                {
                    // Reached only when the length and all five calls match.
                    isValid = true;
                }
            }
            else
            {
                isValid = false;
            }
            return isValid;
        }
        #endregion
    }
}
