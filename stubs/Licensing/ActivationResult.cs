// Stand-in for the licensing library's key checker (Keys.ActivationResult) and its activation-mode
// enum (d.ActivationMode). The real checker decodes a 34-character licence key with a secret that
// is not here, so this one decodes none: no key passes sl, and no field of a key decodes to a valid
// value. NetReg.Mackenzie therefore rejects every key.
namespace Keys
{
    public class ActivationResult
    {
        /// <summary>The value of a key field that could not be decoded.</summary>
        private const int Undecoded = -1;

        /// <summary>The key slot the checks read (Mackenzie selects 690).</summary>
        private int slot;

        public void ae(int index)
        {
            slot = index;
        }

        /// <summary>Whether the key's checksum matches; without the secret no checksum does.</summary>
        public bool sl(string key)
        {
            return false;
        }

        public int He(string key)
        {
            return Undecoded;
        }

        public int pe(string key)
        {
            return Undecoded;
        }

        public int Ce(string key)
        {
            return Undecoded;
        }

        public int ie(string key)
        {
            return Undecoded;
        }
    }
}

namespace d
{
    /// <summary>The view the activation window shows: the check of a key, or the activated view.</summary>
    public enum ActivationMode
    {
        ValidationCheck,
        HigherUpdate
    }
}
