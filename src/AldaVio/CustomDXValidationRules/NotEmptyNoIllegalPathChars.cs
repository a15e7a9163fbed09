using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Windows.Forms;
using System.IO;
using System.Linq;

namespace AldaVio.CustomDXValidationRules
{
    /// <summary>
    /// Accepts a non-empty string with no characters from Path.GetInvalidPathChars; separators and
    /// ':' stay allowed, so full paths can pass.
    /// </summary>
    public class NotEmptyNoIllegalPathChars : ValidationRule
    {
        public NotEmptyNoIllegalPathChars()
        {
        }

        /// <summary>
        /// value must be a string or null; any other type makes the cast throw.
        /// </summary>
        public override bool Validate(Control control, object value)
        {
            //Declare variables:
            string strWorkingString = "";
            char[] arInvalidPathChars = { };
            bool Result = false;

            // Null and "" both fail here.
            if (!string.IsNullOrEmpty((string)value))
            {

                strWorkingString = (string)value;

                //Check all invalid characters for path:

                arInvalidPathChars = System.IO.Path.GetInvalidPathChars();

                //Pro-active check to see if current value of WorkingString has any of the Invalid Characters in its name:
                foreach (char Letter in arInvalidPathChars)
                {
                    // Result is still false here, so any illegal character rejects the value.
                    if (strWorkingString.Contains(Letter))
                    {
                        return Result;
                    }

                }

                Result = true;
                return Result;

            }
            else
            {
                Result = false;
                return Result;
            }
        }
    }
}
