/*
 * A chart indicator the server draws on a requested chart (Pricing.requestChart): its name and period.
 */
using common.util.storable;

namespace solbenia.api
{
	public class Indicator : java.lang.Object, Storable
	{
		private string name;

		private int period;

		public Indicator()
		{
		}

		public Indicator(string name, int period)
		{
			this.name = name;
			this.period = period;
		}

		public virtual string getName() { return this.name; }

		public virtual int getPeriod() { return this.period; }

		public virtual void storeObject(StorableOutputStream @out)
		{
			// The name goes out as a full object, so a null name survives as the NULL code; the
			// period is a bare int. restoreObject reads them back in this order.
			@out.writeObject(this.name);
			@out.writeInt(this.period);
		}

		public virtual void restoreObject(StorableInputStream @in)
		{
			this.name = (string)@in.readObject();
			this.period = @in.readInt();
		}

		public virtual int getTypeVersion()
		{
			return 1;
		}
	}
}
