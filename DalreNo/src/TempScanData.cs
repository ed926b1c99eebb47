/*
 * Represents a scanned RFID code paired with a Guid Id and defines equality for it. Equals
 * requires both Id and Rfid to match, while ==, != and GetHashCode look at Rfid only, so any two
 * objects that Equals accepts also share a hash code.
 */
using System;

namespace DalreNo
{
    public class TempScanData : IEquatable<TempScanData>
    {
        public Guid Id { get; set; }

        public string Rfid { get; set; }

        public bool Equals(TempScanData other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Rfid uses string ==, which compares ordinally and case-sensitively.
            return Id.Equals(other.Id) && Rfid == other.Rfid;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Exact type check: an instance of a derived type never equals one of this type here.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((TempScanData)obj);
        }

        public static bool operator ==(TempScanData e1, TempScanData e2)
        {
            // Null-conditional access lets two null operands compare equal without throwing.
            return e1?.Rfid == e2?.Rfid;
        }

        public static bool operator !=(TempScanData e1, TempScanData e2)
        {
            return e1?.Rfid != e2?.Rfid;
        }

        public override int GetHashCode()
        {
            if (this.Rfid == null)
            {
                return 0;
            }
            else
            {
                return this.Rfid.GetHashCode();
            }
        }
    }
}
