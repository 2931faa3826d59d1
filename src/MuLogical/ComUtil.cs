/*
 * Static helpers gathered in one class: big-endian byte readers, SMF variable-length quantity
 * encoding and decoding, key-signature helpers, note spelling, and colour pickers for drawing.
 * Each byte reader copies its input, reversed, into a small zeroed buffer and lets BitConverter
 * decode it in host order. getSmfLength ends by calling longFromBytes, and getSmfLenByte uses
 * convertByte. The music helpers form one chain: getIsSharp calls getArtiMark and getArtiStr, and
 * getArtiStr calls getNoteValue to name the tonic. The only shared state is the colour counter,
 * which getDrawRandomColor reads and then advances.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MuLogical
{
    /// <summary>
    /// Holds no instance state, and every member is static, so the class is used without creating
    /// an object.
    /// </summary>
    public class ComUtil
    {
        /// <summary>
        /// Position in the 12-colour cycle, from 1 to 12. getDrawRandomColor reads it, then
        /// advances it and wraps 13 back to 1. Because it is static, every caller in the process
        /// draws from the same sequence.
        /// </summary>
        static int _iDrawNum = 1;

        /// <summary>
        /// Checks the lengths first, then compares element by element, so two empty arrays count as
        /// equal. A null argument throws when its Length is read.
        /// </summary>
        public static bool isByteValueEquals(byte[] bLBytes, byte[] bRBytes)
        {
            if (bLBytes.Length != bRBytes.Length) { return false; }

            for (int i = 0; i < bLBytes.Length; i++)
            {
                if (bLBytes[i] != bRBytes[i]) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Copies lLength bytes starting at lIndex. A zero length returns null rather than an empty
        /// array, so callers must check for null.
        /// </summary>
        public static byte[] subBytes(byte[] bBytes, long lIndex, long lLength)
        {
            if (lLength == 0) { return null; }

            var bRes = new byte[lLength];

            // lIndex1 walks the source from lIndex and lIndex2 walks the result from 0, both as
            // long. A range that runs past the end of bBytes throws IndexOutOfRangeException
            // partway through the copy. Example: {10, 20, 30, 40} with index 1 and length 2 gives
            // {20, 30}.
            for (long lIndex1 = lIndex, lIndex2 = 0; lIndex1 < lIndex + lLength; lIndex1++, lIndex2++)
            {
                bRes[lIndex2] = bBytes[lIndex1];
            }

            return bRes;
        }

        /// <summary>
        /// Reads a big-endian value of 1 or 2 bytes. Any other length leaves the buffer zeroed and
        /// returns 0. The bytes are reversed because BitConverter reads in host order, which is
        /// little-endian on Windows.
        /// </summary>
        public static UInt16 ushortFromBytes(byte[] bBytes)
        {
            UInt16 sRes = 0;
            var bData = new byte[2];

            // Example: {0x12, 0x34} becomes bData {0x34, 0x12}, which a little-endian host reads
            // as 0x1234 = 4660. A single byte {0x05} lands in the low byte and gives 5.
            if (bBytes.Length == 1)
            {
                bData[0] = bBytes[0];
            }
            else if (bBytes.Length == 2)
            {
                bData[0] = bBytes[1];
                bData[1] = bBytes[0];
            }

            sRes = BitConverter.ToUInt16(bData, 0);

            return sRes;
        }

        /// <summary>
        /// Same big-endian read for 1 to 4 bytes. Other lengths, including empty, return 0.
        /// Example: {0x01, 0x02} gives 0x0102 = 258.
        /// </summary>
        public static UInt32 uint32FromBytes(byte[] bBytes)
        {
            UInt32 lRes = 0;
            var bData = new byte[4];

            if (bBytes.Length == 1)
            {
                bData[0] = bBytes[0];
            }
            else if (bBytes.Length == 2)
            {
                bData[0] = bBytes[1];
                bData[1] = bBytes[0];
            }
            else if (bBytes.Length == 3)
            {
                // Example: {0x01, 0x00, 0x00} becomes {0x00, 0x00, 0x01, 0x00}, which is read as
                // 0x010000 = 65536. The fourth buffer byte stays zero, so a 3-byte value can never
                // exceed 0xFFFFFF.
                bData[0] = bBytes[2];
                bData[1] = bBytes[1];
                bData[2] = bBytes[0];
            }
            else if (bBytes.Length == 4)
            {
                bData[0] = bBytes[3];
                bData[1] = bBytes[2];
                bData[2] = bBytes[1];
                bData[3] = bBytes[0];
            }

            lRes = BitConverter.ToUInt32(bData, 0);

            return lRes;
        }

        /// <summary>
        /// Signed version. A 4-byte input with its top bit set comes out negative, but shorter
        /// inputs are never sign-extended.
        /// </summary>
        public static Int32 int32FromBytes(byte[] bBytes)
        {
            Int32 lRes = 0;
            var bData = new byte[4];

            // Example: {0xFF, 0xFF, 0xFF, 0xFF} gives -1, while {0xFF, 0xFF} gives 65535 because
            // the two upper buffer bytes stay zero.
            if (bBytes.Length == 1)
            {
                bData[0] = bBytes[0];
            }
            else if (bBytes.Length == 2)
            {
                bData[0] = bBytes[1];
                bData[1] = bBytes[0];
            }
            else if (bBytes.Length == 3)
            {
                bData[0] = bBytes[2];
                bData[1] = bBytes[1];
                bData[2] = bBytes[0];
            }
            else if (bBytes.Length == 4)
            {
                bData[0] = bBytes[3];
                bData[1] = bBytes[2];
                bData[2] = bBytes[1];
                bData[3] = bBytes[0];
            }

            lRes = BitConverter.ToInt32(bData, 0);

            return lRes;
        }

        /// <summary>
        /// Only a full 4-byte input gives a meaningful float. Shorter inputs fill only the low
        /// bytes of the IEEE pattern.
        /// </summary>
        public static float floatFromBytes(byte[] bBytes)
        {
            float fRes = 0;
            var bData = new byte[4];

            if (bBytes.Length == 1)
            {
                bData[0] = bBytes[0];
            }
            else if (bBytes.Length == 2)
            {
                bData[0] = bBytes[1];
                bData[1] = bBytes[0];
            }
            else if (bBytes.Length == 3)
            {
                bData[0] = bBytes[2];
                bData[1] = bBytes[1];
                bData[2] = bBytes[0];
            }
            else if (bBytes.Length == 4)
            {
                // Example: {0x3F, 0x80, 0x00, 0x00} reverses to the host-order pattern of 1.0f,
                // and {0xC0, 0x00, 0x00, 0x00} gives -2.0f.
                bData[0] = bBytes[3];
                bData[1] = bBytes[2];
                bData[2] = bBytes[1];
                bData[3] = bBytes[0];
            }

            fRes = BitConverter.ToSingle(bData, 0);

            return fRes;
        }

        /// <summary>
        /// Reads a big-endian value of 1 to 8 bytes. getSmfLength depends on the 8-byte case.
        /// </summary>
        public static Int64 longFromBytes(byte[] bBytes)
        {
            Int64 lRes = 0;
            var bData = new byte[8];

            // Each branch copies the input, reversed, into the low end of the 8-byte buffer and
            // leaves the rest zero. So only an 8-byte input can come out negative, and an empty
            // input or one longer than 8 bytes gives 0.
            if (bBytes.Length == 1)
            {
                bData[0] = bBytes[0];
            }
            else if (bBytes.Length == 2)
            {
                bData[0] = bBytes[1];
                bData[1] = bBytes[0];
            }
            else if (bBytes.Length == 3)
            {
                bData[0] = bBytes[2];
                bData[1] = bBytes[1];
                bData[2] = bBytes[0];
            }
            else if (bBytes.Length == 4)
            {
                bData[0] = bBytes[3];
                bData[1] = bBytes[2];
                bData[2] = bBytes[1];
                bData[3] = bBytes[0];
            }
            else if (bBytes.Length == 5)
            {
                bData[0] = bBytes[4];
                bData[1] = bBytes[3];
                bData[2] = bBytes[2];
                bData[3] = bBytes[1];
                bData[4] = bBytes[0];
            }
            else if (bBytes.Length == 6)
            {
                bData[0] = bBytes[5];
                bData[1] = bBytes[4];
                bData[2] = bBytes[3];
                bData[3] = bBytes[2];
                bData[4] = bBytes[1];
                bData[5] = bBytes[0];
            }
            else if (bBytes.Length == 7)
            {
                bData[0] = bBytes[6];
                bData[1] = bBytes[5];
                bData[2] = bBytes[4];
                bData[3] = bBytes[3];
                bData[4] = bBytes[2];
                bData[5] = bBytes[1];
                bData[6] = bBytes[0];
            }
            else if (bBytes.Length == 8)
            {
                // getSmfLength always passes exactly 8 bytes, already most significant first, so
                // this branch turns its big-endian buffer back into the value.
                bData[0] = bBytes[7];
                bData[1] = bBytes[6];
                bData[2] = bBytes[5];
                bData[3] = bBytes[4];
                bData[4] = bBytes[3];
                bData[5] = bBytes[2];
                bData[6] = bBytes[1];
                bData[7] = bBytes[0];
            }
            lRes = BitConverter.ToInt64(bData, 0);

            return lRes;
        }

        /// <summary>
        /// Reverses the whole array by passing its own length. The lengths handled are those of the
        /// two-argument overload.
        /// </summary>
        public static byte[] convertByte(byte[] bBytes)
        {
            int iLength = bBytes.Length;
            return convertByte(bBytes, iLength);
        }

        /// <summary> byte配列のバイト順を反転 </summary>
        /// <param name="bBytes">変換するバイト配列</param>
        /// <param name="iLength">変換するバイト配列の長さ</param>
        public static byte[] convertByte(byte[] bBytes, int iLength)
        {
            // Only the first iLength bytes of bBytes are read, so a shorter iLength reverses just
            // a prefix. Example: {1, 2, 3, 4, 0, 0, 0, 0} with iLength 2 gives {2, 1}.
            // getSmfLenByte relies on this to reverse only the low, non-zero bytes of an 8-byte
            // array. An iLength of 0 or above 8 matches no branch and returns an all-zero array of
            // that length instead of a reversal.
            byte[] bData = new byte[iLength];

            if (iLength == 1)
            {
                bData[0] = bBytes[0];
            }
            else if (iLength == 2)
            {
                bData[0] = bBytes[1];
                bData[1] = bBytes[0];
            }
            else if (iLength == 3)
            {
                bData[0] = bBytes[2];
                bData[1] = bBytes[1];
                bData[2] = bBytes[0];
            }
            else if (iLength == 4)
            {
                bData[0] = bBytes[3];
                bData[1] = bBytes[2];
                bData[2] = bBytes[1];
                bData[3] = bBytes[0];
            }
            else if (iLength == 5)
            {
                bData[0] = bBytes[4];
                bData[1] = bBytes[3];
                bData[2] = bBytes[2];
                bData[3] = bBytes[1];
                bData[4] = bBytes[0];
            }
            else if (iLength == 6)
            {
                bData[0] = bBytes[5];
                bData[1] = bBytes[4];
                bData[2] = bBytes[3];
                bData[3] = bBytes[2];
                bData[4] = bBytes[1];
                bData[5] = bBytes[0];
            }
            else if (iLength == 7)
            {
                bData[0] = bBytes[6];
                bData[1] = bBytes[5];
                bData[2] = bBytes[4];
                bData[3] = bBytes[3];
                bData[4] = bBytes[2];
                bData[5] = bBytes[1];
                bData[6] = bBytes[0];
            }
            else if (iLength == 8)
            {
                bData[0] = bBytes[7];
                bData[1] = bBytes[6];
                bData[2] = bBytes[5];
                bData[3] = bBytes[4];
                bData[4] = bBytes[3];
                bData[5] = bBytes[2];
                bData[6] = bBytes[1];
                bData[7] = bBytes[0];
            }

            return bData;
        }


        /// <summary>
        /// Decodes an SMF variable-length quantity. Only the low 7 bits of each byte are used and
        /// the 0x80 continuation bit is ignored, so the caller must pass exactly the bytes of one
        /// value. Example: {0x81, 0x00} gives bits 0000001 0000000 = 128. At most 8 input bytes (56
        /// bits) fit in the result.
        /// </summary>
        public static Int64 getSmfLength(List<byte> oSmfArray)
        {
            // Each input byte adds its 7 low bits, most significant first, so lbBits reads as one
            // big-endian bit string. The capacity of 56 only presizes the list. An empty list
            // gives no bits and a result of 0.
            var lbBits = new List<Boolean>(56);

            //リトルエンディアンに変換しながら、Boolean にて listへ格納
            foreach (byte b in oSmfArray)
            {
                if ((b & 0x40) == 0x40) { lbBits.Add(true); } else { lbBits.Add(false); }
                if ((b & 0x20) == 0x20) { lbBits.Add(true); } else { lbBits.Add(false); }
                if ((b & 0x10) == 0x10) { lbBits.Add(true); } else { lbBits.Add(false); }
                if ((b & 0x08) == 0x08) { lbBits.Add(true); } else { lbBits.Add(false); }
                if ((b & 0x04) == 0x04) { lbBits.Add(true); } else { lbBits.Add(false); }
                if ((b & 0x02) == 0x02) { lbBits.Add(true); } else { lbBits.Add(false); }
                if ((b & 0x01) == 0x01) { lbBits.Add(true); } else { lbBits.Add(false); }
            }

            var bLengthBytes = new byte[8];
            int iByteIndex = 8 - 1;
            int iIndex = 0;

            //リトルエンディアンに変換しながら、Boolean へ格納 
            for (int i = lbBits.Count - 1; i > -1; i--, iIndex++)
            {
                bool isBool = lbBits[i];

                switch ((iIndex + 8) % 8)
                {
                    case 0:
                        if (isBool) { bLengthBytes[iByteIndex] |= 0x01; }
                        break;
                    case 1:
                        if (isBool) { bLengthBytes[iByteIndex] |= 0x02; }
                        break;
                    case 2:
                        if (isBool) { bLengthBytes[iByteIndex] |= 0x04; }
                        break;
                    case 3:
                        if (isBool) { bLengthBytes[iByteIndex] |= 0x08; }
                        break;
                    case 4:
                        if (isBool) { bLengthBytes[iByteIndex] |= 0x10; }
                        break;
                    case 5:
                        if (isBool) { bLengthBytes[iByteIndex] |= 0x20; }
                        break;
                    case 6:
                        if (isBool) { bLengthBytes[iByteIndex] |= 0x40; }
                        break;
                    case 7:
                        if (isBool) { bLengthBytes[iByteIndex] |= 0x80; }
                        // Moves to the next byte once bit 7 of the current one is filled. For
                        // {0x81, 0x00} the list holds 14 bits and only list position 6 is set.
                        // Walked backwards, that bit has iIndex 7, so byte 7 becomes 0x80.
                        iByteIndex--;
                        break;
                }
            }

            return longFromBytes(bLengthBytes);
        }

        /// <summary>
        /// Encodes lLength as an SMF variable-length quantity: 7 bits per byte, most significant
        /// group first, with 0x80 set on every byte except the last. Example: 128 gives {0x81,
        /// 0x00} and 0 gives {0x00}.
        /// </summary>
        public static byte[] getSmfLenByte(Int64 lLength)
        {
            byte[] oSmfByte = null;
            // A negative lLength has a non-zero top byte, so all 8 bytes are kept below. Its
            // leading 1 bit is the sign bit, and the 64 bits produce a 10-byte result.
            var bOldBytes = BitConverter.GetBytes(lLength);
            byte bData = 0;
            var lbLengthBits = new List<Boolean>();
            int iOldByteNum = 8;

            // Counts the significant bytes by dropping zero high bytes. Byte 0 is always kept, so
            // zero still gives one byte.
            for (int i = 7; i >= 1; i--)
            {
                // Example: 300 is 0x012C, so GetBytes gives {0x2C, 0x01, 0, 0, 0, 0, 0, 0}. Bytes
                // 7 down to 2 are zero, so iOldByteNum ends at 2.
                if (bOldBytes[i] != 0) { break; }
                iOldByteNum--;
            }

            // GetBytes is little-endian here, so this reverses the kept bytes to
            // most-significant-first before the bits are read.
            oSmfByte = convertByte(bOldBytes, iOldByteNum);

            // Leading zero bits are skipped until the first 1 bit, so the bit list holds only the
            // significant bits.
            bool isData = false;

            // The per-bit switch reads each byte from bit 7 down to bit 0, because (j + 8) % 8 is
            // just j. The bits therefore enter lbLengthBits most significant first. Example:
            // {0x01, 0x2C} skips seven leading zeros and gives 100101100, which is nine bits.
            for (int i = 0; i < oSmfByte.Length; i++)
            {
                bData = oSmfByte[i];
                for (int j = 0; j < 8; j++)
                {
                    switch ((j + 8) % 8)
                    {
                        case 0:
                            if ((bData & 0x80) == 0x80)
                            {
                                lbLengthBits.Add(true);
                                isData = true;
                            }
                            else if (isData)
                            {
                                lbLengthBits.Add(false);
                            }
                            break;
                        case 1:
                            if ((bData & 0x40) == 0x40)
                            {
                                lbLengthBits.Add(true);
                                isData = true;
                            }
                            else if (isData)
                            {
                                lbLengthBits.Add(false);
                            }
                            break;
                        case 2:
                            if ((bData & 0x20) == 0x20)
                            {
                                lbLengthBits.Add(true);
                                isData = true;
                            }
                            else if (isData)
                            {
                                lbLengthBits.Add(false);
                            }
                            break;
                        case 3:
                            if ((bData & 0x10) == 0x10)
                            {
                                lbLengthBits.Add(true);
                                isData = true;
                            }
                            else if (isData)
                            {
                                lbLengthBits.Add(false);
                            }
                            break;
                        case 4:
                            if ((bData & 0x08) == 0x08)
                            {
                                lbLengthBits.Add(true);
                                isData = true;
                            }
                            else if (isData)
                            {
                                lbLengthBits.Add(false);
                            }
                            break;
                        case 5:
                            if ((bData & 0x04) == 0x04)
                            {
                                lbLengthBits.Add(true);
                                isData = true;
                            }
                            else if (isData)
                            {
                                lbLengthBits.Add(false);
                            }
                            break;
                        case 6:
                            if ((bData & 0x02) == 0x02)
                            {
                                lbLengthBits.Add(true);
                                isData = true;
                            }
                            else if (isData)
                            {
                                lbLengthBits.Add(false);
                            }
                            break;
                        case 7:
                            if ((bData & 0x01) == 0x01)
                            {
                                lbLengthBits.Add(true);
                                isData = true;
                            }
                            else if (isData)
                            {
                                lbLengthBits.Add(false);
                            }
                            break;
                    }
                }
            }

            //リトルエンディアンで保存しているので、bByteArrayの頭も0にしている
            if (!isData) { lbLengthBits.Add(false); }

            //BinaryString からSMF へ

            //SMF 7bit 変換
            iOldByteNum = (lbLengthBits.Count + 6) / 7;
            // (Count + 6) / 7 divides Count by 7 and rounds up, giving one output byte per 7-bit
            // group. Example: 300 has 9 bits and needs 2 bytes, and 127 has 7 bits and needs 1
            // byte. For 0, the single false bit added when no 1 bit was found also gives 1 byte.
            int iByteIndex = iOldByteNum - 1;
            oSmfByte = new byte[iOldByteNum];
            // bData still holds the last scanned input byte, so it is cleared before being reused
            // to collect a group. isData is reused to record whether the final bit closed a group.
            bData = 0;
            isData = false;

            // i counts bits from the least significant end, so i % 7 is the bit's position within
            // the current group, while iIndex walks lbLengthBits backwards. Example for 300
            // (100101100): the low seven bits, 0101100, fill bData = 0x2C, which case 6 stores in
            // oSmfByte[1]. The remaining two bits, 10, leave bData = 0x02, which the loop does not
            // store.
            for (int i = 0, iIndex = lbLengthBits.Count - 1; iIndex >= 0; i++, iIndex--)
            {
                var isBool = lbLengthBits[iIndex];
                // Cleared on every bit, so after the loop isData is true only if the last bit hit
                // case 6. That happens exactly when the bit count is a multiple of 7, which leaves
                // no partial group.
                isData = false;
                // The bits are packed from the least significant end. Each full 7-bit group is
                // stored from the last byte backwards.
                switch ((i + (7)) % 7)
                {
                    case 0:
                        if (isBool) { bData |= 0x01; }
                        break;
                    case 1:
                        if (isBool) { bData |= 0x02; }
                        break;
                    case 2:
                        if (isBool) { bData |= 0x04; }
                        break;
                    case 3:
                        if (isBool) { bData |= 0x08; }
                        break;
                    case 4:
                        if (isBool) { bData |= 0x10; }
                        break;
                    case 5:
                        if (isBool) { bData |= 0x20; }
                        break;
                    case 6:
                        if (isBool) { bData |= 0x40; }
                        // Stores the finished group in the current slot and clears bData, so the
                        // next group starts from zero.
                        oSmfByte[iByteIndex] = bData;
                        iByteIndex--;
                        isData = true;
                        bData = 0;
                        break;
                }
            }

            // A partial top group is left over whenever the bit count is not a multiple of 7. It
            // belongs in the first byte.
            if (!isData) { oSmfByte[0] = bData; }

            //末尾にフラグを付けて終了
            for (int i = 0; i < oSmfByte.Length - 1; i++)
            {
                // Every byte except the last gets 0x80, which marks that more bytes follow. For
                // 300 this turns {0x02, 0x2C} into {0x82, 0x2C}. A one-byte result such as 127
                // skips the loop and stays {0x7F}.
                bData = oSmfByte[i];
                bData |= 0x80;
                oSmfByte[i] = bData;

            }
            return oSmfByte;
        }

        /// <summary> 臨時記号 </summary>
        /// <param name="sArtiNum">#or♭の数</param>
        /// <param name="isTo">TONE設定か、PITCH設定か</param>
        /// <param name="usNoteList">表示する音高</param>
        public static void getArtiMark(Int16 sArtiNum, bool isTo, List<UInt16> usNoteList)
        {
            // Marks are appended to usNoteList without clearing it, and a count of 0 adds nothing.
            UInt16 usNotePos = (UInt16)(isTo ? 72 : 48);
            
            if (sArtiNum > 0)
            {
                // Each sharp moves +5 for the first mark and +7 after that. The range check always
                // tests +7 before the move, and drops 12 first when that would pass the ceiling
                // (80, or 55 when isTo is false). Example with isTo and 3 sharps: after 77 and 72,
                // the third mark is 79 because 72 + 7 = 79 is not above 80.
                for (int i = 0; i < sArtiNum; i++)
                {
                    // Example with isTo and 2 sharps: 72+5 = 77, then 77+7 = 84 would exceed 80,
                    // so 77-12+7 = 72.
                    if (isTo && (usNotePos + 7) > 80)
                    {
                        usNotePos -= 12;
                    }
                    else if (!isTo && (usNotePos + 7) > 55)
                    {
                        usNotePos -= 12;
                    }

                    if (i == 0)
                    {
                        usNotePos += 5;
                    }
                    else
                    {
                        usNotePos += 7;
                    }
                    usNoteList.Add(usNotePos);
                }
            }
            else if (sArtiNum < 0)
            {
                // The loop counts i down to sArtiNum, one step per flat: -1 for the first mark and
                // -7 after that. The floor check (65, or 41 when isTo is false) always tests -7
                // and adds 12 first. Example with isTo false and 2 flats: 48 - 1 = 47, then 47 - 7
                // = 40 is below 41, so the second mark is 47 + 12 - 7 = 52.
                for (int i = 0; i > sArtiNum; i--)
                {
                    // Example with isTo and 2 flats: 72-1 = 71, then 71-7 = 64 would fall below
                    // 65, so 71+12-7 = 76.
                    if (isTo && (usNotePos - 7) < 65)
                    {
                        usNotePos += 12;
                    }
                    else if (!isTo && (usNotePos - 7) < 41)
                    {
                        usNotePos += 12;
                    }

                    if (i == 0)
                    {
                        usNotePos -= 1;
                    }
                    else
                    {
                        usNotePos -= 7;
                    }

                    usNoteList.Add(usNotePos);
                }
            }
        }

        /// <summary>
        /// Walks the circle of fifths from C (60) or, for a minor key, from A (69): up 7 per sharp
        /// and down 7 per flat. The result is wrapped by 60 to stay roughly within 12–127. Example:
        /// 2 sharps in major gives 60, 67, 74, which is "D Major". The tonic pitch is returned in
        /// usNotePos.
        /// </summary>
        public static void getArtiStr(Int16 sArtiNum, bool isMinor, ref UInt16 usNotePos, ref string sArtiName)
        {
            UInt16 usNoteNo = 0;
            bool isSharp = true;

            // Minor keys start 9 above 60. Example: one flat in minor gives 69 - 7 = 62, and 62 %
            // 12 = 2 names it "D Minor".
            if (isMinor) { usNoteNo = 60 + 9; }
            else { usNoteNo = 60; }

            if (sArtiNum > 0)
            {
                for (int i = 0; i < sArtiNum; i++)
                {
                    // A position that would pass 127 drops by 60, which is five octaves, before
                    // the +7 step. This keeps the pitch class advancing by a fifth. Example: 125
                    // would become 65 + 7 = 72.
                    if ((usNoteNo + 7) > 127)
                    {
                        usNoteNo -= 60;
                    }
                    usNoteNo += 7;
                }
            }
            else if (sArtiNum < 0)
            {
                isSharp = false;

                // The flat walk mirrors the sharp one: a step that would fall below 12 first adds
                // 60, then subtracts 7. Example with 3 flats in minor: 69, 62, 55, 48, and 48 % 12
                // = 0 gives "C Minor". Because isSharp is false, black-key tonics use flat names.
                for (int i = 0; i > sArtiNum; i--)
                {
                    if ((usNoteNo - 7) < 12)
                    {
                        usNoteNo += 60;
                    }
                    usNoteNo -= 7;
                }
            }

            //シャープか判定
            bool isBlack = false;
            string sNoteName = "";
            int iNoteNum = 0;

            // isMagenta is passed as false, so the name uses the ♯ and ♭ symbols. The octave and
            // black-key outputs are not used.
            getNoteValue(usNoteNo, isSharp, false, ref isBlack, ref sNoteName, ref iNoteNum);

            if (isMinor) { sArtiName = sNoteName + " Minor"; }
            else { sArtiName = sNoteName + " Major"; }

            usNotePos = usNoteNo;
        }

        /// <summary>
        /// Decides whether iNoteNo should be spelled with a sharp (true) or a flat (false) in the
        /// given key. Sharp keys and C default to sharp, and flat keys default to flat.
        /// </summary>
        public static bool getIsSharp(Int16 sArtiNum, bool isMinor, int iNoteNo)
        {
            bool isSharp = true;

            if (sArtiNum < 0) { isSharp = false; }

            List<UInt16> oMarkList = new List<ushort>();
            // The marks are computed with isTo true, but only their value mod 12 is compared.
            // Example in D major (2 sharps): the marks are 77 and 72. For iNoteNo 66, (66 - 1) %
            // 12 = 5 matches 77 % 12, so the note stays sharp and is spelled F♯.
            ComUtil.getArtiMark(sArtiNum, true, oMarkList);

            // A note one semitone above a sharp mark, or below a flat mark, keeps the key's own
            // spelling. For iNoteNo 0 the expression (0 - 1) % 12 is -1 in C#, so it never
            // matches.
            foreach (var nNo in oMarkList)
            {
                if (sArtiNum < 0)
                {
                    if (nNo % 12 == (iNoteNo + 1) % 12) { return isSharp; }
                }
                else
                {
                    if (nNo % 12 == (iNoteNo - 1) % 12) { return isSharp; }
                }
            }

            ushort usNotePos = 0;
            string sArtiName = "";

            getArtiStr(sArtiNum, isMinor, ref usNotePos, ref sArtiName);

            // Raises the note to at least 60 so that its distance from the tonic (60–127) is
            // measured in the same range.
            while (iNoteNo < 60)
            {
                iNoteNo += 12;
            }

            // C# % keeps the sign of the dividend, so adding 12 and taking % 12 again maps a
            // negative difference into 0 to 11. Example in D major (tonic 74) with iNoteNo 63: 63
            // - 74 = -11, -11 % 12 = -11, and (-11 + 12) % 12 = 1. An interval of 1 selects a
            // flat, so the note is spelled E♭.
            int iNoteNoRest = ((iNoteNo - usNotePos) % 12 + 12) % 12;

            // The interval above the tonic sets the spelling: 4 or 6 semitones use a sharp, and 1,
            // 3, 8 or 10 use a flat. Other intervals keep the key's default.
            if (iNoteNoRest == 4 || iNoteNoRest == 6) { isSharp = true; }
            else if (iNoteNoRest == 1 || iNoteNoRest == 3 || iNoteNoRest == 8 || iNoteNoRest == 10) { isSharp = false; }

            return isSharp;
        }

        /// <summary>
        /// 音高値から、#・♭付きの文字列
        /// </summary>
        /// <param name="usNote">音高値</param>
        /// <param name="isSharp">#かどうか(falseなら♭)</param>
        /// <param name="isBlack">黒鍵(半音)かどうか</param>
        /// <param name="sNoteName">ドレミ</param>
        /// <param name="iNoteNum">オクターブ</param>
        public static void getNoteValue(UInt16 usNote, bool isSharp, bool isMagenta, ref bool isBlack, ref string sNoteName, ref int iNoteNum)
        {
            // Gives the octave number. (usNote + 12) / 12 - 3 equals usNote / 12 - 2 in integer
            // division. Example: 60 gives 72 / 12 - 3 = 3, and 0 gives -2.
            iNoteNum = (usNote + 12) / 12 - 3;

            // usNote % 12 gives the pitch class, from 0 (C) to 11 (B), so the default case never
            // runs. Only the five black-key classes depend on isSharp, and only those set isBlack
            // to true. For them, isMagenta picks plain # and b instead of the ♯ and ♭ symbols.
            switch (usNote % 12)
            {
                case 0:
                    sNoteName = "C";
                    isBlack = false;
                    break;
                case 1:
                    if (isSharp) { sNoteName = isMagenta ? "C#" : "C♯"; } else { sNoteName = isMagenta ? "Db" : "D♭"; }
                    isBlack = true;
                    break;
                case 2:
                    sNoteName = "D";
                    isBlack = false;
                    break;
                case 3:
                    if (isSharp) { sNoteName = isMagenta ? "D#" : "D♯"; } else { sNoteName = isMagenta ? "Eb" : "E♭"; }
                    isBlack = true;
                    break;
                case 4:
                    sNoteName = "E";
                    isBlack = false;
                    break;
                case 5:
                    sNoteName = "F";
                    isBlack = false;
                    break;
                case 6:
                    if (isSharp) { sNoteName = isMagenta ? "F#" : "F♯"; } else { sNoteName = isMagenta ? "Gb" : "G♭"; }
                    isBlack = true;
                    break;
                case 7:
                    sNoteName = "G";
                    isBlack = false;
                    break;
                case 8:
                    if (isSharp) { sNoteName = isMagenta ? "G#" : "G♯"; } else { sNoteName = isMagenta ? "Ab" : "A♭"; }
                    isBlack = true;
                    break;
                case 9:
                    sNoteName = "A";
                    isBlack = false;
                    break;
                case 10:
                    if (isSharp) { sNoteName = isMagenta ? "A#" : "A♯"; } else { sNoteName = isMagenta ? "Bb" : "B♭"; }
                    isBlack = true;
                    break;
                case 11:
                    sNoteName = "B";
                    isBlack = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary> 臨時記号のRGB </summary>
        public static void getArtiColor(int iArtiNum, bool isMinor, ref int iDrawR, ref int iDrawG, ref int iDrawB)
        {
            // Only key-signature counts from -6 to 5 have a colour. Any other value leaves the
            // three ref arguments unchanged, so callers should initialise them.
            if (isMinor)
            {
                // Minor keys use their own table, so the same count gives a different colour in
                // minor and in major. Every listed case sets all three channels.
                switch (iArtiNum)
                {
                    case 0:
                        iDrawR = 230;
                        iDrawG = 255;
                        iDrawB = 255;
                        break;
                    case 1:
                        iDrawR = 215;
                        iDrawG = 240;
                        iDrawB = 255;
                        break;
                    case 2:
                        iDrawR = 200;
                        iDrawG = 255;
                        iDrawB = 255;
                        break;
                    case 3:
                        iDrawR = 230;
                        iDrawG = 230;
                        iDrawB = 255;
                        break;
                    case 4:
                        iDrawR = 230;
                        iDrawG = 215;
                        iDrawB = 240;
                        break;
                    case 5:
                        iDrawR = 230;
                        iDrawG = 200;
                        iDrawB = 255;
                        break;
                    case -1:
                        iDrawR = 235;
                        iDrawG = 255;
                        iDrawB = 230;
                        break;
                    case -2:
                        iDrawR = 225;
                        iDrawG = 255;
                        iDrawB = 215;
                        break;
                    case -3:
                        iDrawR = 235;
                        iDrawG = 255;
                        iDrawB = 200;
                        break;
                    case -4:
                        iDrawR = 235;
                        iDrawG = 230;
                        iDrawB = 255;
                        break;
                    case -5:
                        iDrawR = 215;
                        iDrawG = 220;
                        iDrawB = 255;
                        break;
                    case -6:
                        iDrawR = 200;
                        iDrawG = 235;
                        iDrawB = 255;
                        break;
                }
            }
            else
            {
                // The major table holds its own values. Within it, -2 and -5 give the same colour,
                // and so do -3 and -6.
                switch (iArtiNum)
                {
                    case 0:
                        iDrawR = 255;
                        iDrawG = 255;
                        iDrawB = 230;
                        break;
                    case 1:
                        iDrawR = 255;
                        iDrawG = 240;
                        iDrawB = 215;
                        break;
                    case 2:
                        iDrawR = 255;
                        iDrawG = 255;
                        iDrawB = 200;
                        break;
                    case 3:
                        iDrawR = 245;
                        iDrawG = 230;
                        iDrawB = 255;
                        break;
                    case 4:
                        iDrawR = 255;
                        iDrawG = 215;
                        iDrawB = 240;
                        break;
                    case 5:
                        iDrawR = 235;
                        iDrawG = 200;
                        iDrawB = 255;
                        break;
                    case -1:
                        iDrawR = 255;
                        iDrawG = 235;
                        iDrawB = 230;
                        break;
                    case -2:
                        iDrawR = 255;
                        iDrawG = 220;
                        iDrawB = 215;
                        break;
                    case -3:
                        iDrawR = 255;
                        iDrawG = 235;
                        iDrawB = 200;
                        break;
                    case -4:
                        iDrawR = 255;
                        iDrawG = 230;
                        iDrawB = 235;
                        break;
                    case -5:
                        iDrawR = 255;
                        iDrawG = 220;
                        iDrawB = 215;
                        break;
                    case -6:
                        iDrawR = 255;
                        iDrawG = 235;
                        iDrawB = 200;
                        break;
                }
            }
        }

        /// <summary> 入力時の丸め 四捨五入していきます </summary>
        public static Int64 roundInputTimeUnit(Int64 lTime, int iInputTimeUnit)
        {
            // Math.Round uses round-half-to-even by default, so exact midpoints go to the even
            // multiple. Example with a unit of 480: 720 gives 960, but 240 gives 0. The quotient
            // is cast to int, so it must fit in an int.
            int iSec = (int)Math.Round((double)lTime / (double)iInputTimeUnit);

            // The product is computed in int before it is widened to Int64, so the rounded time is
            // limited to the int range. Negative times round the same way. Example with a unit of
            // 480: -720 / 480 is -1.5, which rounds to -2 and gives -960.
            return (iInputTimeUnit * iSec);
        }

        /// <summary> 描画色を順番に取得 </summary>
        /// <param name="isDark">暗い色だったらtrue</param>
        public static void getDrawRandomColor(bool isDark, ref int iDrawR, ref int iDrawG, ref int iDrawB)
        {
            // Dark colours are 70 lower on every channel, so values fall between 40 and 130.
            int iDark = 0;
            if (isDark) { iDark = 70; }

            // The colour is chosen by a counter shared by every caller in the process. Each call
            // advances it, and it cycles through 12 colours (1 to 12 and back to 1).
            switch (_iDrawNum)
            {
                // Cases 1 to 6 combine the values 130 and 180, and cases 7 to 12 use the wider
                // pair 110 and 200. Every case writes all three channels. Example: a call that
                // lands on case 1 with isDark true gives 60, 110, 110.
                case 1:
                    iDrawR = 130 - iDark;
                    iDrawG = 180 - iDark;
                    iDrawB = 180 - iDark;
                    break;
                case 2:
                    iDrawR = 180 - iDark;
                    iDrawG = 130 - iDark;
                    iDrawB = 180 - iDark;
                    break;
                case 3:
                    iDrawR = 180 - iDark;
                    iDrawG = 180 - iDark;
                    iDrawB = 130 - iDark;
                    break;
                case 4:
                    iDrawR = 130 - iDark;
                    iDrawG = 180 - iDark;
                    iDrawB = 130 - iDark;
                    break;
                case 5:
                    iDrawR = 130 - iDark;
                    iDrawG = 130 - iDark;
                    iDrawB = 180 - iDark;
                    break;
                case 6:
                    iDrawR = 180 - iDark;
                    iDrawG = 130 - iDark;
                    iDrawB = 130 - iDark;
                    break;
                case 7:
                    iDrawR = 110 - iDark;
                    iDrawG = 200 - iDark;
                    iDrawB = 200 - iDark;
                    break;
                case 8:
                    iDrawR = 200 - iDark;
                    iDrawG = 110 - iDark;
                    iDrawB = 200 - iDark;
                    break;
                case 9:
                    iDrawR = 200 - iDark;
                    iDrawG = 200 - iDark;
                    iDrawB = 110 - iDark;
                    break;
                case 10:
                    iDrawR = 110 - iDark;
                    iDrawG = 200 - iDark;
                    iDrawB = 110 - iDark;
                    break;
                case 11:
                    iDrawR = 110 - iDark;
                    iDrawG = 110 - iDark;
                    iDrawB = 200 - iDark;
                    break;
                case 12:
                    iDrawR = 200 - iDark;
                    iDrawG = 110 - iDark;
                    iDrawB = 110 - iDark;
                    break;
            }

            // The counter advances only after the colour is written, so the value on entry is the
            // one used. Calls with isDark true or false advance it the same way.
            _iDrawNum++;

            // Resets after 12 so the switch always finds a matching case. The thirteenth call
            // repeats the first colour.
            if (_iDrawNum == 13)
            {
                _iDrawNum = 1;
            }
        }

    }

}
