using System;
using System.Runtime.CompilerServices;
namespace AldaVio
{
    /// <summary>
    /// Receives the progress notices of FolderZipper.ZipUtilities.
    /// </summary>
    public delegate void ProgressHandler(object sender, ProgressEventArgs e);

    /// <summary>
    /// Progress notice carrying a maximum, a current value and a message text; no check ties Value
    /// to Maximum, so a value above the maximum or a negative one passes through unchanged.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        private int maximumValue;

        private int currentValue;

        private string messageText;

        public int Maximum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => maximumValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => maximumValue = value;
        }

        public int Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => currentValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => currentValue = value;
        }

        public string message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => messageText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => messageText = value;
        }

        /// <summary>
        /// Leaves Maximum and Value at zero and message null until set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgressEventArgs()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgressEventArgs(int max, int val, string mess)
        {
            this.Maximum = max;
            this.Value = val;
            // The message may be null; nothing here replaces it with an empty text.
            message = mess;
        }
    }
}
