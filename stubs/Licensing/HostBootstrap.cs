// Stand-in for the licensing/protection runtime's host bootstrap (Licensing2.HostBootstrap). The
// real runtime starts its licence checks from these calls; here there is no runtime to start, so
// each call does nothing and the program's own licence check (ActivationForm) stays the only one.
namespace Licensing2
{
    public static class HostBootstrap
    {
        public static void Run()
        {
        }

        public static void Initialize()
        {
        }

        public static void SLV0fFIsptsZtjvFft17()
        {
        }
    }
}
