/*
 * Carries the new template number, unchecked, to OnOETemplateChanged handlers as a public int.
 */
namespace AxValreTra
{
    public class _DMiroliaWatchEvents_OnOETemplateChangedEvent
    {
        public int newTemplate;

        public _DMiroliaWatchEvents_OnOETemplateChangedEvent(int newTemplate)
        {
            this.newTemplate = newTemplate;
        }
    }
}
