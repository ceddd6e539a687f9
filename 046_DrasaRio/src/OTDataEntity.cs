/*
 * Holds a mutable exchange and symbol pair, copies it through the copying constructor used by
 * clone, and gives == and Equals value semantics over both strings.
 */
namespace DrasaRio
{
    public class OTDataEntity
    {
        private string exchange;
        private string symbol;

        public OTDataEntity(string exchange, string symbol)
        {
            this.exchange = exchange;
            this.symbol = symbol;
        }

        /// <summary>
        /// A null source leaves both fields null instead of throwing.
        /// </summary>
        public OTDataEntity(OTDataEntity entity)
        {
            if (entity != null)
            {
                this.exchange = entity.Exchange;
                this.symbol = entity.Symbol;
            }
        }

        public OTDataEntity clone()
        {
            return new OTDataEntity(this);
        }

        public string Exchange
        {
            get { return exchange; }
            set { this.exchange = value; }
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public static bool operator ==(OTDataEntity entityL, OTDataEntity entityR)
        {
            // Two nulls or the same instance are equal, and a null left side never reaches Equals.
            return ReferenceEquals(entityL, entityR) || (!ReferenceEquals(entityL, null) && entityL.Equals(entityR));
        }

        public static bool operator !=(OTDataEntity entityL, OTDataEntity entityR)
        {
            return !(entityL == entityR);
        }

        public override int GetHashCode()
        {
            // From the same strings Equals compares, so equal entities find each other as keys.
            return ((exchange ?? "") + "\0" + (symbol ?? "")).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Only identical runtime types compare by value, so a subclass instance falls back to
            // reference equality.
            if (obj != null && GetType() == obj.GetType())
            {
                OTDataEntity entity = (OTDataEntity)obj;
                // String == is case-sensitive, so "ABC" and "abc" differ, and a null field matches
                // only null.
                return exchange == entity.Exchange && Symbol == entity.Symbol;
            }
            else
            {
                return base.Equals(obj);
            }
        }
    }
}
