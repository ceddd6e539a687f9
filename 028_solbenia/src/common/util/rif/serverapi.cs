/*
 * Holds the pieces a remote-call layer passes around: a method descriptor built from an id, a name
 * and parameter classes, a response carrying a type code and a payload, and a handler that blocks
 * a caller until another thread delivers that response. A quote helper fills each quote's symbol
 * from the shared instrument cache. A bundle of account, balance, position, quote and order
 * changes is written and read as one storable object, and both sides must use the same field
 * order. toString methods give text forms, with an array formatter that handles nested and
 * primitive arrays.
 */
namespace common.util.rif {
  using System;

  public partial class Method : global::java.lang.Object {

    /// <summary>
    /// Only returned by getId and printed by toString; equals and hashCode ignore it, so two
    /// descriptors with different ids but the same name and parameter classes compare equal.
    /// </summary>
    private readonly int id;

    private readonly string name;

    /// <summary>
    /// Kept as the array passed in, and getParams hands out that same reference, so a caller
    /// changing its elements changes what equals compares against.
    /// </summary>
    private readonly global::java.lang.Class[] @params;

    public virtual string getName() {
      return this.name;
    }

    public Method(int id, string name, global::java.lang.Class[] @params) :
            base() {
      // Both null checks let equals, hashCode and compareParams dereference name and params
      // without further checks; the id is not validated and any int is accepted.
      if (name == null) {
        string s;
        s = "name is null";
        throw new global::java.lang.IllegalArgumentException(s);
      }
      if (@params == null) {
        string s;
        s = "params are null";
        throw new global::java.lang.IllegalArgumentException(s);
      }
      this.id = id;
      this.name = name;
      this.@params = @params;
    }

    public virtual global::java.lang.Class[] getParams() {
      return this.@params;
    }

    /// <summary>
    /// Matches only when both arrays have the same length and each position holds equal classes in
    /// the same order. For example [String, int] against [String, int] is true and against [int,
    /// String] is false. Two empty arrays match, and a null argument gives false.
    /// </summary>
    private bool compareParams(global::java.lang.Class[] @params) {
      if (@params == null) {
        return false;
      }
      if (@params.Length != this.@params.Length) {
        return false;
      }
      int length;
      length = this.@params.Length;
      for (int i = 0; i < length; i++) {
        if (!global::java.lang.Object.instancehelper_equals(this.@params[i], @params[i])) {
          return false;
        }
      }
      return true;
    }

    public virtual int getId() {
      return this.id;
    }

    public override string toString() {
      return new global::java.lang.StringBuffer().append("Method [id=").append(this.id).append(", name=").append(this.name).append("]").toString();
    }

    /// <summary>
    /// A non-Method argument, including null, fails the type test and gives false. Otherwise the
    /// name and the parameter list decide equality, so same-named methods with different parameter
    /// lists stay distinct.
    /// </summary>
    public override bool equals(object obj) {
      if (!(obj is global::common.util.rif.Method)) {
        return false;
      }
      global::common.util.rif.Method other;
      other = (global::common.util.rif.Method)obj;
      return global::java.lang.String.instancehelper_equals(this.name, other.name) && this.compareParams(other.@params);
    }

    /// <summary>
    /// Hashes the name alone, which stays consistent with equals because equal descriptors always
    /// share a name; same-named methods with different parameters share a hash value.
    /// </summary>
    public override int hashCode() {
      return global::java.lang.String.instancehelper_hashCode(this.name);
    }
  }
}

namespace solbenia.api.impl {
  using System;

  public partial class BlockingResponseHandler : global::java.lang.Object, global::common.util.rif.ResponseHandler {

    private readonly BusinessApiBase businessApi;

    /// <summary>
    /// Stays null until onResponse runs; getResponse and onResponse both use the monitor of this
    /// handler, so reads and writes of this field are ordered between threads.
    /// </summary>
    private global::common.util.rif.Response response;

    protected internal BlockingResponseHandler(BusinessApiBase bab) :
            base() {
      this.businessApi = bab;
    }

    public virtual global::common.util.rif.Response getResponse() {
      // Passes long.MaxValue, so each wait has no practical limit.
      return this.getResponse(long.MaxValue);
    }

    /// <summary>
    /// wait releases the monitor while sleeping, which lets onResponse take it. The loop checks the
    /// field again after every wake-up, so a wake with no response, or an elapsed timeout, only
    /// starts another wait. The timeout therefore bounds each single wait, and the method returns
    /// only once a non-null response is stored.
    /// </summary>
    public virtual global::common.util.rif.Response getResponse(long timeout) {
      lock (this) {
        while (this.response == null) {
          base.wait(timeout);
        }
        return this.response;
      }
    }

    /// <summary>
    /// notifyAll wakes every thread blocked in getResponse, and each of them sees the stored value.
    /// A later call replaces the earlier response. Passing null leaves waiting threads waiting.
    /// </summary>
    public virtual void onResponse(global::common.util.rif.Response response) {
      lock (this) {
        this.response = response;
        base.notifyAll();
      }
    }
  }
}

namespace common.util.rif {
  using System;

  public partial class Response : global::java.lang.Object {

    /// <summary>
    /// The constructor accepts any int; the named codes are TYPE_OK 0, TYPE_ERROR -1 and
    /// TYPE_SYSTEM_ERROR -2.
    /// </summary>
    private int response_type;

    /// <summary>
    /// Any object, including null; its text form in toString comes from the StringBuffer append of
    /// an object.
    /// </summary>
    private object response_data;

    public const string CLSID = "$Id: Response.java,v 1.1 2008-05-15 09:34:39 jdoe Exp $";

    public const int TYPE_OK = 0;

    public const int TYPE_ERROR = -1;

    public const int TYPE_SYSTEM_ERROR = -2;

    public virtual int getResponseType() {
      return this.response_type;
    }

    public virtual object getResponseData() {
      return this.response_data;
    }

    public Response(int response_type, object response_data) :
            base() {
      this.response_type = response_type;
      this.response_data = response_data;
    }

    /// <summary>
    /// Writes the type code first and then the payload. restoreObject reads them back in that same
    /// order, so the two methods must change together.
    /// </summary>
    protected internal virtual void storeObject(global::common.util.storable.StorableOutputStream output_stream) {
      output_stream.writeInt(this.response_type);
      output_stream.writeObject(this.response_data);
    }

    /// <summary>
    /// Overwrites both fields in place, which is why they are not readonly.
    /// </summary>
    protected internal virtual void restoreObject(global::common.util.storable.StorableInputStream input_stream) {
      this.response_type = input_stream.readInt();
      this.response_data = input_stream.readObject();
    }

    public override string toString() {
      global::java.lang.StringBuffer sb;
      sb = new global::java.lang.StringBuffer();
      sb.append("Response [response_type = ").append(this.response_type);
      sb.append(", response_data = ").append(this.response_data);
      sb.append("]");
      return sb.toString();
    }
  }
}

namespace solbenia.api.impl {
  using System;
  using solbenia.api;

  internal sealed partial class QuoteSymbolProcessor : global::java.lang.Object {

    public QuoteSymbolProcessor() :
            base() {
    }

    /// <summary>
    /// Changes the quotes in place and returns the same array. A null array throws on Length, and a
    /// null element fails when setSymbolForQuote reads its instrument id.
    /// </summary>
    internal global::solbenia.api.Quote[] setSymbolForQuotes(global::solbenia.api.Quote[] quotes) {
      for (int i = 0; i < quotes.Length; i++) {
        global::solbenia.api.Quote quote;
        quote = quotes[i];
        this.setSymbolForQuote(quote);
      }
      return quotes;
    }

    private void setSymbol(global::solbenia.api.Quote quote, string symbol) {
      quote.setSymbol(symbol);
    }

    /// <summary>
    /// Looks up the quote's instrument id in the singleton instrument cache. When the cache returns
    /// null the quote keeps whatever symbol it already had and is still returned.
    /// </summary>
    internal global::solbenia.api.Quote setSymbolForQuote(global::solbenia.api.Quote quote) {
      Instrument2 instrument;
      instrument = global::solbenia.api.impl.InstrumentCache.getInstance().getInstrumentById(quote.getInstrumentId());
      if (instrument != null) {
        this.setSymbol(quote, instrument.getSymbol());
      }
      return quote;
    }
  }
}

namespace com.talviren.util {

  public partial class Arrays : global::java.lang.Object {

    /// <summary>
    /// Null gives "null" and an empty array gives "[]". Otherwise the first element is written
    /// without a separator and the rest after ", ", so {1, 2, 3} becomes "[1, 2, 3]".
    /// </summary>
    public static string toString(int[] array) {
      if (array == null) {
        return "null";
      }
      if (array.Length == 0) {
        return "[]";
      }
      global::java.lang.StringBuffer buf;
      buf = new global::java.lang.StringBuffer();
      buf.append('[');
      buf.append(array[0]);
      for (int i = 1; i < array.Length; i++) {
        buf.append(", ");
        buf.append(array[i]);
      }
      buf.append("]");
      return buf.toString();
    }

    /// <summary>
    /// Each element goes through toString(object), so nested arrays are formatted recursively and
    /// null elements print as "null". For example {new int[]{1, 2}, "a"} becomes "[[1, 2], a]".
    /// </summary>
    public static string toString(object[] array) {
      if (array == null) {
        return "null";
      }
      if (array.Length == 0) {
        return "[]";
      }
      global::java.lang.StringBuffer buf;
      buf = new global::java.lang.StringBuffer();
      for (int i = 0; i < array.Length; i++) {
        if (i == 0) {
          buf.append('[');
        } else {
          buf.append(", ");
        }
        buf.append(global::com.talviren.util.Arrays.toString(array[i]));
      }
      buf.append("]");
      return buf.toString();
    }

    public static string toString(byte[] array) {
      if (array == null) {
        return "null";
      }
      if (array.Length == 0) {
        return "[]";
      }
      global::java.lang.StringBuffer buf;
      buf = new global::java.lang.StringBuffer();
      buf.append('[');
      // Casting through sbyte prints bytes as signed values, so a stored 255 prints as -1 and 128
      // prints as -128.
      buf.append((int)(sbyte)array[0]);
      for (int i = 1; i < array.Length; i++) {
        buf.append(", ");
        buf.append((int)(sbyte)array[i]);
      }
      buf.append("]");
      return buf.toString();
    }

    /// <summary>
    /// Checks the array types one at a time and sends each to its matching overload. Arrays of
    /// reference types, including string arrays and arrays of arrays, match object[] and format
    /// element by element. Anything else falls through to String.valueOf.
    /// </summary>
    public static string toString(object obj) {
      if (obj != null) {
        if (obj is int[]) {
          return global::com.talviren.util.Arrays.toString((int[])obj);
        }
        if (obj is object[]) {
          return global::com.talviren.util.Arrays.toString((object[])obj);
        }
        if (obj is long[]) {
          return global::com.talviren.util.Arrays.toString((long[])obj);
        }
        if (obj is double[]) {
          return global::com.talviren.util.Arrays.toString((double[])obj);
        }
        if (obj is byte[]) {
          return global::com.talviren.util.Arrays.toString((byte[])obj);
        }
        if (obj is char[]) {
          return global::com.talviren.util.Arrays.toString((char[])obj);
        }
        if (obj is bool[]) {
          return global::com.talviren.util.Arrays.toString((bool[])obj);
        }
        if (obj is float[]) {
          return global::com.talviren.util.Arrays.toString((float[])obj);
        }
        if (obj is short[]) {
          return global::com.talviren.util.Arrays.toString((short[])obj);
        }
      }
      // Reached for null and for non-array objects; String.valueOf turns null into "null" and
      // otherwise uses the object's toString.
      return global::java.lang.String.valueOf(obj);
    }

    public static string toString(long[] array) {
      if (array == null) {
        return "null";
      }
      if (array.Length == 0) {
        return "[]";
      }
      global::java.lang.StringBuffer buf;
      buf = new global::java.lang.StringBuffer();
      buf.append('[');
      buf.append(array[0]);
      for (int i = 1; i < array.Length; i++) {
        buf.append(", ");
        buf.append(array[i]);
      }
      buf.append("]");
      return buf.toString();
    }

    public static string toString(double[] array) {
      if (array == null) {
        return "null";
      }
      if (array.Length == 0) {
        return "[]";
      }
      global::java.lang.StringBuffer buf;
      buf = new global::java.lang.StringBuffer();
      buf.append('[');
      buf.append(array[0]);
      for (int i = 1; i < array.Length; i++) {
        buf.append(", ");
        buf.append(array[i]);
      }
      buf.append("]");
      return buf.toString();
    }

    public static string toString(char[] array) {
      if (array == null) {
        return "null";
      }
      if (array.Length == 0) {
        return "[]";
      }
      global::java.lang.StringBuffer buf;
      buf = new global::java.lang.StringBuffer();
      buf.append('[');
      // Chars are appended as characters, not as numbers, so {'a', 'b'} becomes "[a, b]".
      buf.append(array[0]);
      for (int i = 1; i < array.Length; i++) {
        buf.append(", ");
        buf.append(array[i]);
      }
      buf.append("]");
      return buf.toString();
    }

    public static string toString(bool[] array) {
      if (array == null) {
        return "null";
      }
      if (array.Length == 0) {
        return "[]";
      }
      global::java.lang.StringBuffer buf;
      buf = new global::java.lang.StringBuffer();
      buf.append('[');
      buf.append(array[0]);
      for (int i = 1; i < array.Length; i++) {
        buf.append(", ");
        buf.append(array[i]);
      }
      buf.append("]");
      return buf.toString();
    }

    public static string toString(float[] array) {
      if (array == null) {
        return "null";
      }
      if (array.Length == 0) {
        return "[]";
      }
      global::java.lang.StringBuffer buf;
      buf = new global::java.lang.StringBuffer();
      buf.append('[');
      buf.append(array[0]);
      for (int i = 1; i < array.Length; i++) {
        buf.append(", ");
        buf.append(array[i]);
      }
      buf.append("]");
      return buf.toString();
    }

    public static string toString(short[] array) {
      if (array == null) {
        return "null";
      }
      if (array.Length == 0) {
        return "[]";
      }
      global::java.lang.StringBuffer buf;
      buf = new global::java.lang.StringBuffer();
      buf.append('[');
      // The cast to int makes the value append as a number.
      buf.append((int)array[0]);
      for (int i = 1; i < array.Length; i++) {
        buf.append(", ");
        buf.append((int)array[i]);
      }
      buf.append("]");
      return buf.toString();
    }

    /// <summary>
    /// The private constructor stops any instance from being created; every member is static.
    /// </summary>
    private Arrays() :
            base() {
    }
  }
}

namespace solbenia.api.impl {
  using common.util.storable;

  public partial class StateUpdates : global::java.lang.Object, global::common.util.storable.Storable {

    /// <summary>
    /// Any of the twelve arrays may be null; toString then reports "null" for it instead of a
    /// length.
    /// </summary>
    private global::solbenia.api.Account[] _accounts;

    private global::solbenia.api.CashBalance[] _balances;

    private global::solbenia.api.Position[] _positions;

    private global::solbenia.api.Position[] _closedPositions;

    private global::solbenia.api.Quote[] _quotes;

    private Order[] _newlyIssuedOrders;

    private Order[] _ordersWithChangedParams;

    private Order[] _filledOrders;

    private Order[] _ordersBecamePending;

    private Order[] _reworkedOrders;

    /// <summary>
    /// Rejected and cancelled orders are carried only as long values, not as Order objects.
    /// </summary>
    private long[] _rejectedOrders;

    private long[] _cancelledOrders;

    public const string CLASS_VERSION = "$Id: StateUpdates.java 92 2006-02-21 11:34:13Z asmith $";

    /// <summary>
    /// getTypeVersion returns the literal 1 rather than this constant, so changing the version
    /// means changing both.
    /// </summary>
    public const int TYPE_VERSION = 1;

    /// <summary>
    /// Leaves every field null until restoreObject assigns them from a stream.
    /// </summary>
    public StateUpdates() :
            base() {
    }

    /// <summary>
    /// Stores each array reference as given without copying, so later changes to those arrays by
    /// the caller show through the accessors.
    /// </summary>
    public StateUpdates(global::solbenia.api.Account[] accounts, global::solbenia.api.CashBalance[] balances, global::solbenia.api.Position[] positions, global::solbenia.api.Position[] closedPositions, global::solbenia.api.Quote[] quotes, global::solbenia.api.Order[] newlyIssuedOrders, global::solbenia.api.Order[] ordersWithChangedParams, global::solbenia.api.Order[] filledOrders, global::solbenia.api.Order[] ordersBecamePending, global::solbenia.api.Order[] reworkedOrders, long[] rejectedOrders, long[] cancelledOrders) :
            base() {
      this._accounts = accounts;
      this._balances = balances;
      this._positions = positions;
      this._closedPositions = closedPositions;
      this._quotes = quotes;
      this._newlyIssuedOrders = newlyIssuedOrders;
      this._ordersWithChangedParams = ordersWithChangedParams;
      this._filledOrders = filledOrders;
      this._ordersBecamePending = ordersBecamePending;
      this._reworkedOrders = reworkedOrders;
      this._rejectedOrders = rejectedOrders;
      this._cancelledOrders = cancelledOrders;
    }

    public virtual global::solbenia.api.Account[] accounts() {
      return this._accounts;
    }

    public virtual global::solbenia.api.CashBalance[] balances() {
      return this._balances;
    }

    public virtual global::solbenia.api.Position[] positions() {
      return this._positions;
    }

    public virtual global::solbenia.api.Position[] closedPositions() {
      return this._closedPositions;
    }

    public virtual global::solbenia.api.Quote[] quotes() {
      return this._quotes;
    }

    public virtual Order[] newlyIssuedOrders() {
      return this._newlyIssuedOrders;
    }

    public virtual Order[] ordersWithChangedParams() {
      return this._ordersWithChangedParams;
    }

    public virtual Order[] filledOrders() {
      return this._filledOrders;
    }

    public virtual Order[] ordersBecamePending() {
      return this._ordersBecamePending;
    }

    public virtual Order[] reworkedOrders() {
      return this._reworkedOrders;
    }

    public virtual long[] rejectedOrders() {
      return this._rejectedOrders;
    }

    public virtual long[] cancelledOrders() {
      return this._cancelledOrders;
    }

    public virtual int getTypeVersion() {
      return 1;
    }

    /// <summary>
    /// Writes the twelve arrays in a fixed order. restoreObject reads them back in exactly this
    /// order and casts each one, so any field added, removed or moved must change in both methods.
    /// A mismatch would put data in the wrong field or fail on a cast.
    /// </summary>
    public virtual void storeObject(global::common.util.storable.StorableOutputStream @out) {
      @out.writeObject(this._accounts);
      @out.writeObject(this._balances);
      @out.writeObject(this._positions);
      @out.writeObject(this._closedPositions);
      @out.writeObject(this._quotes);
      @out.writeObject(this._newlyIssuedOrders);
      @out.writeObject(this._ordersWithChangedParams);
      @out.writeObject(this._filledOrders);
      @out.writeObject(this._ordersBecamePending);
      @out.writeObject(this._reworkedOrders);
      @out.writeObject(this._rejectedOrders);
      @out.writeObject(this._cancelledOrders);
    }

    /// <summary>
    /// Each cast assumes the stream yields the same array type that storeObject wrote at that
    /// position. A null read back casts to null, so a field that was null stays null after the
    /// round trip.
    /// </summary>
    public virtual void restoreObject(global::common.util.storable.StorableInputStream @in) {
      this._accounts = (global::solbenia.api.Account[])@in.readObject();
      this._balances = (global::solbenia.api.CashBalance[])@in.readObject();
      this._positions = (global::solbenia.api.Position[])@in.readObject();
      this._closedPositions = (global::solbenia.api.Position[])@in.readObject();
      this._quotes = (global::solbenia.api.Quote[])@in.readObject();
      this._newlyIssuedOrders = (Order[])@in.readObject();
      this._ordersWithChangedParams = (Order[])@in.readObject();
      this._filledOrders = (Order[])@in.readObject();
      this._ordersBecamePending = (Order[])@in.readObject();
      this._reworkedOrders = (Order[])@in.readObject();
      this._rejectedOrders = (long[])@in.readObject();
      this._cancelledOrders = (long[])@in.readObject();
    }

    /// <summary>
    /// Reports only the length of each array, not its contents, which keeps the text short for
    /// large updates. The buffer starts with room for 256 characters.
    /// </summary>
    public override string toString() {
      global::java.lang.StringBuffer buf;
      buf = new global::java.lang.StringBuffer(256);
      buf.append(new global::java.lang.StringBuffer().append("StateUpdates [accounts.length = ").append(lengthOf(this._accounts)).toString());
      buf.append(new global::java.lang.StringBuffer().append(", balances.length = ").append(lengthOf(this._balances)).toString());
      buf.append(new global::java.lang.StringBuffer().append(", positions.length = ").append(lengthOf(this._positions)).toString());
      buf.append(new global::java.lang.StringBuffer().append(", closedPositions.length = ").append(lengthOf(this._closedPositions)).toString());
      buf.append(new global::java.lang.StringBuffer().append(", quotes.length = ").append(lengthOf(this._quotes)).toString());
      buf.append(new global::java.lang.StringBuffer().append(", newlyIssuedOrders.length = ").append(lengthOf(this._newlyIssuedOrders)).toString());
      buf.append(new global::java.lang.StringBuffer().append(", ordersWithChangedParams.length = ").append(lengthOf(this._ordersWithChangedParams)).toString());
      buf.append(new global::java.lang.StringBuffer().append(", filledOrders.length = ").append(lengthOf(this._filledOrders)).toString());
      buf.append(new global::java.lang.StringBuffer().append(", ordersBecamePending.length = ").append(lengthOf(this._ordersBecamePending)).toString());
      buf.append(new global::java.lang.StringBuffer().append(", reworkedOrders.length = ").append(lengthOf(this._reworkedOrders)).toString());
      buf.append(new global::java.lang.StringBuffer().append(", rejectedOrders.length = ").append(lengthOf(this._rejectedOrders)).toString());
      buf.append(new global::java.lang.StringBuffer().append(", cancelledOrders.length = ").append(lengthOf(this._cancelledOrders)).toString());
      buf.append("]");
      return buf.toString();
    }

    /// <summary>
    /// Accepts System.Array so one helper serves every array field whatever its element type. For
    /// example a three-element array gives "3", and null gives "null".
    /// </summary>
    protected static string lengthOf(global::System.Array a) {
      return a == null ? "null" : global::java.lang.String.valueOf(a.Length);
    }
  }
}
