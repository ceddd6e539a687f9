/*
 * Describes an audio or video device; equality, hashing and both operators go by Id alone,
 * ignoring Name and DeviceType.
 */
namespace LiteRecorderInterfaces.AVDevices
{
    /// <summary>
    /// Represents an audio or video device
    /// </summary>
    public class AVDevice
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public AVDeviceType DeviceType {get; set;}
        public override bool Equals(object other)
        {
            return other is AVDevice && ((AVDevice)other).Id == Id;
        }
        public override int GetHashCode()
        {
            return Id?.GetHashCode() ?? 0;
        }
        public static bool operator ==(AVDevice a, AVDevice b)
        {
            // object.Equals settles the null cases itself, so two nulls compare equal without
            // recursing into this operator.
            return object.Equals(a, b);
        }
        public static bool operator !=(AVDevice a, AVDevice b)
        {
            return object.Equals(a, b) == false;
        }
    }
}
