/*
 * A message or a news item from the broker: id, type (the listMessages argument), time, subject and text.
 */
using common.util.storable;

namespace solbenia.api
{
	/// <summary>
	/// Needs the no-argument constructor so StorableInputStream can create it before restoreObject
	/// fills it; toString shows only the subject.
	/// </summary>
	public class Message : java.lang.Object, Storable
	{
		private long id;

		private int type;

		private long time;

		private string subject;

		private string text;

		public Message()
		{
		}

		public Message(long id, int type, long time, string subject, string text)
		{
			this.id = id;
			this.type = type;
			this.time = time;
			this.subject = subject;
			this.text = text;
		}

		public virtual long getId() { return this.id; }

		public virtual int getType() { return this.type; }

		public virtual long getTime() { return this.time; }

		public virtual string getSubject() { return this.subject; }

		public virtual string getText() { return this.text; }

		public virtual void storeObject(StorableOutputStream @out)
		{
			// id and time go out as 8-byte longs, type as a bare int, subject and text as full
			// objects so either may be null; restoreObject must read in this same order.
			@out.writeLong(this.id);
			@out.writeInt(this.type);
			@out.writeLong(this.time);
			@out.writeObject(this.subject);
			@out.writeObject(this.text);
		}

		public virtual void restoreObject(StorableInputStream @in)
		{
			this.id = @in.readLong();
			this.type = @in.readInt();
			this.time = @in.readLong();
			this.subject = (string)@in.readObject();
			this.text = (string)@in.readObject();
		}

		public virtual int getTypeVersion()
		{
			return 1;
		}

		public override string toString()
		{
			return this.subject;
		}
	}
}
