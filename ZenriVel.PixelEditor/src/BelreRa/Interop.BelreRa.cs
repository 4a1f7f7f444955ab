/*
 * Feature levels ordered by integer value with demo at zero, marked for COM type equivalence.
 */
namespace BelreRa
{
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute("d1aadb18-2067-4b93-8a51-9d394b73de39", "BelreRa.enumFeatureLevel")]
    public enum enumFeatureLevel
    {
        FEATURE_LEVEL_DEMO,

        FEATURE_LEVEL_BASIC = 10,

        FEATURE_LEVEL_BASIC_PLUS = 20,

        FEATURE_LEVEL_STANDARD = 30,

        FEATURE_LEVEL_ADVANCED = 40,

        FEATURE_LEVEL_PRO = 50,

        /// <summary>
        /// Shares the value 50 with the pro level, so both compare equal.
        /// </summary>
        FEATURE_LEVEL_MAX = 50,
    }
}
