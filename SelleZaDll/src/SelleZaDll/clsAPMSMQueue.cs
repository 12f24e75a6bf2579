/*
 * Packs the given device, station and timing values into a fixed-layout binary packet and posts it
 * to an MSMQ queue. SendMessage normalises the inputs through MessageLabel and builds the body
 * text. It then fills a MessagePacket whose header constants come from BlobReader, flattens the
 * struct to bytes with STOB, and sends those bytes as the message body. It returns false if any
 * step throws.
 */
using System;
using System.Text;
using System.Messaging;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Data;
using Microsoft.VisualBasic;
using Core;

namespace SelleZaDll
{
  public class clsAPMSMQueue
  {
    #region Structure For Send
    /// <summary>
    /// Pack=1 lays fields out with no padding, so the header marshals to 4+3+2+2+9+2+4 = 26 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct MessageHeader
    {
      Int32 time;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
      byte[] guid;
      public Int16 Kind;
      public Int16 Revision;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
      byte[] srcid;
      public Int16 Length;
      public Int32 Sequence;
 
      //Conversion From Stored Time To DateTime
      public DateTime SentAt
      {
        get
        {
          // The stored time is an Int32 count of intervals from a base date. The interval kind and
          // the date parts are read from the blob.
          return DateAndTime.DateAdd((DateInterval)BlobReader.ReadInt32(140), time, DateAndTime.DateSerial(BlobReader.ReadInt32(144), BlobReader.ReadInt32(148), BlobReader.ReadInt32(152)));
        }
 
        set
        {
          // The checked cast throws OverflowException when the difference exceeds the Int32 range.
          // Inside SendMessage that becomes a false return.
          time = checked((Int32)DateAndTime.DateDiff((DateInterval)BlobReader.ReadInt32(156), DateAndTime.DateSerial(BlobReader.ReadInt32(160), BlobReader.ReadInt32(164), BlobReader.ReadInt32(168)), value, (FirstDayOfWeek)BlobReader.ReadInt32(172), (FirstWeekOfYear)BlobReader.ReadInt32(176)));
        }
      }
 
      //Conversion From Byte[] To String
      public string Label
      {
        get
        {
          return Encoding.Default.GetString(guid);
        }
 
        set
        {
          // Padding and then truncating keeps exactly 3 characters, which matches SizeConst when
          // each character encodes to one byte.
          guid = Encoding.Default.GetBytes(Strings.Left(value.PadRight(3), 3));
        }
      }
 
      //Conversion From Byte[] To String
      public string Tag
      {
        get
        {
          return Encoding.Default.GetString(srcid);
        }
 
        set
        {
          srcid = Encoding.Default.GetBytes(Strings.Left(value.PadRight(9), 9));
        }
      }
    }
 
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct MessageLabel
    {
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
      byte[] mDeviceIdBytes;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
      byte[] mStationIdBytes;
      public string Recipient
      {
        get
        {
          // Removing NULs and trimming lets a padded 10-byte field read back as its short value.
          return Strings.Trim(Encoding.Default.GetString(mDeviceIdBytes).Replace("\0", ""));
        }
 
        set
        {
          mDeviceIdBytes = Encoding.Default.GetBytes(Strings.Left(value.PadRight(10), 10));
        }
      }
      public string Subject
      {
        get
        {
          return Strings.Trim(Encoding.Default.GetString(mStationIdBytes).Replace("\0", ""));
        }
 
        set
        {
          mStationIdBytes = Encoding.Default.GetBytes(Strings.Left(value.PadRight(10), 10));
        }
      }
      public Int16 Priority;
      public float Weight;
    }
 
    /// <summary>
    /// The marshalled packet is 26 + 2 + 4 + 2048 = 2080 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct MessagePacket
    {
      [MarshalAs(UnmanagedType.Struct)]
      public MessageHeader Header;
      public Int16 Flags;
      public Int32 BodyLength;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2048)]
      public byte[] BodyBuffer;
      //Conversion From Byte[] To String
      public string BodyText
      {
        get
        {
          return Encoding.Default.GetString(this.BodyBuffer);
        }
 
        set
        {
          // The text is padded to 2048 characters, and every space, padding or not, is stored as a
          // NUL byte.
          BodyBuffer = Encoding.Default.GetBytes(Strings.Left(value.PadRight(2048), 2048).Replace(" ", "\0"));
        }
      }
    }
    #endregion
 
    //Serialization For MessagePacket
    private byte[] STOB(object obstr)
    {
      try
      {
        // The struct is marshalled into unmanaged memory and then copied into a managed array. The
        // method returns null if any step throws.
        int iSize = Marshal.SizeOf(obstr);
        IntPtr ptr = Marshal.AllocHGlobal(iSize);
        byte[] bytarr = new byte[iSize];
 
        // A nonzero blob value makes StructureToPtr free the old contents at ptr before writing.
        Marshal.StructureToPtr(obstr, ptr, BlobReader.ReadInt32(100) != 0);
        Marshal.Copy(ptr, bytarr, 0, iSize);
        Marshal.FreeHGlobal(ptr);
 
        return bytarr;
      }
      catch (Exception)
      {
        return null;
      }
    }
 
    //Send
    internal Boolean SendMessage(String sQueueName, String sDeviceId, Int16 sLocoNo, String sStationId, Double sEndTime, String sTime)
    {
      try
      {
        // Setting Recipient and Subject pads them to 10 characters, and reading them back returns
        // the trimmed values.
        MessageLabel mMSQRthENQData = new MessageLabel();
 
        mMSQRthENQData.Priority = (short)sLocoNo;
        mMSQRthENQData.Recipient = sDeviceId;
        mMSQRthENQData.Subject = sStationId;
        // Weight narrows the double to a float, so sBufferD may differ from sEndTime in the low
        // digits.
        mMSQRthENQData.Weight = (float)sEndTime;
        String sBuffer = "1";
        Double sBufferD = mMSQRthENQData.Weight;
        sBuffer = sBuffer.Replace(";", Strings.Trim(Convert.ToString(mMSQRthENQData.Priority)))
          .Replace(";", Strings.Trim(mMSQRthENQData.Recipient))
          .Replace(";", Strings.Trim(mMSQRthENQData.Subject))
          .Replace(";", sBufferD.ToString());
        sBuffer = sBuffer.Replace(";", sTime);
 
        MessagePacket mMSgSend = new MessagePacket();
 
        mMSgSend.Header.SentAt = DateTime.Now;
        mMSgSend.Header.Kind = (short)BlobReader.ReadInt32(116);
        // The checked cast keeps the 2080-byte packet size in Int16 range.
        mMSgSend.Header.Length = checked((short)Marshal.SizeOf(mMSgSend));
        mMSgSend.Flags = (short)BlobReader.ReadInt32(120);
        mMSgSend.BodyLength = BlobReader.ReadInt32(124);
        mMSgSend.BodyText = sBuffer;
        byte[] stob = STOB(mMSgSend);

        MessageQueue mQueue = new MessageQueue(sQueueName);
        System.Messaging.Message msg = new System.Messaging.Message();
 
        msg.Body = stob;
        // ActiveXMessageFormatter sends the byte array as a raw byte body that COM-based MSMQ
        // readers can take.
        msg.Formatter = new ActiveXMessageFormatter();
        msg.Label = "SOE";
        msg.AppSpecific = BlobReader.ReadInt32(128);
 
        // Send throws if the queue path cannot be reached, and the catch below turns that into
        // false.
        mQueue.Send(msg);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
