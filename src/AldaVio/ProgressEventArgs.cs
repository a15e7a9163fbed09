/*
 * Defines a progress callback signature and the event data it carries: a maximum, a current value
 * and a message. These can be set through the constructor or through the properties.
 */
using System;
namespace AldaVio
{
    /// <summary>
    /// Receives the progress notices of FolderZipper.ZipUtilities.
    /// </summary>
    public delegate void ProgressHandler(object sender, ProgressEventArgs e);

    public class ProgressEventArgs : EventArgs
    {
        private int maximumValue;

        private int currentValue;

        private string messageText;

        public int Maximum
        {
            get => maximumValue;
            set => maximumValue = value;
        }

        public int Value
        {
            get => currentValue;
            set => currentValue = value;
        }

        public string message
        {
            get => messageText;
            set => messageText = value;
        }

        /// <summary>
        /// Until they are set, Maximum and Value stay 0 and message stays null.
        /// </summary>
        public ProgressEventArgs()
        {
        }

        public ProgressEventArgs(int max, int val, string mess)
        {
            this.Maximum = max;
            this.Value = val;
            message = mess;
        }
    }
}
