/*
 * Holds publication year strings as compile-time constants for this assembly.
 */
namespace ZenriVel
{
    internal static class AssemblyConstants
    {
        public const string CurrentPublicationYear = "2015";
        public const string FirstPublicationYear = "2015";
    }
}
