/*
 * Tests, sets and clears single bits in an int or byte flag value. Bit numbers count from 1, so
 * bit n maps to the mask 2^(n-1).
 */
using UnityEngine;
using System;


namespace SRNet
{
    public struct SBitOperatorCalc
    {
        /// <summary>
        /// Bit 1 gives mask 1 and bit 3 gives 4. Bit 0 gives 2^-1 = 0.5, which truncates to 0, so
        /// IsInValue returns false and Add or Del change nothing.
        /// </summary>
        public int GetBitValue_Int(int iBitNo) //4바이트
        {
            return (int)Math.Pow(2, iBitNo - 1);
        }

        public bool IsInValue_Int( int iBitInfo, int iBitNo )//있냐없냐
        {
            bool fBitState = false;

            if ((iBitInfo & GetBitValue_Int(iBitNo)) != 0)
                fBitState = true;

            return fBitState;
        }

        public void AddBit_Int( ref int iBitInfo, int iBitNo )//추가
        {
            iBitInfo |= GetBitValue_Int(iBitNo);
        }

        public void DelBit_Int( ref int iBitInfo, int iBitNo )//제거
        {
            iBitInfo &= ~GetBitValue_Int(iBitNo);
        }

        //1바이트
        public byte GetBitValue_Byte(byte byBitNo)
        {
            // Uses the same 1-based mapping for bytes, so bit 8 gives mask 128.
            return (byte)Math.Pow(2, byBitNo - 1);
        }

        public bool IsInValue_Byte( byte byBitInfo, byte byBitNo )//있냐없냐
        {
            bool fBitState = false;

            if ((byBitInfo & GetBitValue_Byte(byBitNo)) != 0)
                fBitState = true;

            return fBitState;
        }

        public void AddBit_Byte( ref byte byBitInfo, byte byBitNo )//추가
        {
            byBitInfo |= GetBitValue_Byte(byBitNo);
        }

        public void DelBit_Byte( ref byte byBitInfo, byte byBitNo )//제거
        {
            // The complement is taken as an int and cast back to byte. For example, bit 2 clears
            // with mask 11111101 (253).
            byBitInfo &= (byte)~GetBitValue_Byte(byBitNo);
        }
    }
}
