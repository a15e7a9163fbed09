using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Windows.Forms;

using System.IO;
using System.Linq;

namespace AldaVio.CustomDXValidationRules
{
    /// <summary>
    /// Accepts a non-empty path with no invalid path characters that names a folder already on
    /// disk.
    /// </summary>
    public class NotEmptyNoIllegalPathCharsMustExist : ValidationRule
    {
        public NotEmptyNoIllegalPathCharsMustExist()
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

            //Validation Logic:
            //1. Validate:101 the value of the working string (the path) must have at least one character.
            //2. Validate 102: strWorkingString evenif has one character, it should not be unvalid character
            //3. Validate 103: strWorkingString even if valid character it should exist in the file system.
            if (!string.IsNullOrEmpty((string)value))
            {

                strWorkingString = (string)value;

                //Check all invalid characters for path:


                arInvalidPathChars = System.IO.Path.GetInvalidPathChars();

                //Pro-active check to see if current value of WorkingString has any of the Invalid Characters in its name:
                foreach (char Letter in arInvalidPathChars)
                {
                    // The character check runs before Directory.Exists, so malformed input is
                    // rejected without touching the file system.
                    if (strWorkingString.Contains(Letter))
                    {
                        return Result;
                    }

                }

                //Needs to ensure that the declared folder must be existing in the system:
                if (Directory.Exists((string)value))
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }
                return Result;

                //Done with Validation and you should get the results you need to evaluate the validity of the string.
            }
            else
            {
                Result = false;
                return Result;
            }
        }
    }
}
