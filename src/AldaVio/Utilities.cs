/*
 * Wraps attribute reads and writes on VectorDraw block inserts so that exceptions become fallback
 * return values instead of propagating.
 */
using System;
using VectorDraw.Professional.vdFigures;

namespace AldaVio
{
    public class Utilities
    {
        private Workspace m_currentWorkspace;

        public Utilities(Workspace ws)
        {
            this.m_currentWorkspace = ws;
        }

        /// <summary>
        /// Any exception during the lookup, such as from a null insert, makes the method return the
        /// tag string itself rather than a value.
        /// </summary>
        public string SafeGetAttributeValueFromTagString(VectorDraw.Professional.vdFigures.vdInsert ins, string tag)
        {
            string retVal = null;

            try
            {
                string val = ins.Attributes.FindTagName(tag).ValueString;

                retVal = val;
            }
            catch (Exception)
            {
                retVal = tag;
            }
            return retVal;
        }
        
        /// <summary>
        /// Returns false without touching the insert when tag or value is null, and false on any
        /// exception. Otherwise it returns the result reported by SetAttribValue.
        /// </summary>
        public bool SafeSetAttributeValue(VectorDraw.Professional.vdFigures.vdInsert ins, string tag, string value)
        {
            bool bSuccess = false;

            if (tag != null && value != null)
            {
                try
                {
                    bSuccess = ins.SetAttribValue(tag, value);
                }
                catch
                {
                    bSuccess = false;
                }
            }

            return bSuccess;
        }
    }
}
