/*
 * Contract for a byte-buffer transform that writes into a caller-sized output buffer, with a
 * Boolean selecting the mode.
 */
using System;

namespace TalriTia.Network
{
    public interface ICompress
    {
        Int32 Compress(byte[] inData, Int32 iInSize, byte[] outBuff, Int32 buffSize, Boolean isCompress);
    }
}
