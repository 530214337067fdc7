/*
 * Reads values from a whole file held in memory through one cursor. Open loads the bytes through
 * ResourceMgr, SetCurPos sets an absolute offset, and each read returns a value and then advances
 * the cursor by its width. Each map reader holds one instance for its file and seeks before each
 * record.
 */
using UnityEngine;
using System;
using System.Text;
 
   public class RBinReader
   {
        private byte[] buffer;
        private int pos = 0;

        public RBinReader()
        {
        }

        /// <summary>
        /// Size 1 reads an unsigned byte (0 to 255), size 2 a signed 16-bit value and size 4 a
        /// signed 32-bit value, in BitConverter's host byte order. Any other size returns 0 but
        /// still advances the cursor by size.
        /// </summary>
        public int ReadInt(int size)
        {
             int v =  0;
 
             switch (size)
             {
                 case 1:
                   v = buffer[pos];
                   break;
                 case 2:
                    v = BitConverter.ToInt16(buffer, pos);
                  break;
                 case 4:
                   v = BitConverter.ToInt32(buffer, pos);
                   break;
                 default:
                    break;
             }
 
             pos = pos + size;
        
            return v;
        }
 
        /// <summary>
        /// Same widths as ReadInt but without sign extension; the cursor moves by size whatever its
        /// value.
        /// </summary>
        public uint ReadUInt(int size)
        {
            uint v =  0;
 
            switch (size)
            {
                 case 1:
                   v = buffer[pos];
                    break;
                 case 2:
                   v = BitConverter.ToUInt16(buffer, pos);
                   break;
                 case 4:
                     v = BitConverter.ToUInt32(buffer, pos);
                     break;
                 default:
                      break;
             }
 
             pos = pos + size;
        
             return v;
         }
 
         public float ReadFloat()
         {
             float val = 0;
             
             val = BitConverter.ToSingle(buffer, pos);
             pos = pos + 4;
             
             return val;
         }
 
         /// <summary>
         /// Reads an 8-byte signed integer and returns it converted to double.
         /// </summary>
         public double ReadInt64()
         {
            double val = 0;
 
             val = BitConverter.ToInt64(buffer, pos);
             pos = pos + 8;
         
             return val;
         }
 
         /// <summary>
         /// Copies exactly size bytes from the cursor and decodes them as UTF-8.
         /// </summary>
         public string ReadString(int size)
         {
            byte[] tmp_buf = new byte[size];
             Array.Copy(buffer, pos, tmp_buf, 0, size);
             pos += size;
         
             return Encoding.UTF8.GetString(tmp_buf);
         }
 
         /// <summary>
         /// Returns true in every case. The buffer is whatever GetFileRawData returns, which is
         /// null when the file is not found.
         /// </summary>
         public bool Open(string rbinFileName)
         {
             buffer = ResourceMgr.GetFileRawData(rbinFileName);
             pos = 0;
         
             return true;
        }
 
         public void Close()
         {
             buffer = null;
             pos = 0;
         }
 
         public void SetCurPos(int pos)
         {
             this.pos = pos;
         }
    }
