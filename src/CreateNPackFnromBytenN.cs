/*
 * Reassembles logical packets from one or more received datagrams. The first fragment allocates a
 * buffer sized by its length field, later fragments are appended until the gathered count equals
 * that length, and the finished buffer is exposed through GetndataExecutnN. A packet completed
 * from its first fragment is accepted only when its number at offset 12 exceeds the last accepted
 * one or its value at offset 8 is 14. When more bytes arrive than awaited, SevenralnNPacksn scans
 * the following length fields and restarts assembly for a trailing packet.
 */
using System;
using UnityEngine;

namespace FootBallnN
{
    public class CreateNPackFnromBytenN
    {
        /// <summary>
        /// Sixteen bytes; the scan in SevenralnNPacksn reads another length field only while more
        /// than this many bytes lie beyond the awaited length.
        /// </summary>
        const int BtBgnN = 4 + 12;

        /// <summary>
        /// Byte offset of the packet number that is compared with LastNumOfGetnNPacketn.
        /// </summary>
        const int Numn = 12;

        /// <summary>
        /// Total length of the packet being assembled; zero when none is pending. It is public
        /// because NPacketIsGotnN reads and resets it.
        /// </summary>
        public int PacketIsWaitLegthnN;

        int TwoInOnenN;

        int LastNumOfGetnNPacketn;
        int NumOfnNPacketNown;
        bool TwonNPacksInOnenN;

        bool PacketIsWaitnN;

        byte[] ndatan;
        byte[] ndataExecutnN;

        /// <summary>
        /// Bytes gathered so far for the packet in progress; reset to zero when a packet completes
        /// or a new one starts.
        /// </summary>
        private int LastCountnNReciveBytesnN;

        private int TaskNown;

        public CreateNPackFnromBytenN() { }

        /// <summary>
        /// Appends a later fragment. If it overflows the buffer, only the part that fits is copied,
        /// and TwoInOnenN records where the surplus starts. Example: expecting 600 with 512
        /// gathered, a 100-byte fragment copies 88 bytes and brings the count to 612, which
        /// triggers SevenralnNPacksn.
        /// </summary>
        public void ConpyBytenN(byte[]ndatafnromn, int CountnReciveBytesnN)
        {
            TwoInOnenN = 0;
            if (CountnReciveBytesnN <= ndatan.Length - LastCountnNReciveBytesnN)
            {
                Array.Copy(ndatafnromn, 0, ndatan, LastCountnNReciveBytesnN, CountnReciveBytesnN);
            }
            else
            {
                TwoInOnenN = ndatan.Length- LastCountnNReciveBytesnN;
                Array.Copy(ndatafnromn, 0, ndatan, LastCountnNReciveBytesnN, TwoInOnenN);
            }
           
            LastCountnNReciveBytesnN += CountnReciveBytesnN;

            if (LastCountnNReciveBytesnN == PacketIsWaitLegthnN)
            {
                PacketIsWaitLegthnN = 0;
                PacketIsWaitnN = false;
                LastCountnNReciveBytesnN = 0;

                SetnNDataExecutnN(ndatan);
            }
            else if (LastCountnNReciveBytesnN > PacketIsWaitLegthnN)
            {
                SevenralnNPacksn(ndatafnromn, CountnReciveBytesnN);
            }
        }

        public bool GetnNPacketIsWaitnN()
        {
            return PacketIsWaitnN;
        }

        public bool CanExecutenN()
        {
            return (!TwonNPacksInOnenN && !PacketIsWaitnN);
        }

        /// <summary>
        /// Starts a new packet, dropping any partial buffer, then copies the first fragment from
        /// offset 0.
        /// </summary>
        public void CnreateMassivenN(byte[] ndatafnromn, int lengthn, int CountnReciveBytesnN)
        {
            TwonNPacksInOnenN = false;
            ndatan = null;
            ndatan = new byte[lengthn];
            PacketIsWaitLegthnN = lengthn;
            PacketIsWaitnN = true;
            LastCountnNReciveBytesnN = 0;

            ConpyByteBgnN(ndatafnromn, 0, CountnReciveBytesnN);
        }

        /// <summary>
        /// Copies the first fragment starting at a given source offset; if the packet is then
        /// complete, it applies the number check before publishing.
        /// </summary>
        private void ConpyByteBgnN(byte[] ndatafnromn, int ndatafnrombgn, int CountnReciveBytesnN)
        {
            if (CountnReciveBytesnN <= ndatan.Length)
            {
                Array.Copy(ndatafnromn, ndatafnrombgn, ndatan, 0, CountnReciveBytesnN);
            }
            else
            {
                TwoInOnenN = ndatan.Length;
                Array.Copy(ndatafnromn, ndatafnrombgn, ndatan, 0, TwoInOnenN);
            }

            LastCountnNReciveBytesnN += CountnReciveBytesnN;

            if (LastCountnNReciveBytesnN == PacketIsWaitLegthnN)
            {
                PacketIsWaitLegthnN = 0;
                PacketIsWaitnN = false;
                LastCountnNReciveBytesnN = 0;
                NumOfnNPacketNown = BitConverter.ToInt32(ndatan, Numn);
                TaskNown = BitConverter.ToInt32(ndatan, 8);

                // Example: with 7 as the last accepted number, packet 8 is published and becomes
                // the new last; another packet 7 is logged and dropped unless its offset-8 value
                // is 14.
                if (NumOfnNPacketNown > LastNumOfGetnNPacketn || TaskNown == 14)
                {
                    if(NumOfnNPacketNown > LastNumOfGetnNPacketn)
                        LastNumOfGetnNPacketn = NumOfnNPacketNown;
                    else
                        Debug.LogWarning("NumOfnNPacketNown<NumOfnNPacketn LastNumOfGetnNPacketn; "+ LastNumOfGetnNPacketn + "NumOfnNPacketNown; " + NumOfnNPacketNown + "taskn; " + BitConverter.ToInt32(ndatan, 8));

                    SetnNDataExecutnN(ndatan);
                    StaticnN.ExecutenNPackAvalablenN = true;
                }
                else
                {
                    Debug.LogWarning("NumOfnNPacketNown<NumOfnNPacketn LastNumOfGetnNPacketn2; " + LastNumOfGetnNPacketn + "NumOfnNPacketNown; " + NumOfnNPacketNown + "taskn; " + BitConverter.ToInt32(ndatan, 8));
                }
            }
            else if (LastCountnNReciveBytesnN > PacketIsWaitLegthnN)
            {
                SevenralnNPacksn(ndatafnromn, CountnReciveBytesnN);
            }
        }

        /// <summary>
        /// Publishes the current buffer, copies the surplus into nby, then adds up the length
        /// fields read at offset 4 of each following packet (at most 52 steps). The last length
        /// found sizes a new buffer, filled from CountnReciveBytesnN minus that length.
        /// TwonNPacksInOnenN then makes CanExecutenN report false.
        /// </summary>
        void SevenralnNPacksn(byte[] ndatafnromn, int CountnReciveBytesnN)
        {
            SetnNDataExecutnN(ndatan);

            byte[] nby = new byte[LastCountnNReciveBytesnN- PacketIsWaitLegthnN];
            Array.Copy(ndatafnromn, TwoInOnenN, nby, 0, nby.Length);

            int numberN = 0;
            int NN = 0;
            int PacketIsWaitLegthnN2 = PacketIsWaitLegthnN;

            while (LastCountnNReciveBytesnN > PacketIsWaitLegthnN + BtBgnN && NN < 52)
            {
                NN++;
                if (LastCountnNReciveBytesnN > PacketIsWaitLegthnN + BtBgnN)
                {
                    numberN = BitConverter.ToInt32(nby, 4 + PacketIsWaitLegthnN - PacketIsWaitLegthnN2);
                    PacketIsWaitLegthnN += numberN;
                }
                else
                {
                    break;
                }
            }

            int TViferN = CountnReciveBytesnN - numberN;// в байт массиве
            PacketIsWaitLegthnN = numberN;
            ndatan = null;
            ndatan = new byte[numberN];

            PacketIsWaitnN = true;
            LastCountnNReciveBytesnN = 0;
            ConpyByteBgnN(ndatafnromn, TViferN, numberN);
            
            TwonNPacksInOnenN = true;
        }

        /// <summary>
        /// Stores the reference without copying; this is safe to expose because each new packet
        /// gets a freshly allocated ndatan.
        /// </summary>
        private void SetnNDataExecutnN(byte[] ndatan)
        {
            ndataExecutnN = null;
            ndataExecutnN = ndatan;
        }

        public byte[] GetndataExecutnN()
        {
            return ndataExecutnN;
        }
    }


  
}
