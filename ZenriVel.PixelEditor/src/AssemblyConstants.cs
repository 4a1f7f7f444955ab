/*
 * Holds the first and current publication years as compile-time string constants.
 */
namespace ZenriVel
{
    internal static class AssemblyConstants
    {
        // Year constants.
        public const string FirstPublicationYear = "2015";
        public const string CurrentPublicationYear = "2015";
    }
}
