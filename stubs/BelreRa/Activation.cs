// Stand-in for the suite's licence check (BelreRa.Activation). It always refuses: the demo
// feature level, no licence holder, no intensity files. No key, setting or date passes it.
namespace BelreRa
{
    public class Activation
    {
        public enumFeatureLevel FeatureLevel { get { return enumFeatureLevel.FEATURE_LEVEL_DEMO; } }
        public string FeatureLevelName { get { return "Demo"; } }
        public string licenseName { get { return string.Empty; } }
        public bool SupportsIntensityBlobs { get { return false; } }
    }
}
