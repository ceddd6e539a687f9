/*
 * A price alarm: fires when the instrument's price goes above (or below) the given level.
 */
using common.util.storable;

namespace solbenia.api
{
	/// <summary>
	/// Needs the no-argument constructor, since StorableInputStream creates the object with it
	/// before calling restoreObject.
	/// </summary>
	public class Alarm : java.lang.Object, Storable
	{
		private int id;

		private int instrumentId;

		private double price;

		private bool above;

		public Alarm()
		{
		}

		public Alarm(int id, int instrumentId, double price, bool above)
		{
			this.id = id;
			this.instrumentId = instrumentId;
			this.price = price;
			this.above = above;
		}

		public virtual int getId() { return this.id; }

		public virtual int getInstrumentId() { return this.instrumentId; }

		public virtual double getPrice() { return this.price; }

		public virtual bool isAbove() { return this.above; }

		/// <summary>
		/// Fields go out as bare primitives with no type codes, in the order id, instrumentId,
		/// price, above; restoreObject must read them in the same order, as nothing in the stream
		/// marks where a field ends.
		/// </summary>
		public virtual void storeObject(StorableOutputStream @out)
		{
			@out.writeInt(this.id);
			@out.writeInt(this.instrumentId);
			@out.writeDouble(this.price);
			@out.writeBoolean(this.above);
		}

		public virtual void restoreObject(StorableInputStream @in)
		{
			this.id = @in.readInt();
			this.instrumentId = @in.readInt();
			this.price = @in.readDouble();
			this.above = @in.readBoolean();
		}

		public virtual int getTypeVersion()
		{
			return 1;
		}
	}
}
