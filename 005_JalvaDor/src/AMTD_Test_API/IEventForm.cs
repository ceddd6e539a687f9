/*
 * Exposes a Windows Forms form together with a broker event handler.
 */
using System.Windows.Forms;
namespace AMTD_Test_API
{
    public interface IEventForm
    {
        Form Form { get; }
        AmeritradeBrokerAPI.EventHandlerWithArgs EventHandlerWithArgs { get; }
    }
}
