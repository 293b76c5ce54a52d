/*
 * Two caller kinds; WorkSheet has value 0, so it is the default.
 */
namespace Launcher.Types
{
    internal enum CallerType
    {
        WorkSheet,
        Vba,
    }
}
