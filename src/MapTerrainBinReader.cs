/*
 * Loads the same surface file path as MapSurfaceBinReader but splits each cell's byte in two:
 * resType is the value divided by 2 and resLevel is the value modulo 2. Example: byte 3 gives
 * resType 1 and resLevel 1, and byte 2 gives 1 and 0.
 */
using UnityEngine;
 
public class MapTerrainBinReader : MapBinReaderBase
{
	private string filePath = "mapConfig/res_surface.sbin";
       
    public MapTerrainBinReader()
    {
           Load(filePath);
    }
 
    public void GetMapTerrain(int posX, int posY, out int pointType, out int resType, out int resLevel)
    {
         if (posX < 0 || posX >= pointNumPerLine || posY < 0 || posY >= pointNumPerLine)
         {
             pointType = 0;
             resType = 0;
             resLevel = 0;
             return;
         }
 
         SetCurPos(posX, posY);
         int values = ReadInt(1);
        int mapSurface = (int)values;
        pointType = 0;
        resType = mapSurface / 2;           // 0-无地形 1-有地形
        resLevel = mapSurface % 2;  // 有无效果 0-无 1-有
    }
}
