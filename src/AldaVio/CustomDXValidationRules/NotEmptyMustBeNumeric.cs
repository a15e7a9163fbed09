using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Windows.Forms;

namespace AldaVio.CustomDXValidationRules
{
    /// <summary>
    /// Accepts any non-empty string that Double.TryParse reads as a number.
    /// </summary>
    public class NotEmptyMustBeNumeric : ValidationRule
    {
        public NotEmptyMustBeNumeric()
        {

        }
        /// <summary>
        /// value must be a string or null; any other type makes the cast throw.
        /// </summary>
        public override bool Validate(Control control, object value)
        {
            //Declare variables:
            string strWorkingString = "";
            bool Result = false;

            // Null and "" both fail here.
            if (!string.IsNullOrEmpty((string)value))
            {

                strWorkingString = (string)value;

                //Logic: Try to convert the current string to use if it is value to use in a conversion code:
                if (Double.TryParse(strWorkingString, out _))
                {
                    //We have succeeded.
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
