/*
 * Answers per-cell queries on a 700 by 700 land grid loaded from a binary map file, where each
 * cell record begins with three one-byte values: point type, resource type and resource level.
 * GetLand is the single read path, and the neighbour queries call it for each cell around a
 * position and compare the type values. GetLand reports zeros for any cell off the grid, so cells
 * at the edge see their missing neighbours as point type 0 with resource type 0.
 */
using UnityEngine;
 
public class MapBinReader : MapBinReaderBase
{
	private string filePath = "mapConfig/res_map_land.sbin";
       
    public MapBinReader()
    {
           Load(filePath);
    }

    /// <summary>
    /// Moves the shared reader to the cell's record, then reads three consecutive bytes. The three
    /// ReadInt calls must stay in this order because each one advances the cursor.
    /// </summary>
    public void GetLand(int posX, int posY, out int pointType, out int resType, out int resLevel)
    {
         if (posX < 0 || posX >= pointNumPerLine || posY < 0 || posY >= pointNumPerLine)
         {
             pointType = 0;
             resType = 0;
             resLevel = 0;
             return;
         }
 
         SetCurPos(posX, posY);
         pointType = ReadInt(1);
         resType = ReadInt(1);
         resLevel = ReadInt(1);
    }

    /// <summary>
    /// Builds a row-major 3 by 3 mask around the cell, with index i*3+j and i running along posX. A
    /// 1 marks a cell that shares both point type and resource type with the centre, so the centre
    /// entry is always 1. Example: for (10, 20) the window covers posX 9 to 11 and posY 19 to 21,
    /// and mask[4] is the cell itself.
    /// </summary>
    public int[] GetNeighborMask(int posX, int posY)
    {
        const int maskSize = 3;
        int[] neighborMask = new int[maskSize * maskSize];

       int curPointType, curResType, curResLevel;
       GetLand(posX, posY, out curPointType, out curResType, out curResLevel);
  
       int top, left;
       top =  posX - maskSize / 2;
       left = posY - maskSize / 2;
       for (int i = 0; i < maskSize; ++i)
        for (int j = 0; j < maskSize; ++j)
        {
                int curPosX = top + i;
                int curPosY = left + j;
                
                 // 同一区块判断
                int pointType, resType, resLevel;
                GetLand(curPosX, curPosY, out pointType, out resType, out resLevel);
                neighborMask[i * maskSize + j] = 0;
                if (curPointType == pointType && curResType == resType)
                {
                    neighborMask[i * maskSize + j] = 1;     // 同一个区块
                }
         }

       return neighborMask;
    }

    /// <summary>
    /// Counts the four edge-adjacent cells (posX±1 and posY±1) whose point type and resource type
    /// both match the centre, giving a result from 0 to 4.
    /// </summary>
    public int GetNeighbourNum(int posX, int posY)
    {
         int connectionNum = 0;

         int curPointType, curResType, curResLevel;
         GetLand(posX, posY, out curPointType, out curResType, out curResLevel);

         // 上下左右
         int[,] dir = {{-1, 0},{ 1, 0},{0, -1},{ 0, 1}};
         for (int i = 0; i < dir.GetLength(0); ++i)
         {
            int pointType, resType, resLevel;
            GetLand(posX + dir[i,0], posY + dir[i,1], out pointType, out resType, out resLevel);
            if (pointType == curPointType && resType == curResType)
            {
                connectionNum++;
            }
         }

       return connectionNum;
    }

    /// <summary>
    /// Counts, among the eight cells around the position (the centre is skipped), those with point
    /// type 0 and a resource type other than 5. Off-grid cells read as 0/0, so they are counted.
    /// </summary>
    public int GetNeighbourNumSpecType(int posX, int posY)
    {
        int specTypeNum = 0;
        int maskSize = 3;
        int startX = posX - maskSize / 2;
        int startY = posY - maskSize / 2;

        for (int i = 0; i < maskSize; ++i)
        {
            for (int j = 0; j < maskSize; ++j)
            {
                int curPosX = startX + i;
                int curPosY = startY + j;
                if (curPosX == posX && curPosY == posY)
                    continue;
                int pointType, resType, resLevel;
                GetLand(curPosX, curPosY, out pointType, out resType, out resLevel);
                if (pointType == 0 && resType != 5)
                    specTypeNum ++;
           }
        }
    
       return specTypeNum;
    }
}
