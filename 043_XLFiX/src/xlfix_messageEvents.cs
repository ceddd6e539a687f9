/*
 * Lets COM clients subscribe to a message event and a disconnect event carrying sender and target
 * CompIDs, and lets .NET code raise both. IMessageEvents fixes the DispIds that COM sinks bind to,
 * and MessageEvents names it as its source interface so that its events with matching names reach
 * those sinks. Subscriptions pass through locked add and remove accessors into private delegate
 * fields, which the Raise methods read once and then invoke.
 */
using System;
using System.Runtime.InteropServices;

namespace XLFiX
{
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch), GuidAttribute("63D01C76-9333-4819-AC3E-D505A33481C6")] 
    public interface IMessageEvents
    {
        [DispIdAttribute(1)] void OnMessage();
        [DispIdAttribute(2)] void OnDisconnect(string senderCompID, string targetCompID);
    }

    [ComSourceInterfacesAttribute(typeof(XLFiX.IMessageEvents))]
    public class MessageEvents
    {
        public delegate void OnDisconnectEventHandler(string senderCompID, string targetCompID);
        private OnDisconnectEventHandler OnDisconnectEvent;
        public event OnDisconnectEventHandler OnDisconnect {
            add {
                // Locking on the instance serializes concurrent subscribes and unsubscribes, so
                // one Combine or Remove result cannot overwrite another.
                lock(this) {
                    OnDisconnectEvent = (OnDisconnectEventHandler) System.Delegate.Combine(OnDisconnectEvent, value);
                }
            }
            remove {
                lock(this) {
                    OnDisconnectEvent = (OnDisconnectEventHandler) System.Delegate.Remove(OnDisconnectEvent, value);
                }
            }
        }

        public delegate void OnMessageEventHandler();
        private OnMessageEventHandler OnMessageEvent;
        public event OnMessageEventHandler OnMessage {
            add {
                lock(this){
                    OnMessageEvent = (OnMessageEventHandler) System.Delegate.Combine(OnMessageEvent, value);
                }
            }
            remove {
                lock(this){
                    OnMessageEvent = (OnMessageEventHandler) System.Delegate.Remove(OnMessageEvent, value);
                }
            }
        }

        public void RaiseMessageEvent()
        {
            // Copying the field first means an unsubscribe on another thread between the null
            // check and the call cannot leave a null to invoke; with no subscribers nothing
            // happens.
            OnMessageEventHandler handler = OnMessageEvent;
            if (handler != null)
                handler();
        }

        public void RaiseDisconnectEvent(string senderCompID, string targetCompID)
        {
            OnDisconnectEventHandler handler = OnDisconnectEvent;
            if (handler != null)
                handler(senderCompID, targetCompID);
        }
    }
}
