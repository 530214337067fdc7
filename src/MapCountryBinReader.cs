/*
 * Reads a 2-bit country value per cell from a packed file in which four cells share one byte,
 * highest bits first. It indexes the bytes directly and does not use the unit size from the
 * header.
 */
using UnityEngine;
 
public class MapCountryBinReader : MapBinReaderBase
{
	private string filePath = "mapConfig/res_country.sbin";
       
    public MapCountryBinReader()
    {
        Load(filePath);
    }

    public int GetCountry(int posX, int posY)
    {
         if (posX < 0 || posX >= pointNumPerLine || posY < 0 || posY >= pointNumPerLine)
         {
             return 0;
         }
 
         // Example: cell offset 5 lies in byte 8 + 1 = 9 with shifter 2, so the result is bits 5
         // and 4, that is (value >> 4) & 3. The result is always 0 to 3, and off-grid cells give
         // 0.
         int pointOffset = posX * pointNumPerLine + posY;
         int index = headSize + pointOffset / 4;
         rbinReader.SetCurPos(index);
         int values = ReadInt(1);
         int shifter = (2 * (pointOffset % 4));       

        return (values >> (6 - shifter)) & 3;
    }
}
