/*
 * Turns onboarding off: it reports none available and never shows the startup flow, even when
 * forceShow is true.
 */
using LiteRecorderCommon;

namespace RelayRecorder
{
    internal class RelayOnboarding : IOnboarding
    {
        public bool OnboardingAvailable { get { return false; } }
        public bool ShowStartupOnboarding(bool forceShow = false)
        {
            return false;
        }
    }
}
