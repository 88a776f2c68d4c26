/*
 * A growable byte buffer, written little-endian and read from a separate position. Writes append
 * at m_length and grow the buffer through _Reserve. Reads advance m_position and return false,
 * leaving the ref value unchanged, when too few bytes remain. Writes and reads can alternate, and
 * reads see only bytes below m_length.
 */
using System;
using System.Text;

namespace TalriTia.Utility
{
    /// <summary>
    /// 二进制读写流: 小端序; 字符串为 UInt16 字节长度 + UTF8 字节
    /// </summary>
    public class CStream
    {
        /// <summary>
        /// Capacity may exceed m_length; bytes past m_length are unused.
        /// </summary>
        private byte[] m_buffer;
        private Int32 m_length = 0;     // 有效数据长度
        private Int32 m_position = 0;   // 读取位置

        /// <summary>
        /// 创建空的写入流
        /// </summary>
        public CStream()
        {
            m_buffer = new byte[256];
        }

        /// <summary>
        /// 以收到的数据创建读取流(复制数据)
        /// </summary>
        public CStream(byte[] data, Int32 offset, Int32 size)
        {
            // The data is copied, so later changes to the caller's array do not affect the stream;
            // reading starts at position 0.
            m_buffer = new byte[Math.Max(size, 1)];
            Array.Copy(data, offset, m_buffer, 0, size);
            m_length = size;
        }

        /// <summary>
        /// 已写入的字节数
        /// </summary>
        public Int32 Length
        {
            get { return m_length; }
        }

        /// <summary>
        /// 读取位置
        /// </summary>
        public Int32 Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        /// <summary>
        /// 已写入的字节
        /// </summary>
        public byte[] ToArray()
        {
            // The copy is exactly m_length bytes; spare capacity is left out.
            byte[] data = new byte[m_length];
            Array.Copy(m_buffer, data, m_length);
            return data;
        }

        #region Write

        public void Write(ref byte value)
        {
            _Reserve(1);
            m_buffer[m_length++] = value;
        }

        public void Write(Boolean value)
        {
            byte b = (byte)(value ? 1 : 0);
            Write(ref b);
        }

        public void Write(Int16 value)
        {
            // Only the low 2 bytes are written, so -1 becomes FF FF.
            _WriteInt((UInt32)value, 2);
        }

        public void Write(UInt16 value)
        {
            _WriteInt(value, 2);
        }

        public void Write(Int32 value)
        {
            _WriteInt((UInt32)value, 4);
        }

        public void Write(String value)
        {
            // A null string is written as an empty one.
            byte[] data = Encoding.UTF8.GetBytes(value ?? "");
            // The prefix counts UTF-8 bytes, not characters; for example, "é" has a prefix of 2.
            Write((UInt16)data.Length);
            Write(data, 0, data.Length);
        }

        public void Write(byte[] data, Int32 offset, Int32 count)
        {
            _Reserve(count);
            Array.Copy(data, offset, m_buffer, m_length, count);
            m_length += count;
        }

        private void _WriteInt(UInt32 value, Int32 size)
        {
            _Reserve(size);
            for (int i = 0; i < size; i++)
            { m_buffer[m_length++] = (byte)(value >> (8 * i)); }
        }

        private void _Reserve(Int32 size)
        {
            if (m_length + size <= m_buffer.Length)
            { return; }

            // Grows to double the capacity or to the exact need, whichever is larger. For example,
            // with capacity 256, length 250 and a 10-byte write, the new capacity is 512.
            byte[] buffer = new byte[Math.Max(m_buffer.Length * 2, m_length + size)];
            Array.Copy(m_buffer, buffer, m_length);
            m_buffer = buffer;
        }

        #endregion

        #region Read (数据不足时返回 false, 值不变)

        public Boolean Read(ref byte value)
        {
            if (m_position + 1 > m_length)
            { return false; }

            // On failure the position is not moved.
            value = m_buffer[m_position++];
            return true;
        }

        public Boolean Read(ref Boolean value)
        {
            byte b = 0;
            if (!Read(ref b))
            { return false; }

            // Any non-zero byte reads as true.
            value = (b != 0);
            return true;
        }

        public Boolean Read(ref Int16 value)
        {
            UInt32 v = 0;
            if (!_ReadInt(ref v, 2))
            { return false; }

            // The low 16 bits are reinterpreted as signed, so 0xFFFF gives -1.
            value = (Int16)v;
            return true;
        }

        public Boolean Read(ref UInt16 value)
        {
            UInt32 v = 0;
            if (!_ReadInt(ref v, 2))
            { return false; }

            value = (UInt16)v;
            return true;
        }

        public Boolean Read(ref Int32 value)
        {
            UInt32 v = 0;
            if (!_ReadInt(ref v, 4))
            { return false; }

            value = (Int32)v;
            return true;
        }

        public Boolean Read(ref String value)
        {
            // If the text is too short after the length has been read, the position is rewound to
            // before the length, so a failed read consumes nothing.
            Int32 start = m_position;
            UInt16 size = 0;
            if (!Read(ref size) || m_position + size > m_length)
            {
                m_position = start;
                return false;
            }

            value = Encoding.UTF8.GetString(m_buffer, m_position, size);
            m_position += size;
            return true;
        }

        public Boolean Read(byte[] data, Int32 offset, Int32 count)
        {
            // Only the stream side is checked; the destination must hold offset + count bytes.
            if (m_position + count > m_length)
            { return false; }

            Array.Copy(m_buffer, m_position, data, offset, count);
            m_position += count;
            return true;
        }

        private Boolean _ReadInt(ref UInt32 value, Int32 size)
        {
            if (m_position + size > m_length)
            { return false; }

            UInt32 v = 0;
            for (int i = 0; i < size; i++)
            { v |= (UInt32)m_buffer[m_position++] << (8 * i); }
            value = v;
            return true;
        }

        #endregion
    }
}
