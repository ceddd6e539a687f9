/*
 * Mutable counter that never goes below zero. Since it is a reference type, every holder of one
 * instance sees the same count. The ++ and -- operators change the instance in place and return
 * it, and the implicit int conversion reads the current count.
 */
namespace CynoNo.Fusion.Studio {
    public class Reference {
        private int iCount;
        public Reference() {
            iCount = 0;
        }
        public int Count {
            get { return iCount; }
        }
        /// <summary>
        /// The hash follows the current count, so it changes whenever the counter changes.
        /// </summary>
        public override int GetHashCode() {
            return iCount.GetHashCode();
        }
        public int Increment() {
            iCount++;
            return iCount;
        }
        public int Decrement() {
            // Decrementing at zero leaves the count at 0 instead of going negative.
            if (iCount > 0) iCount--;
            return iCount;
        }
        public void Reset() {
            iCount = 0;
        }
        public static implicit operator int(Reference obj) {
            return obj.Count;
        }
        public static Reference operator ++(Reference obj) {
            obj.Increment();
            return obj;
        }
        public static Reference operator --(Reference obj) {
            obj.Decrement();
            return obj;
        }
    }
}
