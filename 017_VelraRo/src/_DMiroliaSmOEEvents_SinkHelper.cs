/*
 * Receives the COM object's event calls through _DMiroliaSmOEEvents and forwards each one to the
 * matching public delegate field. A method whose delegate is null returns without doing anything,
 * so an event with no handler assigned is dropped. The delegates and m_dwCookie are public fields,
 * so code outside the class sets and reads them.
 */
namespace VelraRo {
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DMiroliaSmOEEvents_SinkHelper : _DMiroliaSmOEEvents {
        /// <summary>
        /// Clears the cookie and all six delegates, so a new sink forwards nothing until a delegate
        /// is assigned.
        /// </summary>
        internal _DMiroliaSmOEEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnAccountChangedDelegate = null;
            this.m_OnTemplateChangedDelegate = null;
            this.m_OnSuggestedClientSizeChangedDelegate = null;
            this.m_OnTabbingOutDelegate = null;
            this.m_OnOrderTypeChangedDelegate = null;
            this.m_OnOrderSubmittedDelegate = null;
        }

        public void OnAccountChanged(object a) {
            if (this.m_OnAccountChangedDelegate != null) {
                this.m_OnAccountChangedDelegate(a);
                return;
            }
        }

        public void OnOrderSubmitted(string a) {
            if (this.m_OnOrderSubmittedDelegate != null) {
                this.m_OnOrderSubmittedDelegate(a);
                return;
            }
        }

        public void OnOrderTypeChanged(int a) {
            if (this.m_OnOrderTypeChangedDelegate != null) {
                this.m_OnOrderTypeChangedDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Forwards the width and the height in the order they were received.
        /// </summary>
        public void OnSuggestedClientSizeChanged(int a, int b) {
            if (this.m_OnSuggestedClientSizeChangedDelegate != null) {
                this.m_OnSuggestedClientSizeChangedDelegate(a, b);
                return;
            }
        }

        /// <summary>
        /// Passing ref a gives the handler the caller's own bool, so a value the handler sets
        /// reaches the COM caller. If several handlers are combined in the field, each one sees the
        /// value the previous one set.
        /// </summary>
        public void OnTabbingOut(ref bool a) {
            if (this.m_OnTabbingOutDelegate != null) {
                this.m_OnTabbingOutDelegate(ref a);
                return;
            }
        }

        public void OnTemplateChanged(int a) {
            if (this.m_OnTemplateChangedDelegate != null) {
                this.m_OnTemplateChangedDelegate(a);
                return;
            }
        }


        // Fields
        public _DMiroliaSmOEEvents_OnAccountChangedEventHandler m_OnAccountChangedDelegate;
        public _DMiroliaSmOEEvents_OnTemplateChangedEventHandler m_OnTemplateChangedDelegate;
        public _DMiroliaSmOEEvents_OnSuggestedClientSizeChangedEventHandler m_OnSuggestedClientSizeChangedDelegate;
        public _DMiroliaSmOEEvents_OnTabbingOutEventHandler m_OnTabbingOutDelegate;
        public _DMiroliaSmOEEvents_OnOrderTypeChangedEventHandler m_OnOrderTypeChangedDelegate;
        public _DMiroliaSmOEEvents_OnOrderSubmittedEventHandler m_OnOrderSubmittedDelegate;
        public int m_dwCookie;
    }
}
