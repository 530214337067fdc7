/*
 * Reads one byte per cell from the surface file and returns it whole as resLevel, with pointType
 * always 0. Off-grid cells give 0 and 0.
 */
using UnityEngine;
 
public class MapSurfaceBinReader : MapBinReaderBase
{
	private string filePath = "mapConfig/res_surface.sbin";
       
    public MapSurfaceBinReader()
    {
           Load(filePath);
    }
 
    public void GetMapSurface(int posX, int posY, out int pointType, out int resLevel)
    {
         if (posX < 0 || posX >= pointNumPerLine || posY < 0 || posY >= pointNumPerLine)
         {
             pointType = 0;
             resLevel = 0;
             return;
         }
 
         SetCurPos(posX, posY);
         int values = ReadInt(1);
        int mapSurface = (int)values;

        // 地表类型和地表等级两个数值  形成附属地表类型的地表等级map
        pointType = 0;
        resLevel = mapSurface;
    }
}
