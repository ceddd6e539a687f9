namespace VelraRo {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the order-entry control: its dispinterface and its events.
    /// </summary>
    [ComImport, Guid("9D9DF77B-17FE-4E81-8A63-074C89AA73DF"), CoClass(typeof(MiroliaSmOEClass))]
    public interface MiroliaSmOE : _DMiroliaSmOE, _DMiroliaSmOEEvents_Event {
    }

    [ComEventInterface(typeof(_DMiroliaSmOEEvents), typeof(_DMiroliaSmOEEvents_EventProvider)), TypeLibType((short) 0x10), ComVisible(false)]
    public interface _DMiroliaSmOEEvents_Event {
        event _DMiroliaSmOEEvents_OnAccountChangedEventHandler OnAccountChanged;
        event _DMiroliaSmOEEvents_OnTemplateChangedEventHandler OnTemplateChanged;
        event _DMiroliaSmOEEvents_OnSuggestedClientSizeChangedEventHandler OnSuggestedClientSizeChanged;
        event _DMiroliaSmOEEvents_OnTabbingOutEventHandler OnTabbingOut;
        event _DMiroliaSmOEEvents_OnOrderTypeChangedEventHandler OnOrderTypeChanged;
        event _DMiroliaSmOEEvents_OnOrderSubmittedEventHandler OnOrderSubmitted;
    }

    /// <summary>
    /// The speed-trading events: their sink helper and provider declare no members, and the
    /// interface's IID is only in the provider.
    /// </summary>
    [InterfaceType((short) 2), TypeLibType(0x1000)]
    public interface _DMiroliaSpeedTradingEvents {
    }

    [TypeLibType((short) 0x10), ComVisible(false)]
    public interface _DMiroliaSpeedTradingEvents_Event {
    }

    /// <summary>
    /// The value an order-entry value change reports (OnOEValueChanged of the control's newer
    /// event set); its members are not in these sources.
    /// </summary>
    public enum enumOeValueID {
    }
}
