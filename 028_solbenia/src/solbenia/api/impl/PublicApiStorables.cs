/*
 * Builds the application's single registry that ties each public trading-API class to a fixed
 * number for the shared storage layer. The static field initializer runs the private constructor
 * once. The constructor loads each class by its name through class_ and registers it with its
 * number. class_ passes a lazily created caller identity to the class loader, and a class that
 * can't be found stops construction with an error.
 */
namespace solbenia.api.impl {
    public class PublicApiStorables : global::common.util.storable.StorableTypes {

        /// <summary>
        /// The registry is built when this type is initialized, so every caller gets the same
        /// instance.
        /// </summary>
        public static PublicApiStorables getInstance() { return instance; }

        public const string CLSID = "$Id: PublicApiStorables.java 200 2007-02-20 15:40:18Z jdeveloper $";

        /// <summary>
        /// The constructor runs here during static initialization. It reaches getCallerId before
        /// any other code could set callerId, so that field is filled lazily on first use.
        /// </summary>
        private static PublicApiStorables instance = new PublicApiStorables();

        private static global::ikvm.@internal.CallerID callerId;

        private const int BOUND = 100;
        /// <summary>
        /// These constants repeat the literal numbers used in the constructor. A constant and its
        /// literal must be kept equal by hand.
        /// </summary>
        public const int ACCOUNT_CLASS_ID = 110;
        public const int ACCOUNT_DETAILS_CLASS_ID = 111;
        public const int ACCOUNT_DETAILS_CLASS_ID2 = 112;
        public const int LOGIN_EXCEPTION_CLASS_ID = 121;
        public const int ORDER_EXCEPTION_CLASS_ID = 122;
        public const int CASH_BALANCE_CLASS_ID = 130;
        public const int INSTRUMENT_CLASS_ID = 140;
        public const int LOGIN_CONTEXT_CLASS_ID = 150;
        public const int MESSAGE_CLASS_ID = 160;
        public const int QUOTE_CLASS_ID = 170;
        public const int OPTION_INSTRUMENT_CLASS_ID = 180;
        public const int OPTION_ORDER_CLASS_ID = 190;
        public const int ORDER_CLASS_ID = 200;
        public const int POSITION_CLASS_ID = 210;
        public const int SPOT_INSTRUMENT_CLASS_ID = 220;
        public const int SPOT_ORDER_CLASS_ID = 230;
        public const int USER_CLASS_ID = 240;
        public const int TRANSFER_CLASS_ID = 250;
        public const int STATE_UPDATES_CLASS_ID = 260;
        public const int CANDLE_CLASS_ID = 270;
        public const int INSTRUMENT2_CLASS_ID = 280;
        public const int ORDER2_CLASS_ID = 290;
        public const int STATE_UPDATES2_CLASS_ID = 300;
        public const int TICKET_CLASS_ID = 310;
        public const int ACCOUNT_DETAILS_CLASS_ID3 = 320;
        public const int PROFILE_CLASS_ID = 330;
        public const int PROPERTY_KEY_ID = 340;
        public const int LOGIN_REQUEST_ID = 350;
        public const int ALARM_CLASS_ID = 360;
        public const int SWAP_POINT_ID = 370;
        public const int FUNDAMENTAL_ID = 380;
        public const int POSITION_VIEW_ID = 390;
        public const int INDICATOR_ID = 400;
        public const int ACCOUNT_SUMMARY_ID = 410;

        /// <summary>
        /// Loads a class by its fully qualified name and gives this type's caller identity to the
        /// class loader. A ClassNotFoundException becomes a NoClassDefFoundError with the same
        /// message. When this happens inside the constructor during static initialization, .NET
        /// reports it as a TypeInitializationException, and getInstance then can't be used.
        /// </summary>
        static internal global::java.lang.Class class_(string className)
        {
            try
            {
                return global::java.lang.Class.forName(className, getCallerId());
            }
            catch (global::java.lang.ClassNotFoundException e)
            {
                var message = global::java.lang.Throwable.instancehelper_getMessage(e);
                throw new global::java.lang.NoClassDefFoundError(message);
            }
        }

        /// <summary>
        /// The registration order follows the numbers from 110 to 410. Each number is what the
        /// storage layer uses to name its class, so a number already in use should stay with its
        /// class. A new type needs a number that isn't taken.
        /// </summary>
        private PublicApiStorables()
            : base()
        {
            this.addStorableType(class_("solbenia.api.Account"), 110);
            this.addStorableType(class_("solbenia.api.AccountDetails"), 111);
            this.addStorableType(class_("solbenia.api.AccountDetails2"), 112);
            this.addStorableType(class_("solbenia.api.LoginException"), 121);
            this.addStorableType(class_("solbenia.api.OrderException"), 122);
            this.addStorableType(class_("solbenia.api.CashBalance"), 130);
            this.addStorableType(class_("solbenia.api.Instrument"), 140);
            this.addStorableType(class_("solbenia.api.LoginContext"), 150);
            this.addStorableType(class_("solbenia.api.Message"), 160);
            this.addStorableType(class_("solbenia.api.Quote"), 170);
            this.addStorableType(class_("solbenia.api.Order"), 200);
            this.addStorableType(class_("solbenia.api.Position"), 210);
            this.addStorableType(class_("solbenia.api.SpotInstrument"), 220);
            this.addStorableType(class_("solbenia.api.SpotOrder"), 230);
            this.addStorableType(class_("solbenia.api.User"), 240);
            this.addStorableType(class_("solbenia.api.Transfer"), 250);
            this.addStorableType(class_("solbenia.api.impl.StateUpdates"), 260);
            this.addStorableType(class_("solbenia.api.Candle"), 270);
            this.addStorableType(class_("solbenia.api.Instrument2"), 280);
            this.addStorableType(class_("solbenia.api.Order2"), 290);
            this.addStorableType(class_("solbenia.api.impl.StateUpdates2"), 300);
            this.addStorableType(class_("solbenia.api.Ticket"), 310);
            this.addStorableType(class_("solbenia.api.AccountDetails3"), 320);
            this.addStorableType(class_("solbenia.api.profile.Profile"), 330);
            this.addStorableType(class_("solbenia.api.profile.PropertyKey"), 340);
            this.addStorableType(class_("solbenia.api.LoginRequest"), 350);
            this.addStorableType(class_("solbenia.api.Alarm"), 360);
            this.addStorableType(class_("solbenia.api.SwapPoint"), 370);
            this.addStorableType(class_("solbenia.api.Fundamental"), 380);
            this.addStorableType(class_("solbenia.api.PositionView"), 390);
            this.addStorableType(class_("solbenia.api.Indicator"), 400);
            this.addStorableType(class_("solbenia.api.AccountSummary"), 410);
        }

        /// <summary>
        /// Creates the identity on first call and returns that same object on every later call. The
        /// only caller here is class_, which the constructor reaches through static initialization.
        /// </summary>
        private static global::ikvm.@internal.CallerID getCallerId()
        {
            if (callerId == null)
            {
                callerId = new CallerIdImpl();
            }
            return callerId;
        }

        /// <summary>
        /// This empty subclass exists only so that an instance can be passed as the caller identity
        /// to Class.forName.
        /// </summary>
        private sealed class CallerIdImpl : global::ikvm.@internal.CallerID
        {
            internal CallerIdImpl()
            {
            }
        }
    }
}
