/*
 * Carries the new template number to OnOETemplateChanged handlers; the int is stored without any
 * range check.
 */
namespace AxValreTra
{
    public class _DMiroliaOptChainEvents_OnOETemplateChangedEvent
    {
        public int newTemplate;

        public _DMiroliaOptChainEvents_OnOETemplateChangedEvent(int newTemplate)
        {
            this.newTemplate = newTemplate;
        }
    }
}
