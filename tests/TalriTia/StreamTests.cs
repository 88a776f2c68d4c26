/*
 * Writes one value of each supported type into a CStream, then reads them back in the same order
 * from its bytes. It checks each value and that a read past the end fails.
 */
using TalriTia.Utility;
using Xunit;

namespace Tests.TalriTia
{
    public class StreamTests
    {
        [Fact]
        public void EachTypeRoundTrips()
        {
            CStream w = new CStream();
            byte b = 0xAB;
            w.Write(ref b);
            w.Write(true);
            w.Write((short)-1234);
            w.Write((ushort)65000);
            w.Write(-7);
            w.Write("农场 farm");
            w.Write("");
            byte[] range = { 9, 1, 2, 3, 9 };
            // Copies the three bytes starting at index 1, so the stream holds 1, 2, 3 without the
            // 9s. Reading them into index 2 of a zeroed five-byte array gives 0, 0, 1, 2, 3.
            w.Write(range, 1, 3);

            byte[] data = w.ToArray();
            Assert.Equal(w.Length, data.Length);
            CStream r = new CStream(data, 0, data.Length);
            byte rb = 0; bool rbool = false; short rs = 0; ushort rus = 0; int ri = 0;
            string s1 = null, s2 = null;
            byte[] rr = new byte[5];
            // Reads must follow the write order, and the && chain stops at the first read that
            // fails.
            Assert.True(r.Read(ref rb) && r.Read(ref rbool) && r.Read(ref rs) && r.Read(ref rus)
                && r.Read(ref ri) && r.Read(ref s1) && r.Read(ref s2) && r.Read(rr, 2, 3));
            Assert.Equal(0xAB, rb);
            Assert.True(rbool);
            Assert.Equal(-1234, rs);
            Assert.Equal(65000, rus);
            Assert.Equal(-7, ri);
            Assert.Equal("农场 farm", s1);
            Assert.Equal("", s2);
            Assert.Equal(new byte[] { 0, 0, 1, 2, 3 }, rr);

            // past the end: false and the value is left alone
            ushort last = 5;
            Assert.False(r.Read(ref last));
            Assert.Equal(5, last);
        }
    }
}
