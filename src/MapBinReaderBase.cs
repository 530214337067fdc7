/*
 * Shared loader for the map binary files. Load reads the whole file, then the 8-byte header: unit
 * count, then unit size, each a 4-byte int. SetCurPos maps a cell to its record at headSize +
 * unitSize * (posX * 700 + posY).
 */
using UnityEngine;
 
public class MapBinReaderBase
{
    protected int fileUnitSize;
    protected int fileUnitNum;
    protected RBinReader rbinReader;
    protected int headSize = 8;
    protected int pointNumPerLine = 700;
    public MapBinReaderBase()
    {
        
    }
 
    protected void Load(string filePath)
    {
          rbinReader = new RBinReader();
          rbinReader.Open(filePath);
 
          rbinReader.SetCurPos(0);
          fileUnitNum = rbinReader.ReadInt(4);
          fileUnitSize = rbinReader.ReadInt(4);
    }
 
    protected void SetCurPos(int posX, int posY)
    {
         // Example: with unit size 3, cell (2, 3) gives point offset 1403 and byte index 8 + 4209
         // = 4217.
         int pointOffset = posX * pointNumPerLine + posY;
         int index = headSize + fileUnitSize * pointOffset;
         rbinReader.SetCurPos(index);
    }
 
    protected int ReadInt(int size)
    {
        return rbinReader.ReadInt(size);
    }
}
