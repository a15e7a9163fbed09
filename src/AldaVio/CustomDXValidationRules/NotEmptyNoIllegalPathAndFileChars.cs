using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Windows.Forms;
using System.IO;
using System.Linq;


namespace AldaVio.CustomDXValidationRules
{
    /// <summary>
    /// Accepts only a non-empty string with no path or file-name characters. On Windows the
    /// file-name set includes '\\', '/' and ':', so "C:\\a" fails and only a bare name such as
    /// "a.txt" passes.
    /// </summary>
    public class NotEmptyNoIllegalPathAndFileChars : ValidationRule
    {
        /// <summary>
        /// value must be a string or null; any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public override bool Validate(Control control, object value)
        {
            //Declare variables:
            string strWorkingString = "";
            char[] arInvalidPathFileChars = { };
            bool Result = false;

            // Null and "" both count as empty and fail before any character check.
            if (!string.IsNullOrEmpty((string)value))
            {

                strWorkingString = (string)value;

                //Check all invalid characters for path:

                arInvalidPathFileChars = Path.GetInvalidPathChars();

                //Pro-active check to see if current value of WorkingString has any of the Invalid Characters in its name:
                foreach (char Letter in arInvalidPathFileChars)
                {
                    // Returns at the first illegal character; Result is still false here.
                    if (strWorkingString.Contains(Letter))
                    {
                        return Result;
                    }

                }

                //Check all invalid characters for file:

                arInvalidPathFileChars = Path.GetInvalidFileNameChars();

                //Pro-active check to see if current value of WorkingString has any of the Invalid Characters in its name:
                foreach (char Letter in arInvalidPathFileChars)
                {
                    // This second set also rejects separators, so a value that passed the path
                    // check can still fail here.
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
